/*
 * Wraps one legacy GUIText object cloned from a prefab. The constructor creates it with bold,
 * white, right-aligned text, and each setter writes one property straight through to that
 * component. Position, opacity and active state are also mirrored in public fields. On screen the
 * text is placed by its pixel offset, while its transform stays fixed at the viewport centre.
 */
using UnityEngine;
[System.Serializable]
public class AKLabel
{
	private Transform self;
	private Transform shadow;
	public int iTag;
	public Vector2 position;
	public int opacity;
	public bool active;
	/**/
	public AKLabel(Transform prefab, Vector3 pos, string text, float size)
	{
		this.position = pos;
		// The clone sits at viewport point (0.5, 0.5) with z one more than pos.z. Only pos.x and
		// pos.y survive in position, because the Vector3 narrows to a Vector2, and they become the
		// pixel offset from that centre.
		this.self = Object.Instantiate<Transform>(prefab, new Vector3(0.5f, 0.5f, pos.z + 1), Quaternion.identity);
		this.self.GetComponent<GUIText>().text = text;
		this.self.GetComponent<GUIText>().fontSize = (int)size;
		this.self.GetComponent<GUIText>().anchor = TextAnchor.MiddleRight;
		this.self.GetComponent<GUIText>().alignment = TextAlignment.Right;
		this.self.GetComponent<GUIText>().fontStyle = FontStyle.Bold;
		this.self.GetComponent<GUIText>().material.color = Color.white;
		this.self.GetComponent<GUIText>().pixelOffset = position;
		this.iTag = 0;
		// Opacity is kept on a 0–255 scale, so starting from white with alpha 1 it begins at 255.
		this.opacity = (int)(this.self.GetComponent<GUIText>().material.color.a * 255);
	}
	/**/
	public virtual void setString(string text)
	{
		this.self.gameObject.GetComponent<GUIText>().text = text;
	}
	/**/
	public virtual void setPosition(Vector2 pos)
	{
		this.position = pos;
		this.self.gameObject.GetComponent<GUIText>().pixelOffset = position;
	}
	/**/
	public virtual void setAnchor(TextAnchor anchor)
	{
		this.self.GetComponent<GUIText>().anchor = anchor;
	}
	/**/
	public virtual void setAlignment(TextAlignment alignment)
	{
		this.self.GetComponent<GUIText>().alignment = alignment;
	}
	/**/
	public virtual void setColor(Color color)
	{
		this.self.gameObject.GetComponent<GUIText>().material.color = color;
	}
	/**/
	public virtual void setOpacity(int opc)
	{
		this.opacity = opc;
		Color color = this.self.gameObject.GetComponent<GUIText>().material.color;
		// Converts the 0–255 value back to alpha and keeps the current RGB; for example, 128 gives
		// about 0.502.
		this.self.gameObject.GetComponent<GUIText>().material.color = new Color(color.r, color.g, color.b, opacity / 255f);
	}
	/**/
	public virtual void setShadowColor(Color color)
	{
	}
	/**/
	public virtual void setFont(Font font)
	{
		this.self.gameObject.GetComponent<GUIText>().font = font;
	}
	/**/
	public virtual void setActive(bool bl)
	{
		this.active = bl;
		this.self.gameObject.active = bl;
	}
}
