// The garage's buttons, alert picture, layout fitting, shine, labels and eased images.
using UnityEngine;
using Xunit;

/// <summary>
/// Launch fixes the screen at 1024x768, and every pixel value in these tests follows from that
/// size.
/// </summary>
public class ScreenTests
{
	[Fact]
	public void TheControlsOptionTogglesTiltAndTouchAndShrinksWhilePressed()
	{
		Game.Launch();
		GUITexture button = Game.Get<GUITexture>("Options");
		GUIText label = Game.Get<GUIText>("OptionsLabel");
		Assert.Equal("TILT\nCONTROLS", label.text);
		// Pressing shrinks the button by 5.5%: 170.67 × 0.945 = 161.28. It also shifts right by
		// half the 9.39 difference, so a rest x of 640 becomes 644.69.
		Game.Do("down Options");
		// 5.5% off the 170.67-pixel width, recentred on the rest rectangle.
		Assert.Equal(161.28f, button.pixelInset.width, 2);
		Assert.Equal(644.69f, button.pixelInset.x, 2);
		// Releasing completes the click, which switches ControlsType from 1 to 2 and swaps the
		// picture and label.
		Game.Do("up Options");
		Assert.Equal(2, PlayerPrefs.GetInt("ControlsType"));
		Assert.Equal("touch", button.texture.name);
		Assert.Equal("TOUCH\nCONTROLS", label.text);
		Assert.Equal(170.67f, button.pixelInset.width, 2);
		Game.Do("click Options");
		Assert.Equal(1, PlayerPrefs.GetInt("ControlsType"));
		Assert.Equal("tilt", button.texture.name);
		Assert.Equal("TILT\nCONTROLS", label.text);
	}

	[Fact]
	public void ButtonsGlowOrShrinkWhileHeld()
	{
		Game.Launch();
		GUITexture next = Game.Get<GUITexture>("Next");
		// Next glows while held and gets its own picture back when the pointer leaves.
		Game.Do("down Next");
		Assert.Equal("glow", next.texture.name);
		Game.Do("exit Next");
		Assert.Equal("next", next.texture.name);

		GUITexture upgrade = Game.Get<GUITexture>("Upgrade2");
		Game.Do("click UpgradeTab", "down Upgrade2");
		// Upgrade buttons shrink instead of glowing: 149.33 × 0.945 = 141.12, and 86.4 × 0.945 =
		// 81.65.
		Assert.Equal(141.12f, upgrade.pixelInset.width, 2);
		Assert.Equal(81.65f, upgrade.pixelInset.height, 2);
		Game.Do("exit Upgrade2");
		Assert.Equal(149.33f, upgrade.pixelInset.width, 2);
	}

	[Fact]
	public void ADisabledButtonOrAPendingPurchaseIgnoresPresses()
	{
		Game.Launch();
		// A flag of 1 disables the button, so pressing it changes nothing.
		Game.Get<ZoomingGUIButtons>("Next").flag = 1;
		Game.Do("down Next");
		Assert.Equal("next", Game.Get<GUITexture>("Next").texture.name);

		// Car 2 is locked, so its BuyCar button is shown and takes the press.
		Game.Do("click Next", "wait 0.5");
		// While a purchase is pending, every press is ignored, even on the visible BuyCar. The
		// car, the controls choice and buyVehicleFlag all stay as they were.
		JCBridge.purchaseFlag = 1;
		Assert.DoesNotContain("hidden", Game.Do("down Prev", "click Next", "click Options", "click BuyCar"));
		Assert.Equal("prev", Game.Get<GUITexture>("Prev").texture.name);
		Assert.Equal(2, VehicleDisplayRotation.targetDisplayedCar);
		Assert.Equal(1, PlayerPrefs.GetInt("ControlsType"));
		Assert.Equal(0, VehicleDisplayRotation.buyVehicleFlag);
	}

	[Fact]
	public void TheAlertShowsThePictureOfTheCurrentAlert()
	{
		Game.Launch();
		// The alert group is switched on by hand, so the test needs no purchase flow to see the
		// picture.
		Game.Display.alertGroup.gameObject.SetActive(true);
		StaticAlertGUI.currentAlert = 7;
		Game.Do("wait 0.05");
		Assert.Equal("alert7", Game.Get<GUITexture>("Alert").texture.name);
		// A number outside 1 to 8 keeps the picture.
		StaticAlertGUI.currentAlert = 9;
		Game.Do("wait 0.05");
		Assert.Equal("alert7", Game.Get<GUITexture>("Alert").texture.name);
	}

	[Fact]
	public void AdjustGUIFitsTheLayoutAndTakesTheBigFontFromOneAndAHalfTimesTheWidth()
	{
		Game.Launch();
		GUIText label = Game.Get<GUIText>("OptionsLabel");
		// At 1024 pixels wide, at least 1.5 × 480 = 720, the label takes the big font. The x
		// offset of 725.33 is 0.7083 of the width, the same share that 495.83 is of 700 below.
		Assert.Equal("bigfont1", label.font.name);
		Assert.Equal(21, label.fontSize);
		Assert.Equal(725.33f, label.pixelOffset.x, 2);
		Assert.Equal(696f, label.pixelOffset.y, 2);
		// After the first frame, the Adjust object no longer carries an AdjustGUI.
		Assert.Null(Game.Get<AdjustGUI>("Adjust"));

		// 700 pixels wide is under 1.5 times 480: the size scales, the font stays.
		Screen.width = 700;
		Screen.height = 320;
		// The scene is reloaded after the size change so that the layout is fitted again. Play's
		// width of 102.08 is 149.33 × 700 / 1024.
		Scenes.Load("Garage");
		PlayerLoop.Frame();
		label = Game.Get<GUIText>("OptionsLabel");
		Assert.Null(label.font);
		Assert.Equal(10, label.fontSize);
		Assert.Equal(495.83f, label.pixelOffset.x, 2);
		Assert.Equal(102.08f, Game.Get<GUITexture>("Play").pixelInset.width, 2);
	}

	[Fact]
	public void TheCanvasMatchingTheWidthKeepsTheCoinsAtTheirShareOfTheHeight()
	{
		Game.Launch();
		RectTransform coins = (RectTransform)Game.Get<Transform>("Coins");
		// Scaled by 2.13; its top edge, 152 of the 160 half-height, ends at 0.95 of 384.
		Assert.Equal(426.67f, coins.anchoredPosition.x, 2);
		// With a scale of 1024 / 480 = 2.1333 and a top edge at 0.95 × 384 = 364.8, the centre
		// sits 25.6 lower, which is 12 reference units at that scale.
		Assert.Equal(339.2f, coins.anchoredPosition.y, 2);
		Assert.Equal(2.1333f, coins.localScale.y, 3);
	}

	[Fact]
	public void TheCanvasMatchingTheHeightPushesEachSideToItsEdge()
	{
		Game.Launch();
		RectTransform[] sides = Canvas(UiScaleMode.MatchHeight);
		// Scaled by 2.4 to 480, 96 half-wide: each outer edge moves to the 512 half-width.
		Assert.Equal(-416f, sides[0].anchoredPosition.x, 2);
		// 768 / 320 = 2.4, so the 40-unit half-width becomes 96, and each side is placed at 512 −
		// 96 = 416.
		Assert.Equal(416f, sides[1].anchoredPosition.x, 2);
		Assert.Equal(2.4f, sides[1].localScale.x, 3);
	}

	[Fact]
	public void TheStretchedCanvasScalesEachAxisOnItsOwn()
	{
		Game.Launch();
		RectTransform[] sides = Canvas(UiScaleMode.Stretch);
		// Each axis uses its own factor: −200 × 1024 / 480 = −426.67, and 20 × 768 / 320 = 48.
		Assert.Equal(-426.67f, sides[0].anchoredPosition.x, 2);
		Assert.Equal(48f, sides[0].anchoredPosition.y, 2);
		Assert.Equal(2.1333f, sides[1].localScale.x, 3);
		Assert.Equal(2.4f, sides[1].localScale.y, 3);
	}

	// A 480x320 canvas with children left and right of centre, woken as the scene's objects are.
	private static RectTransform[] Canvas(UiScaleMode mode)
	{
		GameObject canvas = new GameObject("Sides", typeof(RectTransform));
		// The canvas stays inactive until the scaler's mode and reference resolution are set, so
		// activation wakes it with those values.
		canvas.SetActive(false);
		RectTransform[] sides = new RectTransform[2];
		for (int i = 0; i < 2; i++)
		{
			sides[i] = (RectTransform)new GameObject("Side" + i, typeof(RectTransform)).transform;
			sides[i].parent = canvas.transform;
			// The sides sit at ±200 with an 80×40 size, giving the 40-unit half-width used above.
			sides[i].anchoredPosition = new Vector2(i == 0 ? -200 : 200, 20);
			sides[i].sizeDelta = new Vector2(80, 40);
		}
		AkCanvasScaler scaler = canvas.AddComponent<AkCanvasScaler>();
		scaler.UI_SCALE_MODE = mode;
		scaler.referenceResolution = new Vector2(480, 320);
		canvas.SetActive(true);
		return sides;
	}

	[Fact]
	public void TheShineSweepsAcrossItsWidthAndPausesBetweenSweeps()
	{
		Game.Launch();
		Transform shine = Game.Get<Transform>("Shine");
		// A 300-pixel width on a 1024 screen: from -150 to 150 in 1 s, back in 1 s, then 2 s still.
		Assert.Equal(-150f, shine.position.x, 1);
		Game.Do("wait 0.5");
		Assert.InRange(shine.position.x, -10f, 10f);
		Game.Do("wait 0.5");
		Assert.Equal(150f, shine.position.x, 1);
		Game.Do("wait 1");
		Assert.Equal(-150f, shine.position.x, 1);
		// One cycle is 5 seconds. At 3.9 seconds the shine is still pausing at −150, and at 5
		// seconds the next sweep has reached 150.
		Game.Do("wait 1.9");
		Assert.Equal(-150f, shine.position.x, 1);
		Game.Do("wait 1.1");
		Assert.Equal(150f, shine.position.x, 1);
	}

	[Fact]
	public void ALabelStylesItsOwnTextAndHidesIt()
	{
		Game.Launch();
		AKLabel label = new AKLabel(Game.Display.labelPrefab, new Vector3(10, 20, 1), "HELLO", 18.7f);
		// The constructor clones labelPrefab, and that clone is the newest entry, the last in
		// PlayerLoop.objects.
		GameObject clone = PlayerLoop.objects[PlayerLoop.objects.Count - 1];
		GUIText text = clone.GetComponent<GUIText>();
		// One unit deeper than the given z, and the size cut to a whole number.
		Assert.Equal(2f, clone.transform.position.z);
		Assert.Equal(18, text.fontSize);
		Assert.Equal(255, label.opacity);
		Assert.Contains(": HELLO", Game.Do("show"));

		// 51 / 255 = 0.2 alpha.
		label.setOpacity(51);
		Assert.Equal(0.2f, text.material.color.a, 3);
		label.setActive(false);
		Assert.DoesNotContain("HELLO", Game.Do("show"));
	}

	[Fact]
	public void SmoothMoveImageEasesATextureToThePoint()
	{
		Game.Launch();
		GUITexture bar = Game.Get<GUITexture>("SpeedBar");
		Game.Display.StartCoroutine(Game.Display.SmoothMoveImage(bar, new Vector2(100, 50), 0.5f));
		Game.Do("wait 0.1");
		// The bar starts at (42.67, 264). Ranges strictly between that start and the target show
		// the move still easing 0.1 seconds into its 0.5 seconds. After 1.1 seconds it ends
		// exactly on the target with its width unchanged.
		Assert.InRange(bar.pixelInset.x, 43f, 99f);
		Assert.InRange(bar.pixelInset.y, 51f, 263f);
		Game.Do("wait 1");
		Assert.Equal(100f, bar.pixelInset.x, 3);
		Assert.Equal(50f, bar.pixelInset.y, 3);
		Assert.Equal(85.33f, bar.pixelInset.width, 2);
	}
}
