// The host's part of Unity for this example: builds the garage and gameplay scenes that the
// scripts' fields describe, as the scene files would. The art is blank placeholders named by role;
// the GUI is laid out at 480x320 and AdjustGUI fits it to the screen (1024x768 unless set).
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// Name of the scene last built; Show prints it, and it keeps its value when Load refuses a
	/// name.
	/// </summary>
	public static string current;
	/// <summary>
	/// One texture per name, kept across scenes: asking twice for paint3 returns the same object,
	/// so every car and button showing paint3 shares one Texture2D.
	/// </summary>
	private static Dictionary<string, Texture2D> art = new Dictionary<string, Texture2D>();
	/// <summary>
	/// Every GUITexture that Gui makes, in order; Garage clears it first and copies it into
	/// AdjustGUI at its end, so a GUITexture made after that copy is not in TextureArray.
	/// </summary>
	private static List<GUITexture> guis = new List<GUITexture>();
	/// <summary>
	/// Set in Garage before the selection buttons are made, because Selection copies it into each
	/// button; a Selection call made earlier would get null or the label of an earlier garage.
	/// </summary>
	private static Transform labelPrefab;

	/// <summary>Builds the named scene in place of the one running; false for a scene outside this code.</summary>
	public static bool Load(string name)
	{
		// Any other name returns false before Clear, so the running scene stays as it was.
		if (name != "Garage" && name != "GamePlay")
			return false;
		// GameObject constructors add themselves to PlayerLoop.objects, so the old scene must go
		// first; Clear also resets the loop so the next Frame awakens every root of the new scene.
		PlayerLoop.Clear();
		current = name;
		if (name == "Garage")
			Garage();
		else
			GamePlay();
		return true;
	}

	private static Texture2D Art(string name)
	{
		// Placeholder art: a 1x1 texture named by its role, made on first use.
		if (!art.ContainsKey(name))
			art[name] = new Texture2D(1, 1) { name = name };
		return art[name];
	}

	private static Texture2D[] Arts(string role)
	{
		Texture2D[] textures = new Texture2D[8];
		for (int i = 0; i < 8; i++)
			textures[i] = Art(role + (i + 1));
		return textures;
	}

	private static GameObject Node(string name, Transform parent)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		return go;
	}

	private static GUITexture Gui(string name, Transform parent, string texture, float x, float y, float width, float height)
	{
		GUITexture gui = Node(name, parent).AddComponent<GUITexture>();
		gui.texture = Art(texture);
		// The inset is in the 480x320 layout; with the transform at the origin, GetScreenRect
		// returns exactly this rect.
		gui.pixelInset = new Rect(x, y, width, height);
		guis.Add(gui);
		return gui;
	}

	private static AudioClip Clip(string name, float length)
	{
		return new AudioClip { name = name, length = length };
	}

	// A body with a Renderer and a Wheels child holding four wheel Renderers.
	private static Transform Wheeled(GameObject body, string wheelsName, Transform wheelsParent)
	{
		body.AddComponent<Renderer>();
		// The wheels may hang from another parent than the body: GamePlay puts them under the car,
		// not under its Body.
		GameObject wheels = Node(wheelsName, wheelsParent);
		for (int w = 1; w <= 4; w++)
			Node("Wheel" + w, wheels.transform).AddComponent<Renderer>();
		return wheels.transform;
	}

	/// <summary>
	/// T is added after the GUITexture on the same object, so T finds the button's GUITexture with
	/// GetComponent as soon as it is awoken.
	/// </summary>
	private static T Button<T>(string name, Transform parent, string texture, float x, float y, float width, float height) where T : Component
	{
		return Gui(name, parent, texture, x, y, width, height).gameObject.AddComponent<T>();
	}

	private static void Garage()
	{
		guis.Clear();
		GameObject turntable = new GameObject("Turntable");
		turntable.AddComponent<AudioSource>();
		VehicleDisplayRotation display = turntable.AddComponent<VehicleDisplayRotation>();
		display.currentlyDisplayedCar = 1;
		display.closeSound = Clip("close", 0.3f);
		display.cashSound = Clip("cash", 0.5f);
		display.vehiclesArray = new Transform[8];
		display.vehiclesReflectonArray = new Transform[8];
		// Eight cars, each with a reflection sibling under the turntable; car i goes to slot i - 1
		// of both arrays and gets the shared paint1 to paint8 and tyre1 to tyre8 sets.
		for (int i = 1; i <= 8; i++)
		{
			GameObject car = Node("Car" + i, turntable.transform);
			GameObject reflection = Node("Reflection" + i, turntable.transform);
			VehicleTextureLinks links = car.AddComponent<VehicleTextureLinks>();
			links.wheels = Wheeled(car, "Wheels", car.transform);
			links.reflection = reflection.transform;
			links.reflectionWheels = Wheeled(reflection, "ReflectionWheels", reflection.transform);
			links.textures = Arts("paint");
			links.tyres = Arts("tyre");
			display.vehiclesArray[i - 1] = car.transform;
			display.vehiclesReflectonArray[i - 1] = reflection.transform;
		}
		GameObject label = new GameObject("Label");
		label.AddComponent<GUIText>();
		// MakePrefab takes Label out of the scene before the first frame, so it is never awoken or
		// shown; only its clones, named Label(Clone), run and appear.
		PlayerLoop.MakePrefab(label);
		display.labelPrefab = labelPrefab = label.transform;
		display.font = new Font { name = "font" };
		display.speedBar = Gui("SpeedBar", null, "bar", 20, 110, 100, 8);
		display.handlingBar = Gui("HandlingBar", null, "bar", 20, 95, 100, 8);
		display.breakBar = Gui("BrakeBar", null, "bar", 20, 80, 100, 8);
		display.speedMaxLine = Gui("SpeedMaxLine", null, "maxline", 20, 110, 2, 8);
		display.handlingMaxLine = Gui("HandlingMaxLine", null, "maxline", 20, 95, 2, 8);
		display.breakMaxLine = Gui("BrakeMaxLine", null, "maxline", 20, 80, 2, 8);
		display.colourBorder = Gui("ColourBorder", null, "border", 0, 0, 36, 36);
		display.tyreBorder = Gui("TyreBorder", null, "border", 0, 0, 36, 36);

		// Coins is the only UI Text, placed by anchoredPosition and sizeDelta on a RectTransform,
		// and the scaler gets the same 480x320 reference as the GUITexture layout.
		GameObject canvas = new GameObject("Canvas", typeof(RectTransform));
		GameObject coins = new GameObject("Coins", typeof(RectTransform));
		coins.transform.parent = canvas.transform;
		((RectTransform)coins.transform).anchoredPosition = new Vector2(200, 140);
		((RectTransform)coins.transform).sizeDelta = new Vector2(80, 24);
		display.totalCoinsLabel = coins.AddComponent<Text>();
		AkCanvasScaler scaler = canvas.AddComponent<AkCanvasScaler>();
		scaler.UI_SCALE_MODE = UiScaleMode.MatchWidth;
		scaler.referenceResolution = new Vector2(480, 320);

		Transform features = Node("FeaturesGroup", null).transform;
		display.featuresGroup = features;
		string[] tabs = { "PaintTab", "TyreTab", "UpgradeTab" };
		// Tabs get btnType 1 with numbers 2 to 4 and x = 150 + t * 65, so 150, 215 and 280.
		for (int t = 0; t < 3; t++)
			Selection(tabs[t], features, "tab", 150 + t * 65, 62, 60, 20, 1, t + 2);
		// Paint and tyre buttons take types 2 and 3 and the same rects, x = 110 + i * 40 from 150
		// to 430 at y 20; upgrades take type 4 at x 150, 230 and 310.
		for (int i = 1; i <= 8; i++)
		{
			Selection("Paint" + i, features, "paint" + i, 110 + i * 40, 20, 36, 36, 2, i);
			Selection("Tyre" + i, features, "tyre" + i, 110 + i * 40, 20, 36, 36, 3, i);
		}
		for (int i = 1; i <= 3; i++)
			Selection("Upgrade" + i, features, "upgrade", 70 + i * 80, 20, 70, 36, 4, i).gameObject.AddComponent<ZoomingGUINew>();

		Transform lockGroup = Node("LockGroup", null).transform;
		display.lockGroup = lockGroup;
		Button<btn_VehicleBuyAlert>("BuyCar", lockGroup, "buycar", 200, 20, 80, 36);
		display.cashGuiOnLock = Gui("CashIcon", lockGroup, "cash", 290, 25, 20, 20);

		// The full-screen loading image starts inactive, so Host treats it as hidden; the Play,
		// Back, Shop and GetCoins buttons receive its transform.
		GameObject loading = Gui("Loading", null, "loading", 0, 0, 480, 320).gameObject;
		loading.SetActive(false);
		Transform alertGroup = Node("AlertGroup", null).transform;
		display.alertGroup = alertGroup;
		StaticAlertGUI alert = Button<StaticAlertGUI>("Alert", alertGroup, "alert1", 140, 90, 200, 130);
		Texture2D[] alerts = Arts("alert");
		alert.normalTexture1 = alerts[0];
		alert.normalTexture2 = alerts[1];
		alert.normalTexture3 = alerts[2];
		alert.normalTexture4 = alerts[3];
		alert.normalTexture5 = alerts[4];
		alert.normalTexture6 = alerts[5];
		alert.normalTexture7 = alerts[6];
		alert.normalTexture8 = alerts[7];
		display.buyButton = Button<btn_VehicleBuyConfirm>("Buy", alertGroup, "buy", 160, 100, 70, 30).GetComponent<GUITexture>();
		display.cancelButton = Button<btn_VehicleBuyCancel>("Cancel", alertGroup, "cancel", 250, 100, 70, 30).GetComponent<GUITexture>();
		btn_VehicleDisplayShop getCoins = Button<btn_VehicleDisplayShop>("GetCoins", alertGroup, "getcoins", 160, 100, 70, 30);
		getCoins.loading = loading.transform;
		display.getcoinsButton = getCoins.GetComponent<GUITexture>();
		display.purchaseBg = Gui("PurchaseBg", null, "purchasebg", 0, 0, 480, 320).transform;

		Button<btn_VehicleNext>("Next", null, "next", 430, 150, 40, 40).gameObject.AddComponent<ZoomingGUIButtons>().glowTexture = Art("glow");
		Button<btn_VehiclePrev>("Prev", null, "prev", 10, 150, 40, 40).gameObject.AddComponent<ZoomingGUIButtons>().glowTexture = Art("glow");
		Button<btn_VehiclePlay>("Play", null, "play", 400, 265, 70, 40).loading = loading.transform;
		Button<btn_VS_Back>("Back", null, "back", 10, 270, 60, 40).loading = loading.transform;
		Button<btn_VehicleDisplayShop>("Shop", null, "shop", 80, 270, 60, 40).loading = loading.transform;
		btn_Options options = Button<btn_Options>("Options", null, "tilt", 300, 270, 80, 40);
		options.normalTexture = Art("tilt");
		options.lockNormalTexture = Art("touch");
		options.button = options.GetComponent<GUITexture>();
		options.label = Node("OptionsLabel", options.transform).AddComponent<GUIText>();
		options.label.pixelOffset = new Vector2(340, 290);
		options.label.fontSize = 10;

		// The music source loops and plays on awake, so the AudioSource stub's Awake plays it at
		// the first frame and music appears among the sounds; SoundBase holds the click clip
		// beside it.
		GameObject sound = new GameObject("Sound");
		AudioSource music = sound.AddComponent<AudioSource>();
		music.clip = Clip("music", 60);
		music.loop = true;
		music.playOnAwake = true;
		sound.AddComponent<SoundBase>().click = Clip("click", 0.2f);
		Button<AdsRemover>("RemoveAds", null, "removeads", 150, 270, 60, 40);

		GameObject camera = new GameObject("MainCamera");
		camera.transform.position = new Vector3(0, 6, -10);
		camera.AddComponent<Camera>();
		camera.AddComponent<SmoothFollowCopy>().target = turntable.transform;
		new GameObject("Base").AddComponent<VehicleBase>();
		AkMaskEffect shine = new GameObject("Shine").AddComponent<AkMaskEffect>();
		shine.shineDelay = 2;
		shine.shineDuration = 1;
		shine.shineAreaWidth = 300;
		new GameObject("Store").AddComponent<Store>();

		// AdjustGUI comes last so guis already holds every GUITexture built above; ToArray copies
		// the list, so later additions would not reach it.
		AdjustGUI adjust = new GameObject("Adjust").AddComponent<AdjustGUI>();
		adjust.TextureArray = guis.ToArray();
		adjust.TextArray1 = new GUIText[] { options.label };
		adjust.TextArray2 = new GUIText[0];
		adjust.BigFont1 = new Font { name = "bigfont1" };
		adjust.BigFont2 = new Font { name = "bigfont2" };
	}

	private static btn_VehicleSelection Selection(string name, Transform parent, string texture, float x, float y, float width, float height, int type, int number)
	{
		btn_VehicleSelection button = Button<btn_VehicleSelection>(name, parent, texture, x, y, width, height);
		button.btnType = type;
		button.btnNumber = number;
		button.glowTexture = Art("glow");
		button.labelPrefab = labelPrefab;
		return button;
	}

	private static void GamePlay()
	{
		// Eight cars, each a Links with Body, Shadow and Wheels children; the Renderer is on Body
		// while the wheels hang from the car. Each is deactivated before the first frame, so none
		// is awoken until activated.
		GameObject cars = new GameObject("Cars");
		WeaponManager manager = cars.AddComponent<WeaponManager>();
		manager.weapons = new Transform[8];
		for (int i = 1; i <= 8; i++)
		{
			GameObject car = Node("Car" + i, cars.transform);
			Links links = car.AddComponent<Links>();
			links.actualBody = Node("Body", car.transform).transform;
			links.shadow = Node("Shadow", car.transform).transform;
			links.wheels = Wheeled(links.actualBody.gameObject, "Wheels", car.transform);
			links.textures = Arts("paint");
			links.tyres = Arts("tyre");
			links.vehiclenumber = i;
			car.SetActive(false);
			manager.weapons[i - 1] = car.transform;
		}
		GameObject effect = new GameObject("Effect");
		effect.AddComponent<Renderer>().material.mainTexture = Art("effect");
		// The effect becomes a prefab: its clones, named Effect(Clone), are what Host lists as
		// objects, and each clone gets its own copy of this material.
		PlayerLoop.MakePrefab(effect);
		manager.effect = effect.transform;
		GameObject camera = new GameObject("MainCamera");
		camera.transform.position = new Vector3(0, 8, -12);
		camera.AddComponent<Camera>();
	}
}
