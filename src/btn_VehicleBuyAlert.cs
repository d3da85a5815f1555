/*
 * On click release, unless JCBridge.purchaseFlag is nonzero, plays the click sound when a
 * SoundBase instance exists and sets the shared VehicleDisplayRotation.buyVehicleFlag to 1.
 */
using UnityEngine;

[System.Serializable]
public class btn_VehicleBuyAlert : MonoBehaviour
{
    public btn_VehicleBuyAlert()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void OnMouseUpAsButton()
    {
        if (JCBridge.purchaseFlag != 0) return;

        if (SoundBase.Instance != null)
        {
            SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.click);
        }
        VehicleDisplayRotation.buyVehicleFlag = 1;
    }

    public virtual void Main()
    {
    }
}
