/*
 * Scales every direct child of this object from a reference resolution to the real screen in
 * Awake. It then pushes the children outward so the layout fills the leftover space on the axis
 * that wasn't matched. The first loop measures the extents of the active children on that axis
 * before and after scaling. The second loop shifts children above or right of centre by topVar,
 * and those below or left of it by bottomVar. In Stretch mode both axes scale separately and no
 * shift happens.
 */
using UnityEngine;
[System.Serializable]
public class AkCanvasScaler : UnityEngine.MonoBehaviour
{
	private float wmult;
	private float hmult;
	private float usedmult;
	private float oldHighest;
	private float oldLowest;
	private float newHighest;
	private float newLowest;
	private float highGapPercent;
	private float lowGapPercent;
	private float topVar;
	private float bottomVar;
	public UiScaleMode UI_SCALE_MODE;
	public UnityEngine.Vector2 referenceResolution;
	/**/
	public AkCanvasScaler()
	{
	}
	/**/
	public virtual void Awake()
	{
		// Ratios of actual to reference size; for example, a 960×800 screen against 480×320 gives
		// 2 and 2.5.
		this.wmult = Screen.width / referenceResolution.x;
		this.hmult = Screen.height / referenceResolution.y;
		switch (UI_SCALE_MODE)
		{
		// Matching one axis forces a uniform scale, so the other axis is left with spare or
		// missing room for the later shift to handle.
		case UiScaleMode.MatchWidth:
			this.usedmult = this.wmult;
			this.hmult = this.wmult;
			break;
		case UiScaleMode.MatchHeight:
			this.usedmult = this.hmult;
			this.wmult = this.hmult;
			break;
		// usedmult, topVar and bottomVar stay at 0 here, and the extent and shift switches have no
		// Stretch case.
		case UiScaleMode.Stretch:
			break;
		}
		for (int i = 0; i < this.transform.childCount; i++)
		{
			// Every child must be a RectTransform, or this cast throws.
			RectTransform rectTransform = (RectTransform)this.transform.GetChild(i);
			// Visual size is sizeDelta times the current scale, and each edge is taken as position
			// plus or minus half of it.
			Vector2 size = new Vector2(rectTransform.sizeDelta.x * rectTransform.localScale.x, rectTransform.sizeDelta.y * rectTransform.localScale.y);
			if (this.transform.GetChild(i).gameObject.activeSelf)
			{
				switch (UI_SCALE_MODE)
				{
				case UiScaleMode.MatchWidth:
					// Extents start from the field default 0, so oldHighest is never below 0 and
					// oldLowest never above 0.
					if (this.oldHighest < rectTransform.anchoredPosition.y + size.y / 2f)
					{
						this.oldHighest = rectTransform.anchoredPosition.y + size.y / 2f;
					}
					if (this.oldLowest > rectTransform.anchoredPosition.y - size.y / 2f)
					{
						this.oldLowest = rectTransform.anchoredPosition.y - size.y / 2f;
					}
					break;
				case UiScaleMode.MatchHeight:
					if (this.oldHighest < rectTransform.anchoredPosition.x + size.x / 2f)
					{
						this.oldHighest = rectTransform.anchoredPosition.x + size.x / 2f;
					}
					if (this.oldLowest > rectTransform.anchoredPosition.x - size.x / 2f)
					{
						this.oldLowest = rectTransform.anchoredPosition.x - size.x / 2f;
					}
					break;
				}
			}
			// Every child is rescaled, inactive ones included; only the extent measurement skips
			// inactive children.
			Vector2 anchoredPosition = rectTransform.anchoredPosition;
			anchoredPosition.x = rectTransform.anchoredPosition.x * this.wmult;
			rectTransform.anchoredPosition = anchoredPosition;
			anchoredPosition = rectTransform.anchoredPosition;
			anchoredPosition.y = rectTransform.anchoredPosition.y * this.hmult;
			rectTransform.anchoredPosition = anchoredPosition;
			rectTransform.localScale = new Vector3(rectTransform.localScale.x * this.wmult, rectTransform.localScale.y * this.hmult, rectTransform.localScale.z);
			if (this.transform.GetChild(i).gameObject.activeSelf)
			{
				switch (UI_SCALE_MODE)
				{
				case UiScaleMode.MatchWidth:
					// The new edges use usedmult on the old size, which equals the scale just
					// applied to the matched axis.
					if (this.newHighest < rectTransform.anchoredPosition.y + size.y * this.usedmult / 2f)
					{
						this.newHighest = rectTransform.anchoredPosition.y + size.y * this.usedmult / 2f;
					}
					if (this.newLowest > rectTransform.anchoredPosition.y - size.y * this.usedmult / 2f)
					{
						this.newLowest = rectTransform.anchoredPosition.y - size.y * this.usedmult / 2f;
					}
					break;
				case UiScaleMode.MatchHeight:
					if (this.newHighest < rectTransform.anchoredPosition.x + size.x * this.usedmult / 2f)
					{
						this.newHighest = rectTransform.anchoredPosition.x + size.x * this.usedmult / 2f;
					}
					if (this.newLowest > rectTransform.anchoredPosition.x - size.x * this.usedmult / 2f)
					{
						this.newLowest = rectTransform.anchoredPosition.x - size.x * this.usedmult / 2f;
					}
					break;
				}
			}
		}
		// Worked case for MatchWidth, reference 480×320 and screen 960×800: a child at y 140 with
		// height 40 gives oldHighest 160. After scaling, y is 280 and half-height is 40, so
		// newHighest is 320. That makes highGapPercent 160/160 = 1 and topVar 800·1/2 − 320 = 80,
		// which moves the child to y 360 so its top edge meets the screen top at 400.
		switch (UI_SCALE_MODE)
		{
		case UiScaleMode.MatchWidth:
			this.highGapPercent = this.oldHighest / (this.referenceResolution.y * 0.5f);
			this.lowGapPercent = -this.oldLowest / (this.referenceResolution.y * 0.5f);
			// The old top extent, as a fraction of half the reference height, mapped onto half the
			// real screen height, minus where that edge actually landed.
			this.topVar = Screen.height * this.highGapPercent / 2f - this.newHighest;
			// The mirror of topVar for the lower edge; it comes out negative when the screen has
			// spare room, which pushes lower children further down.
			this.bottomVar = -(Screen.height * this.lowGapPercent / 2f) - this.newLowest;
			break;
		case UiScaleMode.MatchHeight:
			this.highGapPercent = this.oldHighest / (this.referenceResolution.x * 0.5f);
			this.lowGapPercent = -this.oldLowest / (this.referenceResolution.x * 0.5f);
			this.topVar = Screen.width * this.highGapPercent / 2f - this.newHighest;
			this.bottomVar = -(Screen.width * this.lowGapPercent / 2f) - this.newLowest;
			break;
		}
		for (int i = 0; i < this.transform.childCount; i++)
		{
			RectTransform rectTransform = (RectTransform)this.transform.GetChild(i);
			switch (UI_SCALE_MODE)
			{
			case UiScaleMode.MatchWidth:
				// A child exactly at 0 on this axis matches neither test and stays centred.
				if (rectTransform.anchoredPosition.y > 0)
				{
					Vector2 anchoredPosition = rectTransform.anchoredPosition;
					anchoredPosition.y = rectTransform.anchoredPosition.y + this.topVar;
					rectTransform.anchoredPosition = anchoredPosition;
				}
				if (rectTransform.anchoredPosition.y < 0)
				{
					Vector2 anchoredPosition = rectTransform.anchoredPosition;
					anchoredPosition.y = rectTransform.anchoredPosition.y + this.bottomVar;
					rectTransform.anchoredPosition = anchoredPosition;
				}
				break;
			case UiScaleMode.MatchHeight:
				// Children right of centre move by topVar and those left of it by bottomVar.
				if (rectTransform.anchoredPosition.x > 0)
				{
					Vector2 anchoredPosition = rectTransform.anchoredPosition;
					anchoredPosition.x = rectTransform.anchoredPosition.x + this.topVar;
					rectTransform.anchoredPosition = anchoredPosition;
				}
				if (rectTransform.anchoredPosition.x < 0)
				{
					Vector2 anchoredPosition = rectTransform.anchoredPosition;
					anchoredPosition.x = rectTransform.anchoredPosition.x + this.bottomVar;
					rectTransform.anchoredPosition = anchoredPosition;
				}
				break;
			}
		}
	}
	public virtual void Main()
	{
	}
}
