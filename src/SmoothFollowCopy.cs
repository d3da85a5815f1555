/*
 * Each frame eases the camera towards a point with its x unchanged and y² + z² = distance², where
 * z is −zCor. The camera then looks at target. The shared static zCor is changed by dragging in
 * VehicleBase.
 */
using UnityEngine;
[System.Serializable]
[AddComponentMenu("Camera-Control/Smooth Follow")]
public class SmoothFollowCopy : UnityEngine.MonoBehaviour
{
	public Transform target;
	public int distance;
	public float heightDamping;
	public float rotationDamping;
	[System.NonSerialized]
	public static float zCor = 10f;

	public SmoothFollowCopy()
	{
		distance = 13;
		heightDamping = 2f;
		rotationDamping = 3f;
	}
	/**/
	public virtual void LateUpdate()
	{
		if (!target)
		{
			return;
		}
		if (zCor < 0.5f)
		{
			SmoothFollowCopy.zCor = 0.5f;
		}
		// The clamps keep the square root real. With distance 13, zCor stays within 0.5–12.74, and
		// at 10 the height is √69 ≈ 8.31.
		if (zCor > distance * 0.98f)
		{
			SmoothFollowCopy.zCor = distance * 0.98f;
		}
		float height = Mathf.Sqrt(distance * distance - zCor * zCor);
		this.transform.position = Vector3.Lerp(this.transform.position, new Vector3(this.transform.position.x, height, -zCor), Time.deltaTime);
		this.transform.LookAt(target);
	}
	/**/
	public virtual void Main()
	{
	}
}
