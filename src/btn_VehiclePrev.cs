/*
 * On click release, unless JCBridge.purchaseFlag is nonzero, plays the click sound and steps the
 * shared VehicleDisplayRotation.targetDisplayedCar back by one.
 */
using UnityEngine;

[System.Serializable]
public class btn_VehiclePrev : MonoBehaviour
{
    public btn_VehiclePrev()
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
        // The guard keeps the index at 1 or above: a click at 3 gives 2, and a click at 1 changes
        // nothing.
        if (VehicleDisplayRotation.targetDisplayedCar > 1)
            VehicleDisplayRotation.targetDisplayedCar--;
    }

    public virtual void Main()
    {
    }
}
