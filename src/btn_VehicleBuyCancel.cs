/*
 * On click release, plays the click sound when a SoundBase instance exists and sets the shared
 * VehicleDisplayRotation.buyVehicleFlag to 4; unlike the alert button, it does not check
 * JCBridge.purchaseFlag.
 */
using UnityEngine;

[System.Serializable]
public class btn_VehicleBuyCancel : MonoBehaviour
{
    private Texture2D normalTexture; //Store the original GUI texture of button to revert back

    public btn_VehicleBuyCancel()
    {
    }

    public virtual void Awake()
    {
    }

    public virtual void OnMouseUpAsButton()
    {
        if (SoundBase.Instance != null)
        {
            SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.click);
        }
        VehicleDisplayRotation.buyVehicleFlag = 4;
    }

    public virtual void Main()
    {
    }
}
