// Stand-in for the app store's billing service behind JCBridge (a billing service is not rebuilt).
// Each frame it answers a request in JCBridge.inAppRequest in JCBridge.inAppResponse and clears the
// request. It answers unpaid; only a test's own call may set paid.
using UnityEngine;

[System.Serializable]
public class Store : MonoBehaviour
{
	/// <summary>The answer for an unpaid request: neither 5 nor 6, the paid answers of cars 7 and 8.</summary>
	public const int Declined = -1;
	[System.NonSerialized]
	public static bool paid;

	public virtual void Update()
	{
		if (JCBridge.inAppRequest != 0)
		{
			JCBridge.inAppResponse = paid ? JCBridge.inAppRequest : Declined;
			JCBridge.inAppRequest = 0;
		}
	}
}
