/*
 * Shows one of eight textures on this object's GUITexture, selected by the shared static
 * currentAlert, which any code can set. Update reassigns the texture only when it differs from the
 * selected one. Values outside 1–8 leave whatever texture is showing.
 */
using UnityEngine;
[System.Serializable]
public class StaticAlertGUI : UnityEngine.MonoBehaviour
{
	public Texture2D normalTexture1;
	public Texture2D normalTexture2;
	public Texture2D normalTexture3;
	public Texture2D normalTexture4;
	public Texture2D normalTexture5;
	public Texture2D normalTexture6;
	public Texture2D normalTexture7;
	public Texture2D normalTexture8;
	public int serial1;
	public int serial2;
	public int serial3;
	public int serial4;
	public int serial5;
	public int serial6;
	public int serial7;
	public int serial8;
	/// <summary>
	/// Static, so one value is shared by all instances and is not saved with the component.
	/// </summary>
	[System.NonSerialized]
	public static int currentAlert;
	/**/
	public StaticAlertGUI()
	{
	}
	public virtual void Awake()
	{
		// Each instance's Awake resets the shared value, so loading another instance sets it back
		// to 1 for all of them.
		StaticAlertGUI.currentAlert = 1;
	}
	public virtual void Start()
	{
		// Start shows the first texture directly, matching the value Awake just set.
		GetComponent<GUITexture>().texture = normalTexture1;
	}
	public virtual void Update()
	{
		switch (StaticAlertGUI.currentAlert)
		{
		case 1:
			// The comparison avoids rewriting the texture on every frame while the selection is
			// unchanged.
			if (GetComponent<GUITexture>().texture != normalTexture1)
			{
				GetComponent<GUITexture>().texture = normalTexture1;
			}
			break;
		case 2:
			if (GetComponent<GUITexture>().texture != normalTexture2)
			{
				GetComponent<GUITexture>().texture = normalTexture2;
			}
			break;
		case 3:
			if (GetComponent<GUITexture>().texture != normalTexture3)
			{
				GetComponent<GUITexture>().texture = normalTexture3;
			}
			break;
		case 4:
			if (GetComponent<GUITexture>().texture != normalTexture4)
			{
				GetComponent<GUITexture>().texture = normalTexture4;
			}
			break;
		case 5:
			if (GetComponent<GUITexture>().texture != normalTexture5)
			{
				GetComponent<GUITexture>().texture = normalTexture5;
			}
			break;
		case 6:
			if (GetComponent<GUITexture>().texture != normalTexture6)
			{
				GetComponent<GUITexture>().texture = normalTexture6;
			}
			break;
		case 7:
			if (GetComponent<GUITexture>().texture != normalTexture7)
			{
				GetComponent<GUITexture>().texture = normalTexture7;
			}
			break;
		case 8:
			if (GetComponent<GUITexture>().texture != normalTexture8)
			{
				GetComponent<GUITexture>().texture = normalTexture8;
			}
			break;
		}
	}
	public virtual void Main()
	{
	}
}
