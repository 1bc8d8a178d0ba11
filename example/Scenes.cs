/*
 * Builds each scene the game loads: the objects, with the names, tags, parents and component
 * fields that the scripts look up or are wired to. Register gives Engine one builder per scene
 * name. Engine.LoadScene then clears the old scene's unkept root objects, runs the builder with
 * Awake held back, and afterwards awakens each root, so a builder may wire fields in any order.
 * Small helpers make placed, tagged objects, canvases, labels, pictures and name-only textures.
 * Objects that Instantiate later copies are built here and then taken out of the scene with
 * Engine.Prefab.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

/// <summary>
/// The engine's part of each scene: the objects, names, tags and components that the scripts find
/// or bind, with their fields set as the scene would. Art is blank: textures and materials are
/// names only.
/// </summary>
public static class Scenes
{
	// The road height, where Level places the taxi on every map.
	public const float RoadY = -25.21f;

	/// <summary>
	/// Each key must match the name given to Application.LoadLevel or LoadLevelAsync.
	/// Engine.LoadScene reports any other name as not loadable and stays in the current scene.
	/// </summary>
	public static void Register()
	{
		Engine.Scenes["Splash"] = SplashScene;
		Engine.Scenes["ChooseTaxi"] = ChooseTaxiScene;
		Engine.Scenes["ChooseLevel"] = ChooseLevelScene;
		Engine.Scenes["Loading"] = LoadingScene;
		Engine.Scenes["PlayArea"] = PlayAreaScene;
	}

	static GameObject Obj(string name, Transform parent, float x = 0, float y = 0, float z = 0, string tag = "Untagged")
	{
		GameObject go = new GameObject(name);
		go.tag = tag;
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static T Add<T>(string name, Transform parent, float x = 0, float y = 0, float z = 0) where T : Component, new()
	{
		return Obj(name, parent, x, y, z).AddComponent<T>();
	}

	/// <summary>
	/// Adds a collider with a box of the given size. With trigger true it is a trigger zone, as for
	/// the drop-off and look zones; with false it is a solid box.
	/// </summary>
	static void Box(GameObject go, float x, float y, float z, bool trigger = false)
	{
		Collider box = go.AddComponent<Collider>();
		box.size = new Vector3(x, y, z);
		box.isTrigger = trigger;
	}

	/// <summary>
	/// A root canvas sized 2064 by 900, whose centre is the (1032, 450) where Host's swipe starts.
	/// The optional message becomes a Text child named Message, which Host.Screen prints while the
	/// canvas is enabled.
	/// </summary>
	static Canvas Screen(string name, string message = null)
	{
		GameObject go = Obj(name, null);
		go.AddComponent<RectTransform>().sizeDelta = new Vector2(2064, 900);
		if (message != null)
			Text("Message", go.transform, message);
		return go.AddComponent<Canvas>();
	}

	static Text Text(string name, Transform parent, string text = "")
	{
		Text t = Add<Text>(name, parent);
		t.text = text;
		return t;
	}

	static RawImage Picture(string name, Transform parent, Texture texture)
	{
		RawImage image = Add<RawImage>(name, parent);
		image.texture = texture;
		return image;
	}

	/// <summary>
	/// Each Texture carries only its name, which Host.Screen prints for a RawImage showing it.
	/// Index 0 is the first name given.
	/// </summary>
	static Texture[] Textures(params string[] names)
	{
		Texture[] textures = new Texture[names.Length];
		for (int i = 0; i < names.Length; i++)
			textures[i] = new Texture(names[i]);
		return textures;
	}

	/// <summary>
	/// Each scene with a shop builds its own copy of this alert. Being an unkept root, it goes when
	/// the next scene loads.
	/// </summary>
	static Canvas Shop()
	{
		return Screen("ShopAlert", "Coin packs: 2500, 5500, 15500, 29900, 51500");
	}

	static void SplashScene()
	{
		// Both objects are roots so that they can be kept across scenes. When Splash is built
		// again, BGSound's Awake finds the kept instance and destroys this new forSound with all
		// its children.
		Obj("Add", null).AddComponent<GoogleMobileAdsDemoScript>();
		GameObject sound = Obj("forSound", null);
		BGSound bg = sound.AddComponent<BGSound>();
		bg.BG = Add<AudioSource>("MenuMusic", sound.transform);
		bg.PlayAreaBG = Add<AudioSource>("LevelMusic", sound.transform);
		bg.BTSound = Add<AudioSource>("Click", sound.transform);
		bg.Horn = Add<AudioSource>("Horn", sound.transform);
		sound.AddComponent<JalrolixInApp>();
		sound.AddComponent<AudioListener>();

		Splash splash = Obj("Splash", null).AddComponent<Splash>();
		Transform menu = Screen("Menu").transform;
		splash.MidT = Textures("unmarked", "marked");
		splash.MusicT = Textures("music on", "music off");
		splash.MusicImg = Picture("Music", menu, splash.MusicT[0]);
		splash.Tilt = Picture("Tilt", menu, splash.MidT[0]);
		splash.Button = Picture("Buttons", menu, splash.MidT[0]);
		splash.Steering = Picture("Wheel", menu, splash.MidT[0]);
		splash.Setting = Screen("Setting", "Controls: acceleration, button or wheel");
		splash.ShopAlert = Shop();
		splash.ExitAlert = Screen("ExitAlert", "Do you want to exit?");
		// Two Text objects are both named Coins, one on the menu and one on the shop alert, so
		// GameObject.Find by that name reaches only one of them.
		splash.CoinText = new Text[] { Text("Coins", menu), Text("Coins", splash.ShopAlert.transform) };
	}

	static void ChooseTaxiScene()
	{
		Screen("ChooseTaxi", "Choose your taxi");
	}

	static void ChooseLevelScene()
	{
		ChooseLevel choose = Obj("ChooseLevel", null).AddComponent<ChooseLevel>();
		Canvas maps = Screen("Maps");
		GameObject carousel = Obj("Carousel", maps.transform);
		choose.Level = carousel.AddComponent<Animation>();
		choose.ChangeLevelT = Textures("locked frame", "open frame");
		choose.LevelNo = new Button[3];
		choose.LevelNoText = new Text[3];
		choose.LevelPriceText = new Text[3];
		choose.Locks = new RawImage[3];
		for (int i = 0; i < 3; i++)
		{
			GameObject map = Obj("Map" + i, carousel.transform);
			// The Button sits on the map object itself, so a typed Map0, Map1 or Map2 invokes its
			// onClick through Host.Press. The frame starts without a texture and prints as -.
			choose.LevelNo[i] = map.AddComponent<Button>();
			RawImage frame = Picture("Frame" + i, map.transform, null);
			choose.LevelPriceText[i] = Text("Price" + i, frame.transform);
			choose.LevelNoText[i] = Text("Level" + i, map.transform);
			choose.Locks[i] = Picture("Lock" + i, map.transform, new Texture("lock"));
		}
		choose.ShopAlert = Shop();
		choose.CoinText = new Text[] { Text("Coins", maps.transform), Text("Coins", choose.ShopAlert.transform) };
		choose.BuyAlert = Screen("BuyAlert");
		choose.BuyAlertText = Text("BuyAlertText", choose.BuyAlert.transform);
		choose.Yes_No = new RawImage[] { Picture("Yes", choose.BuyAlert.transform, new Texture("yes")), Picture("No", choose.BuyAlert.transform, new Texture("no")) };
		choose.Ok = Picture("Ok", choose.BuyAlert.transform, new Texture("ok"));
	}

	static void LoadingScene()
	{
		Loading loading = Obj("Loading", null).AddComponent<Loading>();
		Canvas screen = Screen("LoadingScreen");
		loading.LevelSCR = Add<Image>("Bar", screen.transform);
		// Host.Screen prints an Image as its fillAmount in whole percent, so the bar reads 0%
		// here.
		loading.LevelSCR.fillAmount = 0;
		loading.LevelText = Text("Percent", screen.transform);
	}

	static void PlayAreaScene()
	{
		Box(Obj("Ground", null, 0, -26.2f, 0), 2000, 0.2f, 2000);
		Box(Obj("CityPolls", null, 170, -23.1f, 150, "CityPolls"), 0.4f, 6, 0.4f);

		// Host.Drive finds this object by the name MainCamera to reach Level, so the name has to
		// stay.
		GameObject main = Obj("MainCamera", null, 0, 0, 0, "MainCamera");
		main.AddComponent<Camera>();
		Level level = main.AddComponent<Level>();
		PlayArea play = main.AddComponent<PlayArea>();
		RMCSmoothCamera follow = main.AddComponent<RMCSmoothCamera>();
		main.AddComponent<ColorCorrectionCurves>();
		main.AddComponent<VignetteAndChromaticAberration>();
		play.DirectionalLight = Add<Light>("DirectionalLight", null);
		play.Skybox = new Material[] { new Material("city sky"), new Material("desert sky") };

		play.PlayAreaAlert = Screen("PlayAreaAlert");
		Transform hud = play.PlayAreaAlert.transform;
		play.TimeText = Text("Time", hud);
		play.CarSpeed = Text("Speed", hud);
		play.CashText = Text("Cash", hud);
		play.HeadlightT = Textures("lights off", "lights on");
		play.Headlight = Picture("Headlight", hud, play.HeadlightT[0]);
		play.HornT = Textures("horn off", "horn on");
		play.HornImg = Picture("Horn", hud, play.HornT[0]);
		RawImage turnAround = Picture("TurnAround", hud, new Texture("turn around"));
		hud.gameObject.AddComponent<RCC_MobileButtons>().steeringWheel = Picture("SteeringWheel", hud, new Texture("wheel"));
		play.MiniMapCircle = Obj("MiniMapCircle", hud);
		follow.MinimapTarget = play.MiniMapCircle.AddComponent<bl_MiniMap>();
		play.MiniMapPlayerFocusIcon = Add<Image>("MiniMapFocus", play.MiniMapCircle.transform);
		BTScale scale = Add<BTScale>("PauseButton", hud);
		scale.gameObject.AddComponent<RectTransform>();
		// The pause button's parent size is the hud canvas's RectTransform, which Screen set to
		// 2064 by 900.
		scale.parentsize = hud.GetComponent<RectTransform>();
		scale.realwidth = 100;
		scale.realheight = 80;

		play.PauseAlert = Screen("PauseAlert", "Paused");
		play.LevelCompletedAlert = Screen("LevelCompletedAlert", "Level completed");
		play.LevelCompleteBonusText = Text("LevelBonus", play.LevelCompletedAlert.transform);
		play.TimeBonusText = Text("TimeBonus", play.LevelCompletedAlert.transform);
		play.TotalCashText = Text("TotalBonus", play.LevelCompletedAlert.transform);
		play.TimeOutAlert = Screen("TimeOutAlert", "Time out! More time: 200 or 400 coins");
		play.SkipAlert = Screen("SkipAlert", "Skip this level for 50 coins?");
		play.ShopAlert = Shop();
		play.ShopCoinText = Text("ShopCoins", play.ShopAlert.transform);
		play.BuyAlert = Screen("BuyAlert");
		play.BuyAlertText = Text("BuyAlertText", play.BuyAlert.transform);
		play.UnlockAlert = Screen("UnlockAlert", "The second map is open");

		GameObject[] passengers = new GameObject[3];
		Texture[] faces = Textures("face 0", "face 1", "face 2");
		for (int i = 0; i < 3; i++)
		{
			GameObject passenger = Obj("Passenger" + i, null, 0, 0, 0, "Character");
			passenger.AddComponent<Char_Walk>().speed = 2;
			passenger.AddComponent<Animation>();
			Box(passenger, 0.5f, 1.8f, 0.5f);
			CanvasLookat picture = Add<CanvasLookat>("Picture", passenger.transform, 0, 1.2f, 0);
			picture.Pic = picture.gameObject.AddComponent<RawImage>();
			picture.PicT = faces;
			picture.Male = true;
			// Engine.Prefab takes each passenger out of the scene before LoadScene awakens the
			// roots, so the passengers themselves never get Awake or Start. When Instantiate
			// copies one, the copy gets its own clone of the shared faces array, while the
			// textures in it stay shared.
			passengers[i] = Engine.Prefab(passenger);
		}

		// Seen from a spot, the taxi stops facing its -x and opens its left door on the spot's -z side.
		level.LevelParkingPlace = new List<GameObject>();
		level.TakePassenger = Spot("TakePassenger");
		GenerateCharacters generate = level.TakePassenger.AddComponent<GenerateCharacters>();
		generate.Characters = passengers;
		generate.Pos = new Transform[3];
		for (int i = 0; i < 3; i++)
			generate.Pos[i] = Obj("Point" + i, level.TakePassenger.transform, i - 1, 0.9f, -4).transform;
		level.OutPassenger = Spot("OutPassenger");
		for (int i = 1; i <= 3; i++)
			Box(Obj(i + "P", level.OutPassenger.transform, 2 * i - 4, 0.9f, -5, i + "P"), 1, 2, 1, true);

		// PlayArea and RMCSmoothCamera share one array, so a taxi stored by either is seen by
		// both.
		play.UserTaxi = follow.UserTaxi = new GameObject[5];
		for (int i = 0; i < 5; i++)
			play.UserTaxi[i] = Taxi(i, passengers, turnAround);

		GameObject path = Obj("TrafficPath", null);
		path.AddComponent<Resetpoints>();
		// The four corners of a 30 by 30 square. AI_Car visits them in sibling order and loops.
		Obj("Point0", path.transform, 150, RoadY, 130);
		Obj("Point1", path.transform, 120, RoadY, 130);
		Obj("Point2", path.transform, 120, RoadY, 100);
		Obj("Point3", path.transform, 150, RoadY, 100);
		// The car starts on Point3, but AI_Car begins at index 0. So it first heads 30 along +z to
		// Point0 and moves on once within NextPointDistance, 4 by default.
		GameObject traffic = Obj("TrafficCar", null, 150, RoadY, 100, "AI_Car");
		traffic.AddComponent<Rigidbody>();
		Box(traffic, 2, 1.6f, 4.5f);
		AI_Car car = traffic.AddComponent<AI_Car>();
		car.Path = path.transform;
		car.WheelColliders = Wheels(traffic);
		GameObject sensor = Obj("TrafficSensor", traffic.transform, 0, 0, 5);
		sensor.AddComponent<Acci_Check>();
		Box(sensor, 3, 2, 4, true);
	}

	static GameObject Spot(string tag)
	{
		GameObject root = Obj(tag, null);
		// While the root stays inactive, its bl_MiniMapItem is neither awakened nor started, since
		// the engine starts only live scripts, so it makes no marker yet.
		root.SetActive(false);
		root.AddComponent<bl_MiniMapItem>();
		// The tag, TakePassenger or OutPassenger, goes on the child Spot, not on the root. Its box
		// is 5 wide, 0.1 high and 8 long.
		Box(Obj("Spot", root.transform, 0, 0.05f, 0, tag), 5, 0.1f, 8);
		return root;
	}

	static GameObject Taxi(int i, GameObject[] passengers, RawImage turnAround)
	{
		GameObject taxi = Obj("Taxi" + i, null, 0, 0, 0, "PlayerCar");
		// Every taxi starts inactive and tagged PlayerCar. All five share the passenger prefabs
		// and the one TurnAround picture on the hud.
		taxi.SetActive(false);
		taxi.AddComponent<Rigidbody>();
		Box(taxi, 2, 1.6f, 4.5f);
		taxi.AddComponent<RCC_CarControllerV3>();
		Add<Animation>("Doors", taxi.transform);
		Box(Obj("Look", taxi.transform, -1.5f, 0, 0, "Look"), 1.2f, 2, 1.2f, true);
		GameObject view = Obj("TaxiCamera", taxi.transform, 0, 1.5f, -0.5f);
		view.AddComponent<Camera>();
		view.AddComponent<ColorCorrectionCurves>();
		view.AddComponent<VignetteAndChromaticAberration>();
		CarDriver driver = taxi.AddComponent<CarDriver>();
		driver.Characters = passengers;
		driver.TurnAround = turnAround;
		// Wheels returns the colliders in FL, FR, RL, RR order, which these four assignments rely
		// on.
		WheelCollider[] wheels = Wheels(taxi);
		driver.FrontLeftWheel = wheels[0];
		driver.FrontRightWheel = wheels[1];
		driver.RearLeftWheel = wheels[2];
		driver.RearRightWheel = wheels[3];
		return taxi;
	}

	static WheelCollider[] Wheels(GameObject car)
	{
		string[] names = { "FL", "FR", "RL", "RR" };
		WheelCollider[] wheels = new WheelCollider[4];
		for (int k = 0; k < 4; k++)
		{
			// An even k is a left wheel (x -0.8) and a k below 2 is a front wheel (z 1.4). So k 0
			// is FL at (-0.8, 1.4) and k 3 is RR at (0.8, -1.4). AI_Car steers the first two.
			float x = k % 2 == 0 ? -0.8f : 0.8f, z = k < 2 ? 1.4f : -1.4f;
			wheels[k] = Add<WheelCollider>("Wheel" + names[k], car.transform, x, -0.45f, z);
			Add<WheelAlignment>("WheelMesh" + names[k], car.transform, x, -0.45f, z).correspondingCollider = wheels[k];
		}
		return wheels;
	}
}
