/*
 * Sweeps this object horizontally across a band centred on its starting position, using iTween.
 * moveRight snaps to the left end, eases to the right end, and names moveLeft as the completion
 * callback on this game object. moveLeft eases back, waits, then calls moveRight again.
 */
using System.Collections;
using UnityEngine;
[System.Serializable]
public class AkMaskEffect : UnityEngine.MonoBehaviour
{
	private Vector3 actualPosition;
	public float shineDelay;
	public float shineDuration;
	public float shineAreaWidth;
	/**/
	public AkMaskEffect()
	{
	}
	/**/
	public virtual void Start()
	{
		this.actualPosition = this.transform.position;
		// The width is given for a 1024-pixel-wide screen; for example, 200 becomes 400 on a
		// 2048-wide screen.
		this.shineAreaWidth = shineAreaWidth * Screen.width / 1024f;
		this.transform.position = new Vector3(actualPosition.x - shineAreaWidth / 2f, this.transform.position.y, this.transform.position.z);
		moveRight();
	}
	/**/
	public virtual void moveRight()
	{
		this.transform.position = new Vector3(actualPosition.x - shineAreaWidth / 2f, this.transform.position.y, this.transform.position.z);
		Hashtable moveArgs = iTween.Hash(new object[]
		{
			"position", new Vector3(actualPosition.x + shineAreaWidth / 2f, this.transform.position.y, this.transform.position.z), "time", shineDuration, "easetype", iTween.EaseType.easeInOutSine, "oncomplete", "moveLeft", "oncompletetarget"
			, gameObject
		});
		iTween.MoveTo(this.transform.gameObject, moveArgs);
	}
	/**/
	public virtual IEnumerator moveLeft()
	{
		Hashtable moveArgs = iTween.Hash(new object[]
		{
			"position", new Vector3(actualPosition.x - shineAreaWidth / 2f, this.transform.position.y, this.transform.position.z), "time", shineDuration, "easetype", iTween.EaseType.easeInOutSine
		});
		iTween.MoveTo(this.transform.gameObject, moveArgs);
		// The wait covers the return tween of shineDuration plus the pause of shineDelay before
		// the next sweep.
		yield return new WaitForSeconds(shineDuration + shineDelay);
		moveRight();
	}
	/**/
	public virtual void Update()
	{
	}
	public virtual void Main()
	{
	}
}
