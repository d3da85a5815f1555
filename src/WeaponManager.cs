/*
 * Shows one of several vehicle transforms, chosen from Monitor.currentPower, and publishes it in
 * the static currentCar. Awake stores the instance in the static delegate field. The first Update
 * shows the starting vehicle with no animation. Later changes run MoveDown, which drops the new
 * vehicle in from above, shakes the camera, sinks and hides the old one, and spawns a short-lived
 * effect.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class WeaponManager : MonoBehaviour
{
    public Transform[] weapons;
    /// <summary>
    /// Indices are 1-based, so weapons[n - 1] is vehicle n. A value of 0 here means nothing has
    /// been shown yet.
    /// </summary>
    private int currentWeapon = 0;
    public int targetWeapon;
    [NonSerialized]
    public static Transform currentCar;
    private Transform targetCar;
    public Transform effect;
    private int FirstTimeFlag;
    [NonSerialized]
    public static WeaponManager @delegate;

    public virtual void Awake()
    {
        @delegate = this;
    }

    public virtual void Start()
    {
        this.FirstTimeFlag = 0;
    }

    public virtual void Update()
    {
        // Power 4 selects target 3, which is weapons[2]. Power 0 selects target 1. Powers 1 and 2
        // leave the target unchanged.
        if(Monitor.currentPower >= 3) this.targetWeapon = Monitor.currentPower - 1;
        if(Monitor.currentPower == 0) this.targetWeapon = 1;
        // The else below pairs with the inner if. The first-time setup therefore runs only when
        // currentWeapon differs from targetWeapon.
        if(this.currentWeapon != this.targetWeapon) if(this.FirstTimeFlag != 0) {
            // Hides every vehicle except the current one, which stays visible so it can be
            // animated out.
            for (int i = 0; i < this.weapons.Length; i++)
            {
                Transform weapon = this.weapons[i];
                weapon.gameObject.SetActive(false);
                if(i == this.currentWeapon - 1) {
                    this.weapons[this.currentWeapon - 1].gameObject.SetActive(true);
                    WeaponManager.currentCar = this.weapons[this.currentWeapon - 1];
                }
            }

            this.weapons[this.targetWeapon - 1].gameObject.SetActive(true);
            this.targetCar = this.weapons[this.targetWeapon - 1].transform;
            // While paused the swap happens without the drop-in animation, so the old vehicle is
            // hidden at once.
            if(Monitor.isPaused == 0) this.StartCoroutine(this.MoveDown(WeaponManager.currentCar, this.targetCar));
            else WeaponManager.currentCar.gameObject.SetActive(false);
            this.currentWeapon = this.targetWeapon;
            WeaponManager.currentCar = this.targetCar;
        }
        else if(this.FirstTimeFlag == 0) {
            this.FirstTimeFlag = 1;
            this.weapons[this.targetWeapon - 1].gameObject.SetActive(true);
            this.targetCar = this.weapons[this.targetWeapon - 1].transform;
            this.currentWeapon = this.targetWeapon;
            WeaponManager.currentCar = this.targetCar;
        }
    }

    /// <summary>
    /// Starts a 0.3 s tween that moves the new vehicle back to its local position. Over the same
    /// period, the camera shakes by 0.35 on x and y for 0.25 s.
    /// </summary>
    public virtual IEnumerator MoveDown(Transform oldCar, Transform newCar)
    {
        Hashtable ht = new Hashtable();
        ht.Add("x", 0.35f);
        ht.Add("y", 0.35f);
        ht.Add("time", 0.25f);
        newCar.gameObject.SetActive(true);
        Vector3 actualPosition = newCar.transform.localPosition;
        // x and z are set to 0, so the drop starts above the parent's origin. For example, a local
        // y of 2 starts the vehicle at 37.
        newCar.transform.localPosition = new Vector3(0f, actualPosition.y + 35, 0f);
        iTween.MoveTo(newCar.gameObject, iTween.Hash("position", actualPosition, "time", 0.3f, "isLocal", true));
        iTween.ShakePosition(Camera.main.gameObject, ht);
        yield return new WaitForSeconds(0.25f);
        // A swap back within the 0.4 s makes the old vehicle current again; it stays in place and on.
        if(oldCar != null && oldCar != WeaponManager.currentCar) {
            Vector3 oldCarActualPosition = oldCar.transform.localPosition;
            // Sinks the old vehicle 5 units over 0.15 s.
            iTween.MoveTo(oldCar.gameObject, iTween.Hash("position", new Vector3(0f, oldCarActualPosition.y - 5, 0f), "time", 0.15f, "isLocal", true));
            yield return new WaitForSeconds(0.15f);
            if(oldCar != WeaponManager.currentCar) oldCar.gameObject.SetActive(false);
            // Restores the old y, so the vehicle is at its normal height when it is shown again.
            Vector3 ct = oldCar.transform.localPosition;
            ct.y = oldCarActualPosition.y;
            oldCar.transform.localPosition = ct;
        }
        Transform eff = GameObject.Instantiate(this.effect, newCar.position, Quaternion.identity);
        GameObject.Destroy(eff.gameObject, 0.2f);
    }
}
