/*
 * Lets the player spin this object with horizontal drags and tilt the follow camera with vertical
 * drags. A released spin coasts and slows in Update. Drag input is ignored while
 * JCBridge.purchaseFlag is nonzero.
 */
using UnityEngine;

[System.Serializable]
public class VehicleBase : UnityEngine.MonoBehaviour
{
	public float speed;
	private Vector3 prevPoint;

	public VehicleBase()
	{
	}

	/**/
	public virtual void Update()
	{
		// Spin decays by 0.01 per frame towards zero and stops there.
		if (speed > 0)
		{
			speed = speed > 0.01f ? speed - 0.01f : 0;
		}
		if (speed < 0)
		{
			speed = speed < -0.01f ? speed + 0.01f : 0;
		}
		// Coasting converts speed to degrees per second; for example, speed 5 turns about 301
		// degrees per second.
		this.transform.Rotate(0f, speed * Time.deltaTime * 100 / 1.66f, 0f);
	}
	/**/
	public virtual void OnMouseDown()
	{
		if (JCBridge.purchaseFlag != 0)
		{
			return;
		}
		Vector3 point = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
		this.prevPoint = point;
	}
	/**/
	public virtual void OnMouseDrag()
	{
		if (JCBridge.purchaseFlag != 0)
		{
			return;
		}
		Vector3 point = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
		// Dragging 20 pixels left gives speed 4, and dragging right gives a negative speed. The
		// result is clamped to ±5 degrees of rotation for this frame.
		this.speed = (prevPoint.x - point.x) / 5;
		if (speed > 5)
		{
			speed = 5;
		}
		if (speed < -5)
		{
			speed = -5;
		}
		this.transform.Rotate(0f, speed, 0f);
		// Dragging up 20 pixels raises zCor by 1, moving the camera further back and lower.
		SmoothFollowCopy.zCor -= (prevPoint.y - point.y) / 20;
		this.prevPoint = point;
	}
	public virtual void Main()
	{
	}
}
