/*
 * Rescales fixed legacy GUI elements, laid out for a 480×320 screen, to the real screen in one
 * pass in Awake, then removes itself. Each texture's inset position and size are multiplied by the
 * width and height ratios. Both text arrays get their pixel offsets scaled the same way. On
 * screens at least 1.5 times wider than the layout, both text sets switch to the larger fonts.
 */
using UnityEngine;
[System.Serializable]
public class AdjustGUI : UnityEngine.MonoBehaviour
{
	public GUITexture[] TextureArray;
	public GUIText[] TextArray1;
	public GUIText[] TextArray2;
	public Font BigFont1;
	public Font BigFont2;
	public float wmult;
	public float hmult;
	/**/
	public AdjustGUI()
	{
	}
	public virtual void Awake()
	{
		// For example, a 960×640 screen gives wmult 2 and hmult 2, while 1024×768 gives 2.133 and
		// 2.4.
		this.wmult = Screen.width / 480f;
		this.hmult = Screen.height / 320f;
		for (int x = 0; x < TextureArray.Length; x++)
		{
			// Rect is a struct, so each field is changed on a copy and assigned back before the
			// next field is read.
			Rect pixelInset = TextureArray[x].pixelInset;
			pixelInset.x = TextureArray[x].pixelInset.x * this.wmult;
			TextureArray[x].pixelInset = pixelInset;
			pixelInset = TextureArray[x].pixelInset;
			pixelInset.y = TextureArray[x].pixelInset.y * this.hmult;
			TextureArray[x].pixelInset = pixelInset;
			pixelInset = TextureArray[x].pixelInset;
			pixelInset.width = TextureArray[x].pixelInset.width * this.wmult;
			TextureArray[x].pixelInset = pixelInset;
			pixelInset = TextureArray[x].pixelInset;
			pixelInset.height = TextureArray[x].pixelInset.height * this.hmult;
			TextureArray[x].pixelInset = pixelInset;
		}
		// The array references are dropped once used; the GUI objects themselves stay in the
		// scene.
		TextureArray = null;
		for (int y = 0; y < TextArray1.Length; y++)
		{
			Vector2 pixelOffset = TextArray1[y].pixelOffset;
			pixelOffset.x = TextArray1[y].pixelOffset.x * this.wmult;
			TextArray1[y].pixelOffset = pixelOffset;
			pixelOffset = TextArray1[y].pixelOffset;
			pixelOffset.y = TextArray1[y].pixelOffset.y * this.hmult;
			TextArray1[y].pixelOffset = pixelOffset;
			if (this.wmult >= 1.5f)
			{
				TextArray1[y].font = BigFont1;
				// Only the first text set also grows its font size, truncated to an int; with
				// wmult 2, size 14 becomes 28.
				TextArray1[y].fontSize = (int)(TextArray1[y].fontSize * this.wmult);
			}
		}
		TextArray1 = null;
		for (int z = 0; z < TextArray2.Length; z++)
		{
			Vector2 pixelOffset = TextArray2[z].pixelOffset;
			pixelOffset.x = TextArray2[z].pixelOffset.x * this.wmult;
			TextArray2[z].pixelOffset = pixelOffset;
			pixelOffset = TextArray2[z].pixelOffset;
			pixelOffset.y = TextArray2[z].pixelOffset.y * this.hmult;
			TextArray2[z].pixelOffset = pixelOffset;
			if (this.wmult >= 1.5f)
			{
				TextArray2[z].font = BigFont2;
			}
		}
		TextArray2 = null;
		// Destroys only this component, so the scaling can never run a second time on already
		// scaled elements.
		Object.Destroy(this);
	}
	public virtual void Main()
	{
	}
}
