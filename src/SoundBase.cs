using UnityEngine;

/// <summary>
/// The menu's sound object; buttons play click through the AudioSource on the same object.
/// </summary>
[System.Serializable]
public class SoundBase : MonoBehaviour
{
    [System.NonSerialized]
    public static SoundBase Instance;
    public AudioClip click;

    public virtual void Awake()
    {
        Instance = this;
    }

    public virtual void Main()
    {
    }
}
