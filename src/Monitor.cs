using UnityEngine;

/// <summary>
/// Gameplay state that WeaponManager reads: the player's power, and isPaused nonzero while the game
/// is paused.
/// </summary>
[System.Serializable]
public class Monitor : MonoBehaviour
{
    [System.NonSerialized]
    public static int currentPower;
    [System.NonSerialized]
    public static int isPaused;

    public virtual void Main()
    {
    }
}
