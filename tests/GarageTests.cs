// The garage screen: start-up, browsing, buying cars, paint, tyres, upgrades, turning and leaving.
using UnityEngine;
using Xunit;

/// <summary>
/// Every test begins with Game.Launch, which clears the save unless asked to keep it, so
/// PlayerPrefs values written between two launches act as the save an earlier session left behind.
/// </summary>
public class GarageTests
{
	[Fact]
	public void FirstLaunchSeedsTheSaveAndALaterLaunchKeepsIt()
	{
		Game.Launch();
		// The first launch writes the stock stats and unlock flags. Reading TyreStatus8_4 and
		// TotalCoins with a default of -1 shows that a 0 was actually written rather than the key
		// being missing.
		Assert.Equal(45, PlayerPrefs.GetInt("SpeedPercent3"));
		Assert.Equal(1, PlayerPrefs.GetInt("PaintStatus8_3"));
		Assert.Equal(0, PlayerPrefs.GetInt("TyreStatus8_4", -1));
		Assert.Equal(0, PlayerPrefs.GetInt("TotalCoins", -1));
		Assert.Equal(2, PlayerPrefs.GetInt("FirstTimeFlag"));
		string screen = Game.Do("show");
		Assert.Contains("car Car1 paint paint1 tyre tyre1", screen);
		// The 213.33-pixel bar at speed 40 is 85.33 wide; the max line at 50 sits at 42.67 + 106.67.
		Assert.Contains("texture SpeedBar bar (42.67, 264, 85.33, 19.2)", screen);
		Assert.Contains("texture SpeedMaxLine maxline (149.33, 264,", screen);
		Assert.Contains("text Label(Clone): 30", screen);
		Assert.Contains("text Coins: 0", screen);
		Assert.DoesNotContain("RemoveAds", screen);

		// These writes act as choices from an earlier session. The kept-save launch must read them
		// rather than reseed over them, which the SpeedPercent2 check afterwards confirms.
		PlayerPrefs.SetInt("SpeedPercent2", 50);
		PlayerPrefs.SetInt("SelectedCar", 2);
		PlayerPrefs.SetInt("TotalCoins", 700);
		PlayerPrefs.SetInt("Option4", 2);
		Game.Launch(keepSave: true);
		screen = Game.Do("show");
		Assert.Contains("car Car2", screen);
		Assert.Contains("text Label(Clone): 50", screen);
		Assert.Contains("text Coins: 700", screen);
		Assert.Equal(50, PlayerPrefs.GetInt("SpeedPercent2"));
		// A saved Option4 of 2 leaves the turntable's audio at volume 0.
		Assert.Equal(0, Game.Get<AudioSource>("Turntable").volume);
	}

	[Fact]
	public void BrowsingShowsALockedCarWithItsPriceAndSavesTheChoice()
	{
		Game.Launch();
		// Car 2 is locked in a fresh save, so the screen shows the buy button, the coin icon and
		// the 350 price, and no paint buttons.
		string screen = Game.Do("click Next", "show");
		Assert.Contains("car Car2", screen);
		Assert.Contains("texture BuyCar", screen);
		Assert.Contains("texture CashIcon", screen);
		Assert.Contains("text Label(Clone): 350", screen);
		Assert.Contains("text Label(Clone): 25", screen);
		Assert.DoesNotContain("texture Paint1", screen);
		Assert.Equal(2, PlayerPrefs.GetInt("SelectedCar"));
		// The output names Paint1 as hidden, so the paint row cannot be used while the car is
		// locked.
		Assert.Contains("Paint1 is hidden", Game.Do("click Paint1"));

		// Cars 7 and 8 are bought in-app: a price of 99 reads as dollars, with no coin icon.
		screen = Game.Do("click Next", "click Next", "click Next", "click Next", "click Next", "show");
		Assert.Contains("car Car7", screen);
		Assert.Contains("text Label(Clone): $ 0.99", screen);
		Assert.DoesNotContain("CashIcon", screen);
	}

	[Fact]
	public void NextAndPrevStopAtTheFirstAndLastCar()
	{
		Game.Launch();
		Game.Do("click Prev");
		// Prev on car 1 stays at 1. Nine Nexts from car 1 would go past car 8 but stop there.
		Assert.Equal(1, VehicleDisplayRotation.targetDisplayedCar);
		for (int i = 0; i < 9; i++)
			Game.Do("click Next");
		Assert.Equal(8, VehicleDisplayRotation.targetDisplayedCar);
		Assert.Contains("car Car8", Game.Do("show"));
	}

	[Fact]
	public void BuyingACarWithCoinsUnlocksItAndCancelLeavesItLocked()
	{
		Game.LaunchWithCoins(1000);
		// With 1000 coins, car 2's 350 price is affordable, so the alert offers Buy with
		// currentAlert 1. The next test shows it is 8 when coins are short.
		string screen = Game.Do("click Next", "click BuyCar", "show");
		Assert.Contains("texture Buy buy", screen);
		Assert.Equal(1, StaticAlertGUI.currentAlert);
		Game.Do("click Cancel");
		Assert.False(Game.Display.alertGroup.gameObject.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("VehicleStatus2"));

		// 1000 minus 350 leaves 650. The bought car then shows its paint buttons and loses the buy
		// button.
		screen = Game.Do("click BuyCar", "click Buy", "show");
		Assert.Equal(1, PlayerPrefs.GetInt("VehicleStatus2"));
		Assert.Equal(650, PlayerPrefs.GetInt("TotalCoins"));
		Assert.Contains("text Coins: 650", screen);
		Assert.Contains("texture Paint1", screen);
		Assert.DoesNotContain("BuyCar", screen);
		Assert.Contains("cash", screen);
	}

	[Fact]
	public void TooFewCoinsOffersGetCoinsOrWithInAppsOffOnlyACentredCancel()
	{
		Game.Launch();
		// A fresh save holds 0 coins, so the same purchase raises alert 8 with a GetCoins button
		// instead of Buy.
		string screen = Game.Do("click Next", "click BuyCar", "show");
		Assert.Equal(8, StaticAlertGUI.currentAlert);
		Assert.Contains("texture GetCoins", screen);
		Assert.DoesNotContain("texture Buy ", screen);

		// With InAppsStatus -1 cars 7 and 8 cost coins, above the threshold of 100.
		PlayerPrefs.SetInt("InAppsStatus", -1);
		PlayerPrefs.SetInt("SelectedCar", 7);
		Game.Launch(keepSave: true);
		// Car 7 now shows a coin price of 2700 instead of the in-app dollar price.
		Assert.Contains("text Label(Clone): 2700", Game.Do("show"));
		screen = Game.Do("click BuyCar", "show");
		Assert.Equal(8, StaticAlertGUI.currentAlert);
		Assert.DoesNotContain("texture Buy ", screen);
		Assert.DoesNotContain("texture GetCoins", screen);
		// No store request is made. With GetCoins gone, Cancel is the only button, so its x is
		// (1024 − 149.33) / 2 ≈ 437.33.
		Assert.Equal(0, JCBridge.purchaseFlag);
		// The 149.33-wide Cancel is centred on the 1024-pixel screen.
		Assert.Equal(437.33f, Game.Get<GUITexture>("Cancel").pixelInset.x, 2);
	}

	[Fact]
	public void AnInAppCarIsAskedOfTheStoreAndUnlockedOnlyWhenPaid()
	{
		Game.Launch();
		// Seeding SelectedCar and relaunching opens the garage on car 7.
		PlayerPrefs.SetInt("SelectedCar", 7);
		Game.Launch(keepSave: true);
		// With in-apps on, BuyCar asks the store instead of spending coins. It raises purchaseFlag
		// and shows the purchase backdrop.
		Game.Do("click BuyCar");
		Assert.Equal(1, JCBridge.purchaseFlag);
		Assert.True(Game.Display.purchaseBg.gameObject.activeSelf);
		// Input waits for the store's answer.
		Game.Do("click Prev");
		// The Prev click is ignored while the request is pending, so the target stays at car 7.
		Assert.Equal(7, VehicleDisplayRotation.targetDisplayedCar);
		// Launch sets Store.paid to false, so the store's answer clears the flag, leaves the car
		// locked and takes the backdrop away.
		string screen = Game.Do("wait 0.1", "show");
		Assert.Equal(0, JCBridge.purchaseFlag);
		Assert.Equal(0, PlayerPrefs.GetInt("VehicleStatus7"));
		Assert.Contains("texture BuyCar", screen);
		Assert.DoesNotContain("PurchaseBg", screen);

		// With the store reporting payment, the same click and wait unlock car 7 and remove the
		// buy button.
		Store.paid = true;
		screen = Game.Do("click BuyCar", "wait 0.1", "show");
		Assert.Equal(1, PlayerPrefs.GetInt("VehicleStatus7"));
		Assert.DoesNotContain("BuyCar", screen);
	}

	[Fact]
	public void PaintAndTyreChoicesShowOnTheCarAndLockedOnesAreBoughtOrRolledBack()
	{
		Game.LaunchWithCoins(2000);
		// Paint 2 is already owned, so clicking it selects and saves it at once without spending
		// coins.
		Game.Do("click Paint2");
		Assert.Equal(2, PlayerPrefs.GetInt("SelectedColour1"));
		// Locked paint 4 is previewed on the car with its button glowing, and the alert asks 1000
		// for it.
		string screen = Game.Do("click Paint4", "show");
		Assert.Contains("car Car1 paint paint4", screen);
		Assert.Contains("texture Paint4 glow", screen);
		// The alert's label is the one made at z 7, so its text stands one unit deeper.
		Assert.Equal("1000", PlayerLoop.objects.Find(go => go.transform.position.z == 8).GetComponent<GUIText>().text);
		Assert.Contains("texture Alert alert2", Game.Do("wait 0.02", "show"));
		// Cancel restores the previous paint, and the saved choice stays 2.
		Assert.Contains("car Car1 paint paint2", Game.Do("click Cancel", "show"));
		Assert.Equal(2, PlayerPrefs.GetInt("SelectedColour1"));

		// Buying spends 1000 of 2000, leaving 1000, and saves paint 4 as owned and selected. The
		// reflection car wears it too.
		Game.Do("click Paint4", "click Buy");
		Assert.Equal(1, PlayerPrefs.GetInt("PaintStatus1_4"));
		Assert.Equal(1000, PlayerPrefs.GetInt("TotalCoins"));
		Assert.Equal(4, PlayerPrefs.GetInt("SelectedColour1"));
		Assert.Equal("paint4", Game.Get<Renderer>("Reflection1").material.mainTexture.name);
		// A few frames later the selection border has moved onto Paint4.
		Game.Do("wait 0.02");
		Assert.Equal(Game.Get<GUITexture>("Paint4").pixelInset.x, Game.Get<GUITexture>("ColourBorder").pixelInset.x);

		// Coins go from 1000 to 0, so tyre 5 costs 1000. The fourth reflection wheel takes the new
		// texture.
		screen = Game.Do("click TyreTab", "click Tyre5", "click Buy", "show");
		Assert.Contains("car Car1 paint paint4 tyre tyre5", screen);
		Assert.Equal("tyre5", Game.Get<Transform>("ReflectionWheels").GetChild(3).GetComponent<Renderer>().material.mainTexture.name);
		Assert.Equal(5, PlayerPrefs.GetInt("SelectedTyre1"));
		Assert.Equal(0, PlayerPrefs.GetInt("TotalCoins"));

		// With too few coins a locked choice offers Get coins, not Buy, and Cancel rolls it back.
		screen = Game.Do("click Tyre8", "wait 0.1", "show");
		Assert.Contains("texture Alert alert8", screen);
		Assert.Contains("texture GetCoins", screen);
		Assert.DoesNotContain("texture Buy", screen);
		Assert.Contains("tyre tyre5", Game.Do("click Cancel", "show"));
		screen = Game.Do("click PaintTab", "click Paint5", "wait 0.1", "show");
		Assert.Contains("texture Alert alert8", screen);
		Assert.Contains("paint paint4", Game.Do("click Cancel", "show"));
		// At 0 coins nothing was bought, so both locked items stay unowned.
		Assert.Equal(0, PlayerPrefs.GetInt("TyreStatus1_8"));
		Assert.Equal(0, PlayerPrefs.GetInt("PaintStatus1_5"));
		Assert.Equal(0, PlayerPrefs.GetInt("TotalCoins"));
	}

	[Fact]
	public void AnUpgradeAddsFiveChargesAndRepricesUntilTheMaximumDisablesIt()
	{
		Game.LaunchWithCoins(20000);
		// Upgrade1 raises car 1's speed, a stat that starts at 40. The alert is number 4 and shows
		// a price of 500.
		Game.Do("click UpgradeTab", "click Upgrade1");
		Assert.Equal(4, StaticAlertGUI.currentAlert);
		Assert.Contains("text Label(Clone): 500", Game.Do("show"));
		// One purchase adds 5 (40 to 45) and charges 500. The next price becomes 1000, which is
		// 500 × (steps taken + 1).
		string screen = Game.Do("click Buy", "show");
		Assert.Equal(45, PlayerPrefs.GetInt("SpeedPercent1"));
		Assert.Equal(19500, PlayerPrefs.GetInt("TotalCoins"));
		Assert.Equal(1000, VehicleDisplayRotation.upgradePrice[1]);
		Assert.Contains("text Label(Clone): 45", screen);

		// Car 1's speed maximum is 50.
		Game.Do("click Upgrade1", "click Buy", "wait 0.05");
		// The second purchase reaches the maximum of 50 for 18500 coins. The price of -1 then
		// marks the upgrade as used up, and the button is disabled and glowing.
		Assert.Equal(50, PlayerPrefs.GetInt("SpeedPercent1"));
		Assert.Equal(18500, PlayerPrefs.GetInt("TotalCoins"));
		Assert.Equal(-1, VehicleDisplayRotation.upgradePrice[1]);
		Assert.Equal(1, Game.Get<ZoomingGUINew>("Upgrade1").flag);
		Assert.Equal("glow", Game.Get<GUITexture>("Upgrade1").texture.name);
		// A click on the disabled button opens no alert.
		Game.Do("click Upgrade1");
		Assert.False(Game.Display.alertGroup.gameObject.activeSelf);
	}

	[Fact]
	public void UpgradePricesFollowTheSavedStatsOfEachCar()
	{
		Game.Launch();
		// Brake saved above car 1's maximum of 30; handling of car 2 two steps above its stock 25.
		PlayerPrefs.SetInt("BrakePercent1", 35);
		PlayerPrefs.SetInt("HandlingPercent2", 35);
		Game.Launch(keepSave: true);
		// Index 3 is brake and index 2 is handling. Car 1's saved brake of 35 is already over its
		// maximum, so that price is -1.
		Assert.Equal(-1, VehicleDisplayRotation.upgradePrice[3]);
		Assert.Equal(500, VehicleDisplayRotation.upgradePrice[2]);
		Game.Do("click Next");
		// After moving to car 2, handling is two steps of 5 above its stock 25, so the price is
		// 500 × (2 + 1) = 1500.
		Assert.Equal(1500, VehicleDisplayRotation.upgradePrice[2]);
		Assert.Equal(500, VehicleDisplayRotation.upgradePrice[3]);
	}

	[Fact]
	public void AnUpgradeWithTooFewCoinsOffersGetCoinsAndCancelDropsIt()
	{
		Game.Launch();
		// With 0 coins, the 500 handling upgrade raises alert 8 and offers GetCoins.
		string screen = Game.Do("click UpgradeTab", "click Upgrade2", "show");
		Assert.Equal(8, StaticAlertGUI.currentAlert);
		Assert.Contains("texture GetCoins", screen);
		// Cancel clears the selected upgrade to 0 and leaves the price unchanged.
		Game.Do("click Cancel", "wait 0.05");
		Assert.Equal(0, VehicleDisplayRotation.selectedUpgrade);
		Assert.False(Game.Display.alertGroup.gameObject.activeSelf);
		Assert.Equal(500, VehicleDisplayRotation.upgradePrice[2]);
	}

	[Fact]
	public void DraggingTurnsTheCarAtMostFiveAStepAndTiltsTheCamera()
	{
		Game.Launch();
		// 40 pixels a step would turn 8 degrees: clamped to 5, ten steps turn 50.
		Assert.Contains("car Car1 paint paint1 tyre tyre1 rotation 310", Game.Do("drag Turntable 400 0", "show"));
		// 10 pixels a step turn 2.
		Assert.Contains("rotation 290", Game.Do("drag Turntable 100 0", "show"));
		// Dragging up moves the camera down its circle, to the clamp at 98% of the 13 distance.
		string screen = Game.Do("drag Turntable 0 200", "wait 10", "show");
		// 12.74 is 0.98 × 13, and 2.59 is √(13² − 12.74²) ≈ √6.69. The camera therefore stays on
		// its 13-unit circle, and the 10-second wait lets it settle at the clamp.
		Assert.Contains("camera at (0, 2.59, -12.74)", screen);
	}

	[Fact]
	public void TheBaseSpinsAtMostFiveAndSlowsByAHundredthAFrame()
	{
		Game.Launch();
		VehicleBase turning = Game.Get<VehicleBase>("Base");
		// A leftward drag sets the base spinning just under the cap of 5.
		Game.Do("drag Base -400 0");
		Assert.Equal(4.98f, turning.speed, 3);
		Game.Do("wait 1");
		Assert.Equal(4.34f, turning.speed, 3);
		float angle = turning.transform.eulerAngles.y;
		Game.Do("wait 0.1");
		// After the drag ends, the base keeps turning from its stored speed alone.
		Assert.True(turning.transform.eulerAngles.y > angle + 2);
		Game.Do("wait 10");
		Assert.InRange(turning.speed, -0.01f, 0.01f);
	}

	[Fact]
	public void LeavingShowsLoadingAndAsksForTheNextScene()
	{
		Game.Launch();
		// Back shows the Loading picture and requests LevelSelection, a scene this code cannot
		// load.
		Assert.Contains("scene LevelSelection: not part of this code", Game.Do("click Back"));
		Assert.True(Game.Get<GUITexture>("Loading").gameObject.activeSelf);
		Game.Launch();
		Assert.Contains("scene Shop: not part of this code", Game.Do("click Shop"));

		Game.Launch();
		// The garage music plays until Play loads GamePlay, which stops it.
		Assert.True(SoundBase.Instance.GetComponent<AudioSource>().isPlaying);
		Assert.Contains("scene GamePlay", Game.Do("click Play"));
		Assert.False(SoundBase.Instance.GetComponent<AudioSource>().isPlaying);
		Assert.Equal("GamePlay", Scenes.current);
	}

	[Fact]
	public void NavigationIsTakenOnceThenLoadsItsScene()
	{
		Game.Launch();
		VehicleDisplayRotation.navigate = 2;
		// checkNavigationButtons consumes the navigate request by resetting it to 0.
		Game.Display.checkNavigationButtons();
		Assert.Equal(0, VehicleDisplayRotation.navigate);
		// navigatenow then requests ThemeSelection, the scene for navigate value 2, and clears the
		// backup value.
		Game.Display.navigatenow();
		Assert.Equal("ThemeSelection", PlayerLoop.requestedScene);
		Assert.Equal(0, VehicleDisplayRotation.navigateBackUp);
	}
}
