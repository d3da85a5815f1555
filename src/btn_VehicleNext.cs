/*
 * On click release, unless JCBridge.purchaseFlag is nonzero, plays the click sound and advances
 * the shared VehicleDisplayRotation.targetDisplayedCar by one.
 */
using UnityEngine;

[System.Serializable]
public class btn_VehicleNext : MonoBehaviour
{
    public btn_VehicleNext()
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
        // The bound caps the index at totalVehicles: with 5 vehicles, a click at 4 gives 5, and a
        // click at 5 leaves it unchanged.
        if (VehicleDisplayRotation.targetDisplayedCar < VehicleDisplayRotation.totalVehicles)
            VehicleDisplayRotation.targetDisplayedCar++;
    }

    public virtual void Main()
    {
    }
}
