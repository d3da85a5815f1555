/*
 * On click release, plays the click sound when a SoundBase instance exists and sets the shared
 * VehicleDisplayRotation.buyVehicleFlag to 3. Awake keeps the object's starting GUITexture image
 * in normalTexture.
 */
using UnityEngine;

[System.Serializable]
public class btn_VehicleBuyConfirm : MonoBehaviour
{
    private Texture2D normalTexture; //Store the original GUI texture of button to revert back

    public btn_VehicleBuyConfirm()
    {
    }

    public virtual void Awake()
    {
        // The cast requires a GUITexture on this object whose texture is a Texture2D.
        normalTexture = (Texture2D)GetComponent<GUITexture>().texture;
    }

    public virtual void OnMouseUpAsButton()
    {
        if (SoundBase.Instance != null)
        {
            SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.click);
        }
        VehicleDisplayRotation.buyVehicleFlag = 3;
    }

    public virtual void Main()
    {
    }
}
