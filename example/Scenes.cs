// The game's scenes (in build order) and prefabs, built in code from its own classes with the
// objects and fields those classes use; the art is blank. UI cameras sit at the origin, 100 pixels
// a world unit. A level's road runs along z from 0 to 400, the stops beside it at x 3.
using System.Linq;
using UnityEngine;

/// <summary>
/// Builds each scene and prefab in code and wires the game components' fields, so the game runs
/// without saved scene or prefab data.
/// </summary>
public static class Scenes
{
	static bool registered;

	public static void Register()
	{
		// This guard keeps a second call from registering every scene and prefab twice.
		if (registered) return;
		registered = true;
		WWW.server = HouseAdServer.Answer;
		Engine.AddScene("Boot", Boot);
		Engine.AddScene("StartSurface", StartSurface);
		Engine.AddScene("ChooseLevel", ChooseLevel);
		Engine.AddScene("Help", Help);
		Engine.AddScene("Loading", () => Make("LoadingWidget").AddComponent<LoadingWidgetControl>());
		// The text mesh is a root object at the origin; the lambda's assigned value is not used.
		Engine.AddScene("ChangeScene", () => Make("ChangeScene").AddComponent<changeScene>().text = Text("Progress", null, 0, 0));
		// Level1 to Level20 all share one builder, so every level has the same layout.
		for (int i = 1; i <= GameData.totalLevel; i++) Engine.AddScene("Level" + i, Level);

		// These names match what Resources.Load is given elsewhere, such as "LoadingWidget" in
		// StartSurface and Level.
		Engine.AddPrefab("LoadingWidget", () =>
		{
			var overlay = Make("LoadingOverlay");
			overlay.AddComponent<LoadingWidgetInstance>();
			Sprite("LoadingText", overlay, 0, 0);
			return overlay;
		});
		Engine.AddPrefab("housead", () =>
		{
			var root = Make("housead");
			// The chain builds housead/Anchor/Panel/Offset/Banner, and the ad component sits on
			// the deepest object with a fresh material.
			Make("Banner", Make("Offset", Make("Panel", Make("Anchor", root)))).AddComponent<houseadnew>().tempmat = new Material();
			return root;
		});
		for (int i = 1; i <= 9; i++)
		{
			// D2 pads to two digits (Passenger01 to Passenger09). The lambda captures name,
			// declared inside the loop, rather than i; all the lambdas would share i and see 10
			// when they run.
			string name = "Passenger" + i.ToString("D2");
			Engine.AddPrefab("Prefab/" + name, () => Passenger(name));
		}
	}

	static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
	{
		var go = new GameObject(name);
		// Parenting happens before the position is set, so x, y and z are local to the parent;
		// without a parent they are world coordinates.
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static Vector3 V(float x, float y, float z) { return new Vector3(x, y, z); }

	/// <summary>
	/// With no names given, params supplies an empty array.
	/// </summary>
	static tk2dSprite Sprite(string name, GameObject parent, float x, float y, params string[] spriteNames)
	{
		var sprite = Make(name, parent, x, y).AddComponent<tk2dSprite>();
		sprite.spriteNames = spriteNames;
		return sprite;
	}

	static tk2dTextMesh Text(string name, GameObject parent, float x, float y)
	{
		return Make(name, parent, x, y).AddComponent<tk2dTextMesh>();
	}

	/// <summary>
	/// Items made without a target get null and an empty method name; ChooseLevel overwrites both
	/// afterwards.
	/// </summary>
	static tk2dUIItem Item(string name, GameObject parent, float x, float y, GameObject target = null, string message = "")
	{
		var item = Sprite(name, parent, x, y).gameObject.AddComponent<tk2dUIItem>();
		item.sendMessageTarget = target;
		item.SendMessageOnClickMethodName = message;
		return item;
	}

	/// <summary>
	/// The on and off sprites are children of the toggle, both at its centre.
	/// </summary>
	static tk2dUIToggleButton Toggle(string name, GameObject parent, float x, float y)
	{
		var toggle = Item(name, parent, x, y).gameObject.AddComponent<tk2dUIToggleButton>();
		toggle.onStateGO = Sprite(name + "On", toggle.gameObject, 0, 0).gameObject;
		toggle.offStateGO = Sprite(name + "Off", toggle.gameObject, 0, 0).gameObject;
		return toggle;
	}

	static AudioSource Sound(string name, GameObject parent)
	{
		return Make(name, parent).AddComponent<AudioSource>();
	}

	/// <summary>
	/// Colliders are solid by default; only the stop cubes, the pedestrian's outer box and the
	/// traffic triggers pass true.
	/// </summary>
	static BoxCollider Box(GameObject go, Vector3 center, Vector3 size, bool trigger = false)
	{
		var box = go.AddComponent<BoxCollider>();
		box.center = center;
		box.size = size;
		box.isTrigger = trigger;
		return box;
	}

	static Spline Path(string name, GameObject parent, params Vector3[] nodes)
	{
		var spline = Make(name, parent).AddComponent<Spline>();
		spline.nodes = nodes;
		return spline;
	}

	static Camera UICamera()
	{
		return Make("UICamera").AddComponent<Camera>();
	}

	/// <summary>
	/// A new array is returned on each call, so the three menus never share one. The x values step
	/// by -0.7 from 1 to -1.1.
	/// </summary>
	static Vector2[] MenuTweens()
	{
		return new[] { new Vector2(1, -5), new Vector2(0.3f, -5), new Vector2(-0.4f, -5), new Vector2(-1.1f, -5) };
	}

	static void Boot()
	{
		var music = Sound("MenuMusic", null);
		music.loop = true;
		// The music object is handed to ParkingLotsControl in its keep list; StartSurface looks
		// for it by name.
		Make("ParkingLots").AddComponent<ParkingLotsControl>().dontDestroyGameobjects = new[] { music.gameObject };
	}

	static void StartSurface()
	{
		UICamera();
		var control = Make("StartSurface");
		var start = control.AddComponent<StartSurfaceControl>();
		var kept = GameObject.Find("MenuMusic");
		// When StartSurface is loaded without Boot first, no MenuMusic is found, so a new source
		// is made and bgMusic is never null.
		start.bgMusic = kept != null ? kept.GetComponent<AudioSource>() : Sound("MenuMusic", null);
		start.loadingPlayerPrefs = (GameObject)Resources.Load("LoadingWidget");
		start.moreGame = Item("MoreGames", null, 3.5f, -2.5f);
		// Name and message alternate in pairs, read as buttons[2i] and buttons[2i+1]. The three
		// buttons sit at y 0.5, -0.5 and -1.5, and each sends its message to the
		// StartSurfaceControl object.
		string[] buttons = { "Start", "StartGame", "Help", "OnHelp", "Quit", "Quit" };
		for (int i = 0; i < 3; i++)
		{
			var item = Item(buttons[2 * i], null, 0, 0.5f - i, control, buttons[2 * i + 1]);
			item.gameObject.AddComponent<StartSurfaceButtonControl>().t_Pic = item.GetComponent<tk2dSprite>();
			item.gameObject.AddComponent<AudioSource>();
			Box(item.gameObject, Vector3.zero, V(2, 0.8f, 0.2f));
		}

		var holder = Make("Setting");
		var setting = holder.AddComponent<SettingControl>();
		setting.bgMusic = start.bgMusic;
		setting.positionVector = new Vector2(-4.5f, -2.5f);
		setting.settingGameObject = Make("SettingPanel", holder, -4, -4.5f);
		// The settings button sends "Toggle" to holder, the object that carries SettingControl.
		Item("SettingButton", holder, -4, -2.8f, holder, "Toggle");
		// The sound and music buttons each carry an on sprite and an off sprite as children.
		setting.b_sound = Item("SoundButton", setting.settingGameObject, 0, 1, holder, "SetSoundState");
		setting.sound = Sprite("Sound", setting.b_sound.gameObject, 0, 0);
		setting.soundOff = Sprite("SoundOff", setting.b_sound.gameObject, 0, 0);
		setting.b_bgm = Item("MusicButton", setting.settingGameObject, 0, 2, holder, "SetBGMState");
		setting.Bgm = Sprite("Music", setting.b_bgm.gameObject, 0, 0);
		setting.BgmOff = Sprite("MusicOff", setting.b_bgm.gameObject, 0, 0);
	}

	static void ChooseLevel()
	{
		UICamera();
		// Sprite names Num0 to Num9 are in order, so position n in the array holds "Num" + n.
		string[] digits = Enumerable.Range(0, 10).Select(i => "Num" + i).ToArray();
		for (int i = 1; i <= GameData.totalLevel; i++)
		{
			// This is a five-column grid, 1.8 apart from x -3.6, with rows 1.3 apart from y 2.
			// Level 7 gives (7-1)%5 = 1, so x = -1.8, and (7-1)/5 = 1, so y = 0.7. Level 20 lands
			// at x 3.6, y -1.9.
			var item = Item("Button_" + i, null, -3.6f + (i - 1) % 5 * 1.8f, 2 - (i - 1) / 5 * 1.3f);
			// Each button sends LoadLevel to its own object, where its LevelButtonControl sits.
			item.sendMessageTarget = item.gameObject;
			item.SendMessageOnClickMethodName = "LoadLevel";
			var level = item.gameObject.AddComponent<LevelButtonControl>();
			level.button = item;
			level.levelNum = new[] { Sprite("Digit1", item.gameObject, -0.15f, 0, digits), Sprite("Digit2", item.gameObject, 0.15f, 0, digits) };
			level.lockSprte = Sprite("Lock", item.gameObject, 0, 0);
			// Each star has a dark sprite and a light sprite to choose from.
			level.star1 = Sprite("Star1", item.gameObject, -0.3f, -0.4f, "DarkStar", "LightStar");
			level.star2 = Sprite("Star2", item.gameObject, 0, -0.4f, "DarkStar", "LightStar");
			level.star3 = Sprite("Star3", item.gameObject, 0.3f, -0.4f, "DarkStar", "LightStar");
		}
	}

	static void Help()
	{
		var help = Make("Help").AddComponent<HelpControl>();
		help.camera = UICamera();
		help.pagesParent = Make("Pages");
		Sprite("Page1", help.pagesParent, 0, 0);
		// The two help pages are 8 units apart, and the limit x of -8 is minus that spacing.
		Sprite("Page2", help.pagesParent, 8, 0);
		help.limitVector = new Vector2(-8, 0);
		help.dots = new[] { Sprite("Dot1", null, -0.2f, -2.8f), Sprite("Dot2", null, 0.2f, -2.8f) };
		help.b_Goback = Item("Back", null, -4, 2.8f);
		help.bgMusic = Sound("HelpMusic", null);
		help.m_time = 0.3f;
	}

	static void Level()
	{
		var uiCamera = UICamera();
		// The box centre is at y -0.5 and its height is 1, so the top face is at y 0. It spans x
		// -200 to 200 and z -100 to 500, which covers the whole road.
		Box(Make("Ground", null, 0, -0.5f, 200), Vector3.zero, V(400, 1, 600));
		var road = Make("Road");
		road.AddComponent<LevelPathFreshControl>().splinePath = Path("RoadPath", road, V(0, 0, 0), V(0, 0, 400));
		// The order matters: Car.Start walks the array in this order, the first stop becomes the
		// first target, and the last entry becomes the last stop that wins the level.
		var stops = new[] { Stop("Pickup1", 60, true), Stop("Dropoff1", 170, false), Stop("Pickup2", 270, true), Stop("Dropoff2", 360, false) };
		Car(stops);
		// One loaded prefab is given to both GameMain and the win menu.
		var loading = (GameObject)Resources.Load("LoadingWidget");

		var ui = Make("UI");
		var main = Make("GameMain").AddComponent<GameMain>();
		main.loadingPlayerPrefs = loading;
		main.gasButton = Sprite("Gas", ui, 4, -2.2f).gameObject.AddComponent<tk2dButton>();
		main.breakeButton = Sprite("Brake", ui, 2.8f, -2.2f).gameObject.AddComponent<tk2dButton>();
		main.TierodButton = Toggle("Direction", ui, 4, -0.8f);
		// The Direction and Pause toggles start switched on.
		main.TierodButton.IsOn = true;
		main.changeViewButton = Toggle("View", ui, 4, 2.2f);
		main.stopButton = Toggle("Pause", ui, 4.4f, 2.8f);
		main.stopButton.IsOn = true;
		main.uiManager = Make("UIManager").AddComponent<tk2dUIManager>();
		var tips = Make("Tips", ui, 0, 2);
		main.tips = new[] { "TipFrame", "DogTip", "HumanTip", "TrafficLightsTip" }.Select(n => Sprite(n, tips, 0, 0).gameObject).ToArray();
		// A zero scale hides each tip while it stays active.
		foreach (var tip in main.tips) tip.transform.localScale = Vector3.zero;
		main.getOnLamp = Lamp("GetOnLamp", ui);
		main.getOffLamp = Lamp("GetOffLamp", ui);
		main.bgmSound = Sound("LevelMusic", null);
		var god = Make("GodCamera");
		god.AddComponent<Camera>();
		main.godCamera = god.AddComponent<CameraFollow>();
		// The wheel sits at z 1 with a 2 by 2 box, and PanCtrl is given the UI camera.
		var wheel = Make("SteeringWheel", ui, -3.3f, -1.7f, 1);
		wheel.AddComponent<tk2dSprite>();
		Box(wheel, Vector3.zero, V(2, 2, 1));
		main.pan = wheel.AddComponent<PanCtrl>();
		main.pan.UIcamera = uiCamera;

		var dash = Make("Dashboard", ui, 0, 2.9f).AddComponent<PathSimulatorControl>();
		dash.timeTextMesh = Text("Time", dash.gameObject, -1, 0);
		dash.OwnTextMesh = Text("Money", dash.gameObject, 0, 0);
		dash.currentOwnTextMesh = Text("Fare", dash.gameObject, 1, 0);
		dash.coinSound = Sound("CoinSound", dash.gameObject);

		var pause = Make("StopMenu", ui).AddComponent<StopMenu>();
		var go = pause.gameObject;
		pause.continueButton = Item("Continue", go, 0, 0);
		pause.retryButton = Item("Retry", go, 0, 0);
		pause.chooseButton = Item("Choose", go, 0, 0);
		pause.backButton = Item("Back", go, 0, 0);
		pause.textSprite = Sprite("PauseText", go, 0, 1.8f);
		pause.tweenVector = MenuTweens();
		pause.menuChange = Sound("StopMenuSound", go);
		pause.menubg = Make("StopMenuBg", go);
		pause.collider = Make("StopMenuBlocker", go);
		// The pause menu and GameMain hold the same Pause toggle.
		pause.stopButton = main.stopButton;
		main.stopMenu = pause;

		var over = Make("GameOverMenu", ui).AddComponent<GameOverMenu>();
		go = over.gameObject;
		over.retryButton = Item("Retry", go, 0, 0);
		over.chooseButton = Item("Choose", go, 0, 0);
		over.backButton = Item("Back", go, 0, 0);
		over.textSprit = Sprite("GameOverText", go, 0, 1.8f);
		over.gameoverTip = Text("GameOverTip", go, 0, 0);
		over.tweenVector = MenuTweens();
		over.gameOverSound = Sound("GameOverSound", go);
		over.menuChange = Sound("GameOverMenuSound", go);
		over.menubg = Make("GameOverBg", go);
		over.collider = Make("GameOverBlocker", go);

		var winMenu = Make("WinMenu", ui);
		var win = winMenu.AddComponent<GameWinMenu>();
		win.wallets = Enumerable.Range(0, 4).Select(i => Sprite("Grade" + i, winMenu, 0, 1)).ToArray();
		// The four grade sprites start inactive.
		foreach (var grade in win.wallets) grade.gameObject.SetActive(false);
		win.nextButton = Item("Next", winMenu, 0, 0);
		win.resetButton = Item("Retry", winMenu, 0, 0);
		win.chooseButton = Item("Choose", winMenu, 0, 0);
		win.backButton = Item("Back", winMenu, 0, 0);
		win.tweenVector = MenuTweens();
		win.menubg = Make("WinMenuBg", winMenu);
		win.starSound = Sound("StarSound", winMenu);
		win.winSound = Sound("WinSound", winMenu);
		win.menuChange = Sound("WinMenuSound", winMenu);
		win.loadingPlayerPrefs = loading;
		// The win menu is built inactive; Car.NextTarget activates it after the last drop-off.
		winMenu.SetActive(false);
		main.winMenu = winMenu;

		// Only the yellow line goes under the road object; the other scenery is placed at the
		// root.
		Scenery(road);
	}

	static void Car(StopStage[] stops)
	{
		var go = Make("Car");
		go.AddComponent<Rigidbody>();
		go.AddComponent<physicStop>();
		var car = go.AddComponent<Car>();
		car.stops = stops;
		// The body box spans y 0.6 to 1.6 and z -2 to 2. Wheels at y 0.4 with radius 0.4 reach
		// down to the ground at y 0.
		Box(Make("Body", go), V(0, 1.1f, 0), V(2, 1, 4));
		car.wfl = Wheel("WheelFL", go, -1, 1.4f);
		car.wfr = Wheel("WheelFR", go, 1, 1.4f);
		car.wbl = Wheel("WheelBL", go, -1, -1.4f);
		car.wbr = Wheel("WheelBR", go, 1, -1.4f);
		// The lights sit at z -2, the back face of the body.
		car.leftLight = Make("LeftLight", go, -0.8f, 1, -2);
		car.leftLight.AddComponent<Renderer>();
		car.rightLight = Make("RightLight", go, 0.8f, 1, -2);
		car.rightLight.AddComponent<Renderer>();
		car.targetPoint = Make("TargetPoint", go, 0, 1, 0).transform;
		// The god camera's point is 8 up and 12 behind the car.
		car.godPoint = Make("GodPoint", go, 0, 8, -12).transform;
		car.fistCamera = Make("DriverCamera", go, 0, 1.5f, 0.5f).AddComponent<Camera>();
		car.motoSound = Sound("EngineSound", go);
		car.doorSound = Sound("DoorSound", go);
	}

	static WheelCollider Wheel(string name, GameObject car, float x, float z)
	{
		var wheel = Make(name, car, x, 0.4f, z).AddComponent<WheelCollider>();
		wheel.radius = 0.4f;
		wheel.suspensionDistance = 0.2f;
		// The visible wheel is a separate object at the same place, linked to its collider through
		// wheelbang.
		Make(name + "Mesh", car, x, 0.4f, z).AddComponent<wheelbang>().CorrespondingCollider = wheel;
		return wheel;
	}

	// The car parks on both cubes at the stop's place; the walk paths end beside it, not in it.
	static StopStage Stop(string name, float z, bool pickup)
	{
		var go = Make(name, null, 3, 0, z);
		go.AddComponent<Renderer>();
		var stop = go.AddComponent<StopStage>();
		stop.isGetOnArea = pickup;
		stop.isShowCube = true;
		// The second argument is a local z, so a stop at z 60 has trigger cubes at world z 58.5
		// and 61.5, at y 0.5, one unit in size.
		stop.cube1 = Cube("Cube1", go, -1.5f, stop);
		stop.cube2 = Cube("Cube2", go, 1.5f, stop);
		stop.parkingPlane = Make("ParkingPlane", go);
		// A pickup path walks from x 7 in to 4.5, and a drop-off path walks from 4.5 out to 8.
		stop.walkPaths = new[] { pickup ? Path("WalkPath", go, V(7, 0, z), V(4.5f, 0, z)) : Path("WalkPath", go, V(4.5f, 0, z), V(8, 0, z)) };
		// There is one speed for each walk path, in the same order.
		stop.walkSpeeds = new[] { 0.4f };
		return stop;
	}

	static StopCube Cube(string name, GameObject stop, float z, StopStage stage)
	{
		var go = Make(name, stop, 0, 0.5f, z);
		Box(go, Vector3.zero, Vector3.one, true);
		var cube = go.AddComponent<StopCube>();
		cube.gameObject.AddComponent<Renderer>();
		cube.stage = stage;
		return cube;
	}

	static RaceLamp Lamp(string name, GameObject ui)
	{
		var lamp = Make(name, ui, 0, 2.2f).AddComponent<RaceLamp>();
		// Both lamp sprites start at zero scale, so they are hidden.
		lamp.lamps = new[] { Sprite(name + "1", lamp.gameObject, 0, 0), Sprite(name + "2", lamp.gameObject, 0, 0) };
		foreach (var l in lamp.lamps) l.transform.localScale = Vector3.zero;
		lamp.speed = 0.05f;
		lamp.positionLimit = new Vector2(-4.3f, 4.7f);
		return lamp;
	}

	static GameObject Passenger(string name)
	{
		var go = Make(name);
		var passager = go.AddComponent<PassagerControl>();
		passager.humanAnimator = go.AddComponent<Animator>();
		passager.hitSound = go.AddComponent<AudioSource>();
		// The box centre is at y 1 with height 2, so the passenger stands from y 0 to 2. The death
		// component plays the same AudioSource as the passenger.
		Box(go, V(0, 1, 0), V(0.5f, 2, 0.5f));
		var death = go.AddComponent<JingtaiBody>();
		death.type = "Human";
		death.hitSound = passager.hitSound;
		passager.deathComponent = death;
		return go;
	}

	// A pedestrian crossing at z 130, a dog, a building, the traffic light at z 216 to 227 with an
	// obstacle car whose path crosses it, and a yellow line.
	static void Scenery(GameObject road)
	{
		var walker = Make("Pedestrian");
		walker.AddComponent<Renderer>();
		var stranger = walker.AddComponent<StrangerControl>();
		stranger.humanAnimator = walker.AddComponent<Animator>();
		// The path crosses the road at z 130, from x -8 to 8.
		stranger.pathSpline = Path("PedestrianPath", null, V(-8, 0, 130), V(8, 0, 130));
		stranger.walkSpeed = 0.1f;
		stranger.groanSound = Sound("GroanSound", walker);
		stranger.hitSound = Sound("PedestrianHitSound", walker);
		Box(walker, V(0, 1, 0), V(0.5f, 2, 0.5f));
		// Two boxes share the object: a solid 0.5-wide body and a 3 by 3 trigger around it.
		Box(walker, V(0, 1, 0), V(3, 2, 3), true);
		walker.AddComponent<IsRendering>().tipName = "Human";

		Obstacle("Dog", V(-6, 0, 110), V(1, 1, 1.5f)).AddComponent<IsRendering>().tipName = "Dog";
		Obstacle("Building", V(-20, 0, 300), V(10, 10, 10));

		var light = Make("TrafficLight", null, 6, 0, 218);
		light.AddComponent<Renderer>();
		var control = light.AddComponent<TrafficLightControl>();
		// Red is at y 5, yellow at 4.5 and green at 4; lightTimes gives 8, 2 and 4 in the same
		// order.
		control.lights = new[] { "RedLight", "YellowLight", "GreenLight" }.Select((n, i) => Make(n, light, 0, 5 - i * 0.5f, 0).AddComponent<Light>()).ToArray();
		control.lightTimes = new[] { 8, 2, 4 };
		light.AddComponent<IsRendering>().tipName = "TrafficLights";
		// StopLine is state 0 and spans z 215.5 to 216.5. Junction is state 1 and spans z 221 to
		// 227. Both are 10 wide (x -5 to 5) and 2 high.
		LightTrigger("StopLine", 216, 1, 0, control);
		LightTrigger("Junction", 224, 6, 1, control);

		var obstacle = Make("ObstacleCar", null, -2, 0, 190);
		// A kinematic body is moved only by ObstacleCarControl. Mathf.Repeat there sends it back
		// from z 250 to 190, so it passes through both light triggers on every lap.
		obstacle.AddComponent<Rigidbody>().isKinematic = true;
		obstacle.AddComponent<ObstacleCarControl>().pathSpline = Path("ObstaclePath", null, V(-2, 0, 190), V(-2, 0, 250));
		// The trigger is centred 2.5 ahead, just past the body's front face at z 2.
		Box(Make("Trigger", obstacle), V(0, 1, 2.5f), Vector3.one, true);
		Box(Make("Body", obstacle), V(0, 1, 0), V(2, 1, 4));

		var line = Make("Line", road);
		line.AddComponent<Renderer>();
		// The line ends at z 10 and 30, at y 0.01, just above the ground's top face at y 0.
		line.AddComponent<YellowLineControl>().bothEnds = new[] { Make("LineEnd1", line, 0, 0.01f, 10).transform, Make("LineEnd2", line, 0, 0.01f, 30).transform };
	}

	static GameObject Obstacle(string type, Vector3 position, Vector3 size)
	{
		var go = Make(type, null, position.x, position.y, position.z);
		go.AddComponent<Renderer>();
		var body = go.AddComponent<JingtaiBody>();
		body.type = type;
		body.hitSound = go.AddComponent<AudioSource>();
		// The box is centred at half its height, so every obstacle rests on y 0.
		Box(go, V(0, size.y / 2, 0), size);
		return go;
	}

	static void LightTrigger(string name, float z, float depth, int state, TrafficLightControl light)
	{
		var go = Make(name, null, 0, 0, z);
		Box(go, V(0, 1, 0), V(10, 2, depth), true);
		var trigger = go.AddComponent<TrafficLightTriggerControl>();
		trigger.trafficLightState = state;
		trigger.trafficLight = light;
	}
}
