/*
 * Runs a vehicle shop screen in Unity: it shows one car model and its reflection at a time, draws
 * speed, handling and brake bars against per-car caps, and sells cars, paints, tyres and stat
 * upgrades for coins kept in PlayerPrefs. Awake builds the one-based price and stat tables, seeds
 * saved data on the first run and loads the chosen car. Start then sizes the bars and creates the
 * labels. Update polls static fields every frame to swap cars, open buy alerts through showAlert,
 * and commit or cancel them through buyVehicleFlag; updateCash re-syncs the coin count after each
 * spend. Dragging the mouse turns the object and shifts SmoothFollowCopy.zCor.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// All shop state lives in this one component plus static fields that Update polls every frame, so
/// a value written into a static such as targetDisplayedCar, selectedColour, selectedUpgrade or
/// buyVehicleFlag takes effect on the next Update.
/// </summary>
[Serializable]
public class VehicleDisplayRotation : MonoBehaviour
{
    public Text totalCoinsLabel;
    /// <summary>
    /// Last yaw step in degrees set by OnMouseDrag, clamped to the range -5 to 5.
    /// </summary>
    public float speed;
    /// <summary>
    /// Pointer position from the previous mouse event; OnMouseDrag measures each step against it.
    /// </summary>
    private Vector3 prevPoint;
    /// <summary>
    /// One-based number of the chosen car. Update compares it with currentlyDisplayedCar and swaps
    /// the model and stats when they differ; it is also saved as "SelectedCar".
    /// </summary>
    [NonSerialized]
    public static int targetDisplayedCar;
    [NonSerialized]
    public static int totalVehicles;
    /// <summary>
    /// selectedColour and selectedTyre are the paint and tyre numbers the displayed car shows this
    /// frame. When they differ from currentColour and currentTyre, Update either saves them or
    /// opens a buy alert.
    /// </summary>
    [NonSerialized]
    public static int selectedColour;
    [NonSerialized]
    public static int selectedTyre;
    /// <summary>
    /// 1 is speed, 2 handling, 3 brake and 0 none. A non-zero value makes Update open an upgrade
    /// alert, and hideAlert(1) or a finished upgrade resets it to 0.
    /// </summary>
    [NonSerialized]
    public static int selectedUpgrade;
    /// <summary>
    /// currentColour and currentTyre hold a snapshot of the last saved paint and tyre, restored
    /// into selectedColour and selectedTyre on cancel.
    /// </summary>
    public int currentColour;
    public int currentTyre;
    /// <summary>
    /// Alert number last passed to showAlert. The confirm step (buyVehicleFlag 3) reads it to
    /// decide what to buy: 1 car, 2 paint, 3 tyre, 4 upgrade. Value 5 matches no branch, so
    /// confirming it buys nothing.
    /// </summary>
    public int currentPurchase;
    /// <summary>
    /// Non-zero request that checkNavigationButtons copies into navigateBackUp, whose value
    /// navigatenow maps to a scene.
    /// </summary>
    [NonSerialized]
    public static int navigate;
    [NonSerialized]
    public static int navigateBackUp;
    public AudioClip closeSound;
    public AudioClip cashSound;
    /// <summary>
    /// One-based; the model shown is vehiclesArray[currentlyDisplayedCar - 1]. Its inspector value
    /// picks the model Start shows before the first Update syncs it to targetDisplayedCar.
    /// </summary>
    public int currentlyDisplayedCar;
    public Transform[] vehiclesArray;
    /// <summary>
    /// Parallel to vehiclesArray: index i holds the reflection of car i+1. Both are switched
    /// together, so the two arrays need the same length.
    /// </summary>
    public Transform[]  vehiclesReflectonArray;
    public Font font;
    public Transform labelPrefab;
    public GUITexture speedBar;
    public GUITexture handlingBar;
    public GUITexture breakBar;
    public GUITexture speedMaxLine;
    public GUITexture handlingMaxLine;
    public GUITexture breakMaxLine;
    public GUITexture cashGuiOnLock;
    public Transform featuresGroup;
    public Transform lockGroup;
    public Transform alertGroup;
    public Transform purchaseBg;
    public GUITexture cancelButton;
    public GUITexture buyButton;
    public GUITexture getcoinsButton;
    [NonSerialized]
    public static bool featuresVisible;
    /// <summary>
    /// Full pixel widths of the three bars, read from the insets in Start before they are shrunk.
    /// Every fill and max-line position is a percentage of these.
    /// </summary>
    public float speedWidth;
    public float handlingWidth;
    public float breakWidth;
    /// <summary>
    /// Per-car stat caps, one-based like the other tables. A stat at or above its cap gets
    /// upgradePrice -1, and the cap also places the max line.
    /// </summary>
    public float[]  speedMaximum;
    public float[]  handlingMaximum;
    public float[]  breakMaximum;
    /// <summary>
    /// Base stats of each car before upgrades. They seed the saved stats on the first run, serve as
    /// GetInt fallbacks and are the zero point of the upgrade price formula.
    /// </summary>
    private float[]  speedPercent;
    private float[]  handlingPercent;
    private float[]  breakPercent;
    /// <summary>
    /// Car prices by car number. A price above 100 is paid in coins; anything up to 100 goes
    /// through a JCBridge request instead.
    /// </summary>
    private int[]  vehiclePrice;
    /// <summary>
    /// Indexed by colour number and shared by all cars; tyrePrice is indexed the same way by tyre
    /// number.
    /// </summary>
    [NonSerialized]
    public static int[]  paintPrice;
    [NonSerialized]
    public static int[]  tyrePrice;
    /// <summary>
    /// Indices 1 to 3 hold the next upgrade price for speed, handling and brake of the displayed
    /// car; index 0 is unused.
    /// </summary>
    [NonSerialized]
    public static int[]  upgradePrice;
    private float speedSelected;
    private float handlingSelected;
    private float breakSelected;
    /// <summary>
    /// Cached copy of the "TotalCoins" preference, used for affordability checks and the coin
    /// label; updateCash re-reads it after each spend.
    /// </summary>
    private int availableCash;
    private AKLabel speedLabel;
    private AKLabel handlingLabel;
    private AKLabel breakLabel;
    private AKLabel cashLabel;
    private AKLabel alertLabel;
    private AKLabel vehiclePriceLabel;
    public GUITexture colourBorder;
    public GUITexture tyreBorder;
    /// <summary>
    /// Static position shared by both selection borders; Update copies it into both border insets
    /// each frame.
    /// </summary>
    [NonSerialized]
    public static Vector2  colourBorderPosition;
    [NonSerialized]
    public static Transform currentUpperTransform;
    /// <summary>
    /// 2 shows the colour border, 3 the tyre border, and any other value hides both; Start sets 2.
    /// </summary>
    [NonSerialized]
    public static int currentSelectedItem;
    /// <summary>
    /// Purchase state polled by Update. 1 asks to buy the displayed car and becomes 2 once the
    /// alert or in-app request is issued. 3 commits the pending purchase and 4 cancels it; both
    /// return the flag to 0.
    /// </summary>
    [NonSerialized]
    public static int buyVehicleFlag;
    /// <summary>
    /// Set false while a locked car is shown and true when an owned car is shown.
    /// </summary>
    [NonSerialized]
    public static bool showingFeatures;

    /// <summary>
    /// Runs before Start, so the tables, first-run defaults and the selected car's stats exist when
    /// Start sizes the bars. Every table has 11 slots but only indices 1 to 8 are filled, matching
    /// one-based car, colour and tyre numbers; slot 0 is unused.
    /// </summary>
    public virtual void Awake()
    {
        PlayerPrefs.SetInt("DisplayShop", 0);
        vehiclePrice = new int[11];
        vehiclePrice[1] = 0;
        vehiclePrice[2] = 350;
        vehiclePrice[3] = 900;
        vehiclePrice[4] = 1500;
        vehiclePrice[5] = 1800;
        vehiclePrice[6] = 2500;
        vehiclePrice[7] = 99;
        vehiclePrice[8] = 99;
        // When the "InAppsStatus" preference is -1, cars 7 and 8 are priced above 100, which moves
        // them from the JCBridge path to coin purchase.
        if (PlayerPrefs.GetInt("InAppsStatus") == -1)
        {
            vehiclePrice[7] = 2700;
            vehiclePrice[8] = 3000;
        }
        paintPrice = new int[11];
        paintPrice[1] = 0;
        paintPrice[2] = 0;
        paintPrice[3] = 0;
        paintPrice[4] = 1000;
        paintPrice[5] = 1500;
        paintPrice[6] = 2500;
        paintPrice[7] = 2500;
        paintPrice[8] = 1500;
        tyrePrice = new int[11];
        tyrePrice[1] = 0;
        tyrePrice[2] = 0;
        tyrePrice[3] = 0;
        tyrePrice[4] = 500;
        tyrePrice[5] = 1000;
        tyrePrice[6] = 1500;
        tyrePrice[7] = 1500;
        tyrePrice[8] = 2000;
        speedPercent = new float[11];
        handlingPercent = new float[11];
        breakPercent = new float[11];
        speedPercent[1] = 40;
        handlingPercent[1] = 30;
        breakPercent[1] = 20;
        speedPercent[2] = 45;
        handlingPercent[2] = 25;
        breakPercent[2] = 25;
        speedPercent[3] = 45;
        handlingPercent[3] = 35;
        breakPercent[3] = 30;
        speedPercent[4] = 40;
        handlingPercent[4] = 30;
        breakPercent[4] = 25;
        speedPercent[5] = 55;
        handlingPercent[5] = 45;
        breakPercent[5] = 40;
        speedPercent[6] = 65;
        handlingPercent[6] = 55;
        breakPercent[6] = 60;
        speedPercent[7] = 75;
        handlingPercent[7] = 65;
        breakPercent[7] = 70;
        speedPercent[8] = 75;
        handlingPercent[8] = 60;
        breakPercent[8] = 65;
        speedMaximum = new float[11];
        handlingMaximum = new float[11];
        breakMaximum = new float[11];
        speedMaximum[1] = 50;
        handlingMaximum[1] = 45;
        breakMaximum[1] = 30;
        speedMaximum[2] = 55;
        handlingMaximum[2] = 40;
        breakMaximum[2] = 35;
        speedMaximum[3] = 55;
        handlingMaximum[3] = 50;
        breakMaximum[3] = 50;
        speedMaximum[4] = 60;
        handlingMaximum[4] = 50;
        breakMaximum[4] = 50;
        speedMaximum[5] = 65;
        handlingMaximum[5] = 55;
        breakMaximum[5] = 60;
        speedMaximum[6] = 70;
        handlingMaximum[6] = 65;
        breakMaximum[6] = 75;
        speedMaximum[7] = 80;
        handlingMaximum[7] = 75;
        breakMaximum[7] = 80;
        speedMaximum[8] = 90;
        handlingMaximum[8] = 85;
        breakMaximum[8] = 85;
        // GetInt returns 1 when the key is absent, so this block seeds saved data once and then
        // sets the flag to 2 to skip it later. It resets coins to 0 and gives every car its base
        // stats, colour 1 and tyre 1. It marks colours and tyres 1 to 3 owned and 4 to 8 locked,
        // locks all cars and unlocks theme 1 only.
        if (PlayerPrefs.GetInt("FirstTimeFlag", 1) == 1)
        {
            for (int i = 1; i <= 8; i++)
            {
                PlayerPrefs.SetInt("SpeedPercent" + i, (int)speedPercent[i]);
                PlayerPrefs.SetInt("HandlingPercent" + i, (int)handlingPercent[i]);
                PlayerPrefs.SetInt("BrakePercent" + i, (int)breakPercent[i]);
                PlayerPrefs.SetInt((string.Format("SelectedColour{0:F0}", i)), 1);
                PlayerPrefs.SetInt((string.Format("SelectedTyre{0:F0}", i)), 1);
                PlayerPrefs.SetInt((string.Format("VehicleStatus{0:F0}", i)), 0);
                for (int j = 1; j <= 8; j++)
                {
                    if (j <= 3)
                    {
                        PlayerPrefs.SetInt((string.Format("PaintStatus{0:F0}_{1:F0}", i, j)), 1);
                        PlayerPrefs.SetInt((string.Format("TyreStatus{0:F0}_{1:F0}", i, j)), 1);
                    }
                    else
                    {
                        PlayerPrefs.SetInt((string.Format("PaintStatus{0:F0}_{1:F0}", i, j)), 0);
                        PlayerPrefs.SetInt((string.Format("TyreStatus{0:F0}_{1:F0}", i, j)), 0);
                    }
                }
            }
            PlayerPrefs.SetInt("TotalCoins", 0);
            PlayerPrefs.SetInt("ThemeStatus_1", 1);
            PlayerPrefs.SetInt("ThemeStatus_2", 0);
            PlayerPrefs.SetInt("ThemeStatus_3", 0);
            PlayerPrefs.SetInt("ThemeStatus_4", 0);
            PlayerPrefs.SetInt("FirstTimeFlag", 2);
            print("writing...");
        }
        // Runs on every Awake after the seeding, so car 1 is owned even on the first run, where
        // the loop above locked it.
        PlayerPrefs.SetInt("VehicleStatus1", 1);
        // A missing key reads as 0, which is not a valid car number, so car 1 becomes the default.
        if (PlayerPrefs.GetInt("SelectedCar") == 0)
            PlayerPrefs.SetInt("SelectedCar", 1);
        targetDisplayedCar = PlayerPrefs.GetInt("SelectedCar");
        selectedColour = PlayerPrefs.GetInt((string.Format("SelectedColour{0:F0}", targetDisplayedCar)), 1);
        selectedTyre = PlayerPrefs.GetInt((string.Format("SelectedTyre{0:F0}", targetDisplayedCar)), 1);
        // Saved stats win; the base value is only the fallback when a key is absent.
        speedSelected = PlayerPrefs.GetInt("SpeedPercent" + targetDisplayedCar, (int)speedPercent[targetDisplayedCar]);
        handlingSelected = PlayerPrefs.GetInt("HandlingPercent" + targetDisplayedCar, (int)handlingPercent[targetDisplayedCar]);
        breakSelected = PlayerPrefs.GetInt("BrakePercent" + targetDisplayedCar, (int)breakPercent[targetDisplayedCar]);
        upgradePrice = new int[5];
        // Each level costs 500 more than the last, with five points above base counting as one
        // step. For car 1 speed with base 40, a stat of 40 costs ((40-40)/5+1)*500 = 500, and 45
        // costs 1000. The division is in float, so a stat of 42 gives 700 after the int cast.
        upgradePrice[1] = (int)(((speedSelected - speedPercent[targetDisplayedCar]) / 5 + 1) * 500);
        upgradePrice[2] = (int)(((handlingSelected - handlingPercent[targetDisplayedCar]) / 5 + 1) * 500);
        upgradePrice[3] = (int)(((breakSelected - breakPercent[targetDisplayedCar]) / 5 + 1) * 500);
        // A price of -1 marks a stat that has reached its maximum; the >= comparison also catches
        // a stat saved above the maximum.
        if (speedSelected >= speedMaximum[targetDisplayedCar])
            upgradePrice[1] = -1;
        if (handlingSelected >= handlingMaximum[targetDisplayedCar])
            upgradePrice[2] = -1;
        if (breakSelected >= breakMaximum[targetDisplayedCar])
            upgradePrice[3] = -1;
    }

    /// <summary>
    /// Builds the display after Awake: it hides the lock and alert panels, sets bar fills and max
    /// lines for the selected car, shows one model and creates five labels. The bar widths must be
    /// read here, before any fill changes them.
    /// </summary>
    public virtual void Start()
    {
        // An "Option4" value of 2 mutes this object's audio, which also silences the cash sound
        // that updateCash plays.
        if (PlayerPrefs.GetInt("Option4") == 2)
            GetComponent<AudioSource>().volume = 0;
        lockGroup.gameObject.active = false;
        alertGroup.gameObject.active = false;
        featuresVisible = true;
        totalVehicles = vehiclesArray.Length;
        currentSelectedItem = 2;
        buyVehicleFlag = 0;
        selectedUpgrade = 0;
        // The inset widths at this point are the full 100% bar length.
        speedWidth = speedBar.pixelInset.width;
        handlingWidth = handlingBar.pixelInset.width;
        breakWidth = breakBar.pixelInset.width;
        availableCash = PlayerPrefs.GetInt("TotalCoins", 0);
        Rect speedInset = speedBar.pixelInset;
        // The fill is the stat as a percentage of the full width; a 200 px bar with speed 45 gets
        // a 90 px fill.
        speedInset.width = speedWidth * speedSelected / 100;
        speedBar.pixelInset = speedInset;
        Rect handlingInset = handlingBar.pixelInset;
        handlingInset.width = handlingWidth * handlingSelected / 100;
        handlingBar.pixelInset = handlingInset;
        Rect breakInset = breakBar.pixelInset;
        breakInset.width = breakWidth * breakSelected / 100;
        breakBar.pixelInset = breakInset;
        Rect speedLineInset = speedMaxLine.pixelInset;
        // The max line sits at the cap's percentage from the bar's left edge; a 200 px bar with
        // cap 50 puts it 100 px right of the bar's x.
        speedLineInset.x = speedBar.pixelInset.x + speedWidth * speedMaximum[targetDisplayedCar] / 100;
        speedMaxLine.pixelInset = speedLineInset;
        Rect handlingLineInset = handlingMaxLine.pixelInset;
        handlingLineInset.x = handlingBar.pixelInset.x + handlingWidth * handlingMaximum[targetDisplayedCar] / 100;
        handlingMaxLine.pixelInset = handlingLineInset;
        Rect breakLineInset = breakMaxLine.pixelInset;
        breakLineInset.x = breakBar.pixelInset.x + breakWidth * breakMaximum[targetDisplayedCar] / 100;
        breakMaxLine.pixelInset = breakLineInset;
        for (int i = 0; i < vehiclesArray.Length; i++)
        {
            vehiclesArray[i].gameObject.active = false;
            vehiclesReflectonArray[i].gameObject.active = false;
        }
        vehiclesArray[currentlyDisplayedCar - 1].gameObject.active = true;
        vehiclesReflectonArray[currentlyDisplayedCar - 1].gameObject.active = true;
        currentUpperTransform = vehiclesArray[currentlyDisplayedCar - 1];
        // Scales the font to a 1024-wide reference with integer math: 2048 px gives 40, and 800 px
        // gives 15 (16000/1024 truncated).
        int fontSize = 20 * Screen.width / 1024;
        // Label positions use a screen-centred origin, so half the screen size is subtracted from
        // the pixel insets. The label sits just right of the full bar length, not the fill. For
        // example, at 1024x768 with bar x 300 and width 200, x = -512 + 500 + 10.24 = -1.76.
        speedLabel = new AKLabel(labelPrefab, new Vector3(-Screen.width / 2f + (speedBar.pixelInset.x + speedWidth) + Screen.width * 0.01f, -Screen.height / 2f + speedBar.pixelInset.y - Screen.width * 0.005f, 1), string.Format("{0:F0}", speedSelected), fontSize);
        speedLabel.setAnchor(TextAnchor.LowerLeft);
        speedLabel.setAlignment(TextAlignment.Left);
        handlingLabel = new AKLabel(labelPrefab, new Vector3(-Screen.width / 2f + (handlingBar.pixelInset.x + handlingWidth) + Screen.width * 0.01f, -Screen.height / 2f + handlingBar.pixelInset.y - Screen.width * 0.005f, 1), string.Format("{0:F0}", handlingSelected), fontSize);
        handlingLabel.setAnchor(TextAnchor.LowerLeft);
        handlingLabel.setAlignment(TextAlignment.Left);
        breakLabel = new AKLabel(labelPrefab, new Vector3(-Screen.width / 2f + (breakBar.pixelInset.x + breakWidth) + Screen.width * 0.01f, -Screen.height / 2f + breakBar.pixelInset.y - Screen.width * 0.005f, 1), string.Format("{0:F0}", breakSelected), fontSize);
        breakLabel.setAnchor(TextAnchor.LowerLeft);
        breakLabel.setAlignment(TextAlignment.Left);
        totalCoinsLabel.text = availableCash.ToString();
        // Starts hidden; showAlert replaces this text with a price before showing it.
        alertLabel = new AKLabel(labelPrefab, new Vector3(15 * Screen.width / 1024, 42 * Screen.height / 768, 7), string.Format("DO YOU WANT TO BUY THIS ITEM FOR \n{0:F0} CASH?", availableCash), fontSize * 1.3f);
        alertLabel.setAnchor(TextAnchor.MiddleLeft);
        alertLabel.setAlignment(TextAlignment.Center);
        alertLabel.setActive(false);
        // Starts hidden with car 2's price; Update replaces the text when a locked car is shown.
        vehiclePriceLabel = new AKLabel(labelPrefab, new Vector3(Screen.width * 0.02f, Screen.height * 0.05f, 1), string.Format("{0:F0}", vehiclePrice[2]), fontSize * 1.3f);
        vehiclePriceLabel.setAnchor(TextAnchor.MiddleRight);
        vehiclePriceLabel.setAlignment(TextAlignment.Center);
        vehiclePriceLabel.setActive(false);
        if (AdsRemover.agent != null)
        {
            AdsRemover.agent.hideRemoveAdsButton();
            print("1hideRemoveAdsButton ");
        }
    }

    /// <summary>
    /// Runs every frame as a poller. It positions the selection borders and refreshes everything
    /// when the chosen car changes. It opens alerts for upgrades, in-app results and car purchases,
    /// commits or cancels through buyVehicleFlag, and finally applies paint and tyre choices. The
    /// alertGroup active checks stop an open alert from being reopened every frame.
    /// </summary>
    public virtual void Update()
    {
        Rect colourInset = colourBorder.pixelInset;
        colourInset.x = colourBorderPosition.x;
        colourInset.y = colourBorderPosition.y;
        colourBorder.pixelInset = colourInset;
        Rect tyreInset = tyreBorder.pixelInset;
        tyreInset.x = colourBorderPosition.x;
        tyreInset.y = colourBorderPosition.y;
        tyreBorder.pixelInset = tyreInset;
        if (currentSelectedItem == 2)
        {
            colourBorder.GetComponent<GUITexture>().enabled = true;
            tyreBorder.GetComponent<GUITexture>().enabled = false;
        }
        else if (currentSelectedItem == 3)
        {
            colourBorder.GetComponent<GUITexture>().enabled = false;
            tyreBorder.GetComponent<GUITexture>().enabled = true;
        }
        else
        {
            colourBorder.GetComponent<GUITexture>().enabled = false;
            tyreBorder.GetComponent<GUITexture>().enabled = false;
        }
        // Only this branch updates the lock panel, price label and stats, so they stay as Start
        // left them until the chosen car differs from the one shown.
        if (currentlyDisplayedCar != targetDisplayedCar)
        {
            currentlyDisplayedCar = targetDisplayedCar;
            for (int i = 0; i < vehiclesArray.Length; i++)
            {
                vehiclesArray[i].gameObject.active = false;
                vehiclesReflectonArray[i].gameObject.active = false;
            }
            vehiclesArray[currentlyDisplayedCar - 1].gameObject.active = true;
            vehiclesReflectonArray[currentlyDisplayedCar - 1].gameObject.active = true;
            currentUpperTransform = vehiclesArray[currentlyDisplayedCar - 1];
            // Saves the choice at once, whether or not the car is owned.
            PlayerPrefs.SetInt("SelectedCar", targetDisplayedCar);
            speedSelected = PlayerPrefs.GetInt("SpeedPercent" + targetDisplayedCar, (int)speedPercent[targetDisplayedCar]);
            handlingSelected = PlayerPrefs.GetInt("HandlingPercent" + targetDisplayedCar, (int)handlingPercent[targetDisplayedCar]);
            breakSelected = PlayerPrefs.GetInt("BrakePercent" + targetDisplayedCar, (int)breakPercent[targetDisplayedCar]);
            upgradePrice[1] = (int)(((speedSelected - speedPercent[targetDisplayedCar]) / 5 + 1) * 500);
            upgradePrice[2] = (int)(((handlingSelected - handlingPercent[targetDisplayedCar]) / 5 + 1) * 500);
            upgradePrice[3] = (int)(((breakSelected - breakPercent[targetDisplayedCar]) / 5 + 1) * 500);
            if (speedSelected >= speedMaximum[targetDisplayedCar])
                upgradePrice[1] = -1;
            if (handlingSelected >= handlingMaximum[targetDisplayedCar])
                upgradePrice[2] = -1;
            if (breakSelected >= breakMaximum[targetDisplayedCar])
                upgradePrice[3] = -1;
            Rect speedInset = speedBar.pixelInset;
            speedInset.width = speedWidth * speedSelected / 100;
            speedBar.pixelInset = speedInset;
            Rect handlingInset = handlingBar.pixelInset;
            handlingInset.width = handlingWidth * handlingSelected / 100;
            handlingBar.pixelInset = handlingInset;
            Rect breakInset = breakBar.pixelInset;
            breakInset.width = breakWidth * breakSelected / 100;
            breakBar.pixelInset = breakInset;
            speedLabel.setString(string.Format("{0:F0}", speedSelected));
            handlingLabel.setString(string.Format("{0:F0}", handlingSelected));
            breakLabel.setString(string.Format("{0:F0}", breakSelected));
            Rect speedLineInset = speedMaxLine.pixelInset;
            speedLineInset.x = speedBar.pixelInset.x + speedWidth * speedMaximum[targetDisplayedCar] / 100;
            speedMaxLine.pixelInset = speedLineInset;
            Rect handlingLineInset = handlingMaxLine.pixelInset;
            handlingLineInset.x = handlingBar.pixelInset.x + handlingWidth * handlingMaximum[targetDisplayedCar] / 100;
            handlingMaxLine.pixelInset = handlingLineInset;
            Rect breakLineInset = breakMaxLine.pixelInset;
            breakLineInset.x = breakBar.pixelInset.x + breakWidth * breakMaximum[targetDisplayedCar] / 100;
            breakMaxLine.pixelInset = breakLineInset;
            selectedColour = PlayerPrefs.GetInt((string.Format("SelectedColour{0:F0}", targetDisplayedCar)), 1);
            selectedTyre = PlayerPrefs.GetInt((string.Format("SelectedTyre{0:F0}", targetDisplayedCar)), 1);
            // Resets the snapshot, so the new car's saved paint and tyre do not count as a fresh
            // choice and trigger alerts.
            currentColour = selectedColour;
            currentTyre = selectedTyre;
            // A locked car hides the features by moving the group to y -1000 and shows the lock
            // panel with its price; an owned car puts the group back at y 0.
            if (PlayerPrefs.GetInt((string.Format("VehicleStatus{0:F0}", targetDisplayedCar))) == 0)
            {
                showingFeatures = false;
                Vector3 featuresPosition = featuresGroup.position;
                featuresPosition.y = -1000;
                featuresGroup.position = featuresPosition;
                featuresVisible = false;
                lockGroup.gameObject.active = true;
                vehiclePriceLabel.setActive(true);
                // Coin prices show with the cash icon. A small price is shown as a fraction, so 99
                // displays as "$ 0.99".
                if (vehiclePrice[currentlyDisplayedCar] > 100)
                {
                    cashGuiOnLock.gameObject.SetActive(true);
                    vehiclePriceLabel.setString(vehiclePrice[currentlyDisplayedCar].ToString());
                }
                else
                {
                    cashGuiOnLock.gameObject.SetActive(false);
                    vehiclePriceLabel.setString("$ 0." + vehiclePrice[currentlyDisplayedCar]);
                }
            }
            else
            {
                Vector3 featuresPosition = featuresGroup.position;
                featuresPosition.y = 0;
                featuresGroup.position = featuresPosition;
                featuresVisible = true;
                lockGroup.gameObject.active = false;
                vehiclePriceLabel.setActive(false);
                showingFeatures = true;
            }
        }
        // Affordability uses the cached availableCash: alert 4 offers the upgrade and alert 5
        // reports too few coins. selectedUpgrade must be 1 to 3 here, since it indexes
        // upgradePrice.
        if (selectedUpgrade != 0 && !(alertGroup.gameObject.active))
        {
            if (availableCash >= upgradePrice[selectedUpgrade])
                showAlert(4);
            else
                showAlert(5);
        }
        // The purchase backdrop is hidden whenever no JCBridge purchase is pending.
        if (JCBridge.purchaseFlag == 0)
            purchaseBg.gameObject.SetActive(false);
        // A non-zero response is consumed once. Values 5 and 6 unlock the displayed car and
        // refresh coins, and every value, handled or not, resets both JCBridge fields to 0.
        if (JCBridge.inAppResponse != 0)
        {
            if (JCBridge.inAppResponse == 5)
            {
                lockGroup.gameObject.active = false;
                Vector3 featuresPosition = featuresGroup.position;
                featuresPosition.y = 0;
                featuresGroup.position = featuresPosition;
                featuresVisible = true;
                vehiclePriceLabel.setActive(false);
                PlayerPrefs.SetInt((string.Format("VehicleStatus{0:F0}", currentlyDisplayedCar)), 1);
                updateCash();
            }
            if (JCBridge.inAppResponse == 6)
            {
                lockGroup.gameObject.active = false;
                Vector3 featuresPosition = featuresGroup.position;
                featuresPosition.y = 0;
                featuresGroup.position = featuresPosition;
                featuresVisible = true;
                vehiclePriceLabel.setActive(false);
                PlayerPrefs.SetInt((string.Format("VehicleStatus{0:F0}", currentlyDisplayedCar)), 1);
                updateCash();
            }
            JCBridge.inAppResponse = 0;
            JCBridge.purchaseFlag = 0;
        }
        if (buyVehicleFlag == 1)
        {
            print("availableCash: " + availableCash);
            print("vehiclePrice: " + vehiclePrice[currentlyDisplayedCar]);
            // Coin-priced cars open the confirm alert or the too-few-coins alert. Cheaper cars
            // start a JCBridge request instead, with car 7 sending 5 and car 8 sending 6, and show
            // the backdrop until purchaseFlag returns to 0.
            if (vehiclePrice[currentlyDisplayedCar] > 100)
            {
                if (availableCash >= vehiclePrice[currentlyDisplayedCar])
                    showAlert(1);
                else
                    showAlert(5);
            }
            else
            {
                JCBridge.purchaseFlag = 1;
                JCBridge.inAppRequest = currentlyDisplayedCar - 2;
                purchaseBg.gameObject.SetActive(true);
                print("Invoke InApp..");
            }
            // Setting 2 stops this branch from firing again while the alert or request is open.
            buyVehicleFlag = 2;
        }
        else if (buyVehicleFlag == 3)
        {
            if (currentPurchase == 1)
            {
                lockGroup.gameObject.active = false;
                Vector3 featuresPosition = featuresGroup.position;
                featuresPosition.y = 0;
                featuresGroup.position = featuresPosition;
                featuresVisible = true;
                vehiclePriceLabel.setActive(false);
                PlayerPrefs.SetInt((string.Format("VehicleStatus{0:F0}", currentlyDisplayedCar)), 1);
                // The deduction reads the saved total rather than availableCash; updateCash then
                // refreshes the cache and label and plays the cash sound.
                PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - vehiclePrice[currentlyDisplayedCar]);
                updateCash();
                hideAlert(2);
            }
            if (currentPurchase == 2)
            {
                PlayerPrefs.SetInt((string.Format("PaintStatus{0:F0}_{1:F0}", targetDisplayedCar, selectedColour)), 1);
                PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - paintPrice[selectedColour]);
                updateCash();
                hideAlert(2);
            }
            if (currentPurchase == 3)
            {
                PlayerPrefs.SetInt((string.Format("TyreStatus{0:F0}_{1:F0}", targetDisplayedCar, selectedTyre)), 1);
                PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - tyrePrice[selectedTyre]);
                updateCash();
                hideAlert(2);
            }
            if (currentPurchase == 4)
            {
                // Stats are re-read from storage so that the +5 builds on the saved value.
                speedSelected = PlayerPrefs.GetInt("SpeedPercent" + targetDisplayedCar, (int)speedPercent[targetDisplayedCar]);
                handlingSelected = PlayerPrefs.GetInt("HandlingPercent" + targetDisplayedCar, (int)handlingPercent[targetDisplayedCar]);
                breakSelected = PlayerPrefs.GetInt("BrakePercent" + targetDisplayedCar, (int)breakPercent[targetDisplayedCar]);
                switch (selectedUpgrade)
                {
                    case 1:
                        PlayerPrefs.SetInt("SpeedPercent" + targetDisplayedCar, (int)(speedSelected + 5));
                        break;
                    case 2:
                        PlayerPrefs.SetInt("HandlingPercent" + targetDisplayedCar, (int)(handlingSelected + 5));
                        break;
                    case 3:
                        PlayerPrefs.SetInt("BrakePercent" + targetDisplayedCar, (int)(breakSelected + 5));
                        break;
                }
                // Charges the price computed before the increase, then recomputes all three prices
                // and redraws the bars and labels. For example, car 1 speed at 40 costs 500,
                // becomes 45, and the next speed level costs 1000.
                PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - upgradePrice[selectedUpgrade]);
                speedSelected = PlayerPrefs.GetInt("SpeedPercent" + targetDisplayedCar, (int)speedPercent[targetDisplayedCar]);
                handlingSelected = PlayerPrefs.GetInt("HandlingPercent" + targetDisplayedCar, (int)handlingPercent[targetDisplayedCar]);
                breakSelected = PlayerPrefs.GetInt("BrakePercent" + targetDisplayedCar, (int)breakPercent[targetDisplayedCar]);
                upgradePrice[1] = (int)(((speedSelected - speedPercent[targetDisplayedCar]) / 5 + 1) * 500);
                upgradePrice[2] = (int)(((handlingSelected - handlingPercent[targetDisplayedCar]) / 5 + 1) * 500);
                upgradePrice[3] = (int)(((breakSelected - breakPercent[targetDisplayedCar]) / 5 + 1) * 500);
                if (speedSelected >= speedMaximum[targetDisplayedCar])
                    upgradePrice[1] = -1;
                if (handlingSelected >= handlingMaximum[targetDisplayedCar])
                    upgradePrice[2] = -1;
                if (breakSelected >= breakMaximum[targetDisplayedCar])
                    upgradePrice[3] = -1;
                Rect speedInset = speedBar.pixelInset;
                speedInset.width = speedWidth * speedSelected / 100;
                speedBar.pixelInset = speedInset;
                Rect handlingInset = handlingBar.pixelInset;
                handlingInset.width = handlingWidth * handlingSelected / 100;
                handlingBar.pixelInset = handlingInset;
                Rect breakInset = breakBar.pixelInset;
                breakInset.width = breakWidth * breakSelected / 100;
                breakBar.pixelInset = breakInset;
                speedLabel.setString(string.Format("{0:F0}", speedSelected));
                handlingLabel.setString(string.Format("{0:F0}", handlingSelected));
                breakLabel.setString(string.Format("{0:F0}", breakSelected));
                updateCash();
                selectedUpgrade = 0;
                hideAlert(2);
            }
            buyVehicleFlag = 0;
        }
        else if (buyVehicleFlag == 4)
        {
            // Cancel: hideAlert(1) restores the snapshot selections and clears any upgrade choice.
            hideAlert(1);
            buyVehicleFlag = 0;
        }
        // The displayed car shows the chosen paint and tyre; a choice that differs from the snapshot
        // is saved when owned, or opens its buy alert when locked (alert 5 when the price is more
        // than availableCash, as for cars and upgrades). Coming after the confirm step, this saves
        // a bought choice in the same frame, and shows the snapshot again after Cancel.
        currentUpperTransform.GetComponent<VehicleTextureLinks>().targetTexture = selectedColour;
        currentUpperTransform.GetComponent<VehicleTextureLinks>().targetTyre = selectedTyre;
        if (selectedColour != currentColour && !(alertGroup.gameObject.active))
        {
            if (PlayerPrefs.GetInt((string.Format("PaintStatus{0:F0}_{1:F0}", targetDisplayedCar, selectedColour))) == 1)
            {
                PlayerPrefs.SetInt((string.Format("SelectedColour{0:F0}", targetDisplayedCar)), selectedColour);
                currentColour = selectedColour;
            }
            else if (availableCash >= paintPrice[selectedColour])
                showAlert(2);
            else
                showAlert(5);
        }
        if (selectedTyre != currentTyre && !(alertGroup.gameObject.active))
        {
            if (PlayerPrefs.GetInt((string.Format("TyreStatus{0:F0}_{1:F0}", targetDisplayedCar, selectedTyre))) == 1)
            {
                PlayerPrefs.SetInt((string.Format("SelectedTyre{0:F0}", targetDisplayedCar)), selectedTyre);
                currentTyre = selectedTyre;
            }
            else if (availableCash >= tyrePrice[selectedTyre])
                showAlert(3);
            else
                showAlert(5);
        }
    }

    /// <summary>
    /// Loads a scene for navigateBackUp 1 (Menu), 2 (ThemeSelection) or 3 (LevelSelection) and
    /// resets it to 0; other values do nothing. The reset matters because static fields keep their
    /// values across scene loads.
    /// </summary>
    public virtual void navigatenow()
    {
        if (navigateBackUp == 1)
        {
            Application.LoadLevel("Menu");
            navigateBackUp = 0;
        }
        if (navigateBackUp == 2)
        {
            Application.LoadLevel("ThemeSelection");
            navigateBackUp = 0;
        }
        if (navigateBackUp == 3)
        {
            Application.LoadLevel("LevelSelection");
            navigateBackUp = 0;
        }
    }

    /// <summary>
    /// Moves a pending navigate request into navigateBackUp and clears navigate, so navigatenow
    /// acts on each request at most once.
    /// </summary>
    public virtual void checkNavigationButtons()
    {
        if (navigate != 0)
        {
            navigateBackUp = navigate;
            navigate = 0;
        }
    }

    /// <summary>
    /// Plays the cash sound and re-syncs availableCash and the coin label from "TotalCoins"; call
    /// it after every write to that key.
    /// </summary>
    public virtual void updateCash()
    {
        GetComponent<AudioSource>().PlayOneShot(cashSound);
        availableCash = PlayerPrefs.GetInt("TotalCoins", 0);
        totalCoinsLabel.text = availableCash.ToString();
    }

    /// <summary>
    /// Records number as currentPurchase, fills the alert label with the matching price and tells
    /// StaticAlertGUI which alert is open: 1 car, 2 paint, 3 tyre, 4 to 6 the three upgrades, 8 too
    /// few coins. Alerts 1 to 4 enable Buy and hide Get Coins.
    /// </summary>
    public virtual void showAlert(int number)
    {
        currentPurchase = number;
        if (number == 1)
        {
            alertLabel.setString(string.Format("{0:F0}", vehiclePrice[currentlyDisplayedCar]));
            alertLabel.setActive(true);
            alertGroup.gameObject.active = true;
            buyButton.enabled = true;
            getcoinsButton.enabled = false;
            StaticAlertGUI.currentAlert = 1;
        }
        if (number == 2)
        {
            alertLabel.setString(string.Format("{0:F0}", paintPrice[selectedColour]));
            alertLabel.setActive(true);
            alertGroup.gameObject.active = true;
            buyButton.enabled = true;
            getcoinsButton.enabled = false;
            StaticAlertGUI.currentAlert = 2;
        }
        if (number == 3)
        {
            alertLabel.setString(string.Format("{0:F0}", tyrePrice[selectedTyre]));
            alertLabel.setActive(true);
            alertGroup.gameObject.active = true;
            buyButton.enabled = true;
            getcoinsButton.enabled = false;
            StaticAlertGUI.currentAlert = 3;
        }
        if (number == 4)
        {
            alertGroup.gameObject.active = true;
            buyButton.enabled = true;
            getcoinsButton.enabled = false;
            switch (selectedUpgrade)
            {
                case 1:
                    alertLabel.setString(string.Format("{0:F0}", upgradePrice[selectedUpgrade]));
                    StaticAlertGUI.currentAlert = 4;
                    break;
                case 2:
                    alertLabel.setString(string.Format("{0:F0}", upgradePrice[selectedUpgrade]));
                    StaticAlertGUI.currentAlert = 5;
                    break;
                case 3:
                    alertLabel.setString(string.Format("{0:F0}", upgradePrice[selectedUpgrade]));
                    StaticAlertGUI.currentAlert = 6;
                    break;
            }
            alertLabel.setActive(true);
        }
        if (number == 5)
        {
            alertLabel.setString(string.Format(string.Empty, vehiclePrice[currentlyDisplayedCar]));
            alertGroup.gameObject.active = true;
            // With "InAppsStatus" at -1, neither Buy nor Get Coins is offered and Cancel is
            // centred; on a 1024 px screen, a 200 px button goes to x 412. Otherwise Get Coins
            // replaces Buy.
            if (PlayerPrefs.GetInt("InAppsStatus") == -1)
            {
                buyButton.enabled = false;
                getcoinsButton.enabled = false;
                Rect cancelInset = cancelButton.pixelInset;
                cancelInset.x = Screen.width / 2f - cancelButton.pixelInset.width / 2f;
                cancelButton.pixelInset = cancelInset;
            }
            else
            {
                buyButton.enabled = false;
                getcoinsButton.enabled = true;
            }
            StaticAlertGUI.currentAlert = 8;
            alertLabel.setActive(true);
        }
    }

    /// <summary>
    /// Number 1 cancels: it hides the alert, restores paint and tyre to the saved snapshot and
    /// clears selectedUpgrade. Number 2 only hides the alert; it is used after a purchase so the
    /// current selections remain.
    /// </summary>
    public virtual void hideAlert(int number)
    {
        if (number == 1)
        {
            alertGroup.gameObject.active = false;
            alertLabel.setActive(false);
            selectedColour = currentColour;
            selectedTyre = currentTyre;
            selectedUpgrade = 0;
        }
        if (number == 2)
        {
            alertGroup.gameObject.active = false;
            alertLabel.setActive(false);
        }
    }

    /// <summary>
    /// Coroutine that eases a GUITexture's inset position toward endpos. seconds is halved and then
    /// grows by orgSeconds/29.5 each frame, so the progress steps shrink over time; seconds 1
    /// becomes 0.5 and grows by about 0.017 per frame. Each frame lerps from the current position,
    /// which compounds the easing. Mathf.SmoothStep clamps t, so the frame where t passes 1 lands
    /// exactly on endpos and ends the loop.
    /// </summary>
    public virtual System.Collections.IEnumerator SmoothMoveImage(GUITexture image, Vector2 endpos, float seconds)
    {
        float t = 0;
        seconds /= 2;
        float orgSeconds = seconds;
        Vector2 newpos;
        while (t <= 1f)
        {
            t += Time.deltaTime / seconds;
            seconds += orgSeconds / 29.5f;
            newpos = Vector2.Lerp(new Vector2(image.GetComponent<GUITexture>().pixelInset.x, image.GetComponent<GUITexture>().pixelInset.y),
                endpos, Mathf.SmoothStep(0f, 1f, t));
            Rect inset = image.GetComponent<GUITexture>().pixelInset;
            inset.x = newpos.x;
            inset.y = newpos.y;
            image.GetComponent<GUITexture>().pixelInset = inset;
            yield return null;
        }
    }

    /// <summary>
    /// Records the press point so the first drag step is measured from it, not from an earlier
    /// drag.
    /// </summary>
    public virtual void OnMouseDown()
    {
        Vector3 point = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        prevPoint = point;
    }

    public virtual void OnMouseDrag()
    {
        Vector3 point = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        // Horizontal drag turns the object about its y axis by a fifth of a degree per pixel,
        // capped at 5 degrees per event: a 40 px move left gives 8, clamped to 5. Dragging right
        // gives a negative step.
        speed = (prevPoint.x - point.x) / 5;
        if (speed > 5f)
            speed = 5;
        if (speed < -5f)
            speed = -5;
        transform.Rotate(0f, speed, 0f);
        // Vertical drag shifts the static SmoothFollowCopy.zCor by a twentieth of the movement;
        // moving up 40 px adds 2.
        SmoothFollowCopy.zCor -= (prevPoint.y - point.y) / 20;
        prevPoint = point;
    }

    public virtual void Main()
    {
    }
}
