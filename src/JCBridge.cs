using UnityEngine;

/// <summary>
/// Bridge between the scripts and the store: purchaseFlag is nonzero while a purchase is pending,
/// inAppRequest carries the request number to the store and inAppResponse its answer.
/// </summary>
[System.Serializable]
public class JCBridge : MonoBehaviour
{
    [System.NonSerialized]
    public static int purchaseFlag;
    [System.NonSerialized]
    public static int inAppRequest;
    [System.NonSerialized]
    public static int inAppResponse;

    public virtual void Main()
    {
    }
}
