using UnityEngine;

/// <summary>
/// The remove-ads button; screens that must not offer it call agent.hideRemoveAdsButton().
/// </summary>
[System.Serializable]
public class AdsRemover : MonoBehaviour
{
    [System.NonSerialized]
    public static AdsRemover agent;

    public virtual void Awake()
    {
        agent = this;
    }

    public virtual void hideRemoveAdsButton()
    {
        gameObject.SetActive(false);
    }

    public virtual void Main()
    {
    }
}
