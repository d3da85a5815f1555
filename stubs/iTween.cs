// Stand-in for the iTween animation plug-in, which no registry serves: Hash, MoveTo and ShakePosition
// with the keys these scripts pass, written from their calls. Each tween is a component on the object
// it moves and advances with the frame's game time, as the plug-in's own tweens do.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInOutSine }

	private bool shake;
	private bool isLocal;
	private Vector3 from;
	private Vector3 to;
	private Vector3 amount;
	private float time;
	private float elapsed;
	private EaseType easeType;
	private string oncomplete;
	private GameObject oncompletetarget;

	/// <summary>Pairs of key and value, in order.</summary>
	public static Hashtable Hash(params object[] args)
	{
		Hashtable hashtable = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hashtable[args[i]] = args[i + 1];
		return hashtable;
	}

	/// <summary>Keys: position, time, easetype, isLocal, oncomplete, oncompletetarget.</summary>
	public static void MoveTo(GameObject target, Hashtable args)
	{
		iTween tween = Begin(target, args);
		tween.isLocal = args.Contains("isLocal") && (bool)args["isLocal"];
		tween.from = tween.Position;
		tween.to = (Vector3)args["position"];
	}

	/// <summary>Keys: x, y, time. Shakes by up to x and y, less as time runs out, then puts the object back.</summary>
	public static void ShakePosition(GameObject target, Hashtable args)
	{
		iTween tween = Begin(target, args);
		tween.shake = true;
		tween.from = tween.Position;
		tween.amount = new Vector3(args.Contains("x") ? Convert.ToSingle(args["x"]) : 0, args.Contains("y") ? Convert.ToSingle(args["y"]) : 0, 0);
	}

	private static iTween Begin(GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.time = Convert.ToSingle(args["time"]);
		tween.easeType = args.Contains("easetype") ? (EaseType)args["easetype"] : EaseType.linear;
		tween.oncomplete = (string)args["oncomplete"];
		tween.oncompletetarget = args.Contains("oncompletetarget") ? (GameObject)args["oncompletetarget"] : target;
		return tween;
	}

	private Vector3 Position
	{
		get { return isLocal ? transform.localPosition : transform.position; }
		set
		{
			if (isLocal)
				transform.localPosition = value;
			else
				transform.position = value;
		}
	}

	public virtual void Update()
	{
		elapsed += Time.deltaTime;
		float t = time > 0 ? Mathf.Clamp01(elapsed / time) : 1;
		if (shake)
			Position = t < 1 ? from + new Vector3(UnityEngine.Random.Range(-amount.x, amount.x), UnityEngine.Random.Range(-amount.y, amount.y), 0) * (1 - t) : from;
		else
			Position = Vector3.Lerp(from, to, easeType == EaseType.easeInOutSine ? (1 - (float)Math.Cos(t * Math.PI)) / 2 : t);
		if (t >= 1)
		{
			Destroy(this);
			if (oncomplete != null)
				oncompletetarget.SendMessage(oncomplete);
		}
	}
}
