// The engine's part: builds the scene that the editor would have saved, then runs its frames from commands on stdin.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

static class Program
{
	/// <summary>
	/// Seconds per simulated frame; every command advances time in steps of this size, so 50 frames
	/// make one second.
	/// </summary>
	const float FrameTime = 0.02f;

	/// <summary>
	/// Creates a named object under parent (null for the root) and adds one T to it; the parent is
	/// set first, so the object is already in the hierarchy when the component's Awake runs.
	/// </summary>
	static T Add<T>(string name, Transform parent = null) where T : Component, new()
	{
		GameObject o = new GameObject(name);
		o.transform.parent = parent;
		return o.AddComponent<T>();
	}

	static Vector3 V(float x, float y, float z) => new Vector3(x, y, z);

	/// <summary>
	/// Builds every object that the later commands address by name; objects are created in this
	/// order, which is also the order show lists them and the order each frame runs their
	/// components.
	/// </summary>
	static void BuildScene()
	{
		_GameBuilder builder = Add<_GameBuilder>("GameBuilder");
		builder.baseURLS = new[] {
			new _GameBuilder.BaseURLS { title = "Live", URL = "http://localhost/live/" },
			new _GameBuilder.BaseURLS { title = "Local", URL = "http://localhost/appfiles/", usethis = true } };
		builder.developerKeys = new[] {
			new _GameBuilder.DeveloperKey { title = "Live" },
			new _GameBuilder.DeveloperKey { title = "Local", key = "LOCAL_DEVELOPER_KEY", usethis = true } };
		DebugViewController debug = builder.gameObject.AddComponent<DebugViewController>();
		debug.view = new GameObject("DebugView");
		debug.view.transform.parent = builder.transform;
		// The debug view starts hidden; DebugViewController's visible property turns it on through
		// this same active flag.
		debug.view.SetActive(false);

		ServerController server = Add<ServerController>("Server");
		server.label = Add<UILabel>("ServerLabel");
		server.loadsprite = Add<UISprite>("ServerLoader");
		// A disabled sprite is skipped by the frame loop and shows as off in show output until
		// something enables it.
		server.loadsprite.enabled = false;
		server.loaderTween = Add<PreTween>("ServerLoaderTransition");
		server.loaderTween.from = V(0, -200, 0);

		TopMenuController menu = Add<TopMenuController>("TopMenu");
		menu.targets = new TopMenuController.Targets {
			background = Add<UISprite>("TopMenuBackground", menu.transform).gameObject.AddComponent<UIFader>(),
			menuContainer = Add<PreTween>("TopMenuContainer", menu.transform) };
		// The container's placed position (0, 300, 0) is where its PreTween ends; Start moves it
		// to from (0, 500, 0), and it slides down over the tween's 0.5 s, which is 25 frames.
		menu.targets.menuContainer.transform.localPosition = V(0, 300, 0);
		menu.targets.menuContainer.from = V(0, 500, 0);

		LinkageManager linkage = Add<LinkageManager>("Linkage");
		linkage.textures = new LinkageManager.Textures {
			weather0 = new Material { name = "weather0" }, weather1 = new Material { name = "weather1" },
			weather2 = new Material { name = "weather2" }, weather3 = new Material { name = "weather3" } };
		Renderer weather = Add<Renderer>("Weather");
		weather.sharedMaterial = new Material { name = "WeatherOverlay" };
		weather.transform.localScale = V(4, 3, 1);
		weather.gameObject.AddComponent<WeatherOverlayController>().weatherType = 1;

		SceneryAnimationController scenery = Add<SceneryAnimationController>("Scenery");
		Animation car = Add<Animation>("Car", scenery.transform);
		// Keys at 0, 2 and 4 s once the animation plays: at 1 s the car's local position is
		// halfway to the second key, at (0, 0, 5), and from 4 s it holds at (4, 0, 17), turned 40
		// degrees about y.
		car.times = new[] { 0f, 2f, 4f };
		car.positions = new[] { V(0, 0, 0), V(0, 0, 10), V(4, 0, 17) };
		car.angles = new[] { V(0, 0, 0), V(0, 0, 0), V(0, 40, 0) };
		car.gameObject.AddComponent<SteerController>();
		// The first letter picks front (z 1.5) or back (z -1.5), the second left (x -1) or right
		// (x 1); WheelFL lands at (-1, 0, 1.5).
		foreach (string side in new[] { "FL", "FR", "BL", "BR" })
		{
			WheelController wheel = Add<WheelController>("Wheel" + side, car.transform);
			wheel.leftwheel = side[1] == 'L';
			wheel.transform.localPosition = V(wheel.leftwheel ? -1 : 1, 0, side[0] == 'F' ? 1.5f : -1.5f);
		}
		new GameObject("Body;rotatechild:z:2").transform.parent = car.transform;
		SceneryCameraController sceneryCamera = Add<SceneryCameraController>("Scenery_Camera");
		sceneryCamera.targetCamera = sceneryCamera.gameObject.AddComponent<Camera>();
		sceneryCamera.gameObject.AddComponent<AudioSource>();
		sceneryCamera.transform.localPosition = V(0, 5, -10);

		TutorController tutor = Add<TutorController>("Tutor");
		tutor.tutorid = "main";
		tutor.tutorsprite = Add<UISprite>("TutorPointer", tutor.transform);
		tutor.infolabel = Add<UILabel>("TutorInfo", tutor.transform);
		tutor.instructions = new[] {
			new TutorController.Instruction { stepname = "drag", text = "Drag to look around", size = 0.1f, target = new GameObject("TutorTargetDrag") },
			new TutorController.Instruction { stepname = "menu", text = "Open the menu", size = 0.1f, target = new GameObject("TutorTargetMenu"), skip = true },
			new TutorController.Instruction { stepname = "play", text = "Press play", size = 0.2f, target = new GameObject("TutorTargetPlay") } };
		tutor.instructions[0].target.transform.position = V(100, 200, 0);
		tutor.instructions[2].target.transform.position = V(-300, -100, 0);

		ColorSchemeManager colors = Add<ColorSchemeManager>("ColorScheme");
		colors.buttons = new ColorSchemeManager.Buttons { normal = new Color(1, 1, 1, 1), normalOver = new Color(0.9f, 0.9f, 1, 1), normalPress = new Color(0.6f, 0.6f, 0.8f, 1) };
	}

	/// <summary>isiPadManager's Awake needs _GameBuilder.instance, so these come as a scene loaded later would.</summary>
	static void LoadLaterScene()
	{
		foreach (bool forIpad in new[] { true, false })
		{
			GameObject o = new GameObject(forIpad ? "iPadLayout" : "DesktopLayout");
			// The object is created active, so it is switched off before the component is added:
			// Awake then waits until isForIpad is set and the object is switched back on.
			o.SetActive(false);
			o.AddComponent<isiPadManager>().isForIpad = forIpad;
			o.SetActive(true);
		}
	}

	/// <summary>A frame; fingers that stay down are stationary on the next.</summary>
	static void Frame()
	{
		PlayerLoop.Frame(FrameTime);
		// Array elements are changed in place, so a finger that began or moved this frame reads as
		// stationary with no delta on the next, and the same movement is not reported twice.
		for (int i = 0; i < Input.touches.Length; i++)
		{
			Input.touches[i].phase = TouchPhase.Stationary;
			Input.touches[i].deltaPosition = Vector2.zero;
		}
	}

	/// <summary>
	/// Parses "x,y", so "30,-5" gives (30, -5); a missing part throws and Main skips the whole
	/// line.
	/// </summary>
	static Vector2 Point(string text)
	{
		float[] xy = text.Split(',').Select(float.Parse).ToArray();
		return new Vector2(xy[0], xy[1]);
	}

	static void Show()
	{
		foreach (GameObject o in PlayerLoop.objects)
		{
			Transform t = o.transform;
			Console.WriteLine($"{o.name}: {(o.activeSelf ? "active" : "inactive")} position {t.position} angles {t.localEulerAngles} scale {t.localScale}; {string.Join("; ", o.GetComponents<Component>().Select(c => c.ToString()))}");
		}
		Console.WriteLine($"scenes asked: {string.Join(", ", Application.levelsAsked)}; full screen: {Screen.fullScreen}; base URL: {GameController.baseUrl}; developer key: {_GameBuilder.instance?.publicDeveloperKey}");
	}

	static void Run(string[] words)
	{
		switch (words[0])
		{
			case "wait":
				// Converts seconds to whole frames with rounding: wait 1 runs 50 frames, while
				// wait 0.01 rounds 0.5 to the even 0 and runs none.
				for (int i = (int)Math.Round(float.Parse(words[1]) / FrameTime); i > 0; i--) Frame();
				break;
			case "key":
				// Keys are held for exactly one frame, so GetKeyDown is true on it; clearing them
				// after the frame makes GetKey false on the next.
				Input.keys.UnionWith(words.Skip(1).Select(Enum.Parse<KeyCode>));
				Frame();
				Input.keys.Clear();
				break;
			case "click":
				// Two frames: the first sees GetMouseButtonDown(0), the second
				// GetMouseButtonUp(0).
				Input.mouseButton = true;
				Frame();
				Input.mouseButton = false;
				Frame();
				break;
			case "touch":
				// Replaces all fingers with one per argument, each in Began at its point: touch
				// 10,20 30,40 puts two fingers down.
				Input.touches = words.Skip(1).Select(p => new Touch { position = Point(p), phase = TouchPhase.Began }).ToArray();
				Frame();
				break;
			case "move":
				// One delta per current finger, in order; a zero delta keeps the finger
				// stationary. A finger at (10, 20) given 5,0 moves to (15, 20). Too few deltas
				// throw inside ToArray, before the assignment, so the fingers stay as they were.
				Input.touches = Input.touches.Select((touch, i) => {
					Vector2 delta = Point(words[i + 1]);
					return new Touch { position = touch.position + delta, deltaPosition = delta, phase = delta.magnitude > 0 ? TouchPhase.Moved : TouchPhase.Stationary };
				}).ToArray();
				Frame();
				break;
			case "lift":
				// The fingers read as Ended for one frame and only then are removed.
				for (int i = 0; i < Input.touches.Length; i++) Input.touches[i].phase = TouchPhase.Ended;
				Frame();
				Input.touches = new Touch[0];
				break;
			case "send":
				// Calls the named public method, with no arguments, on each script of the active
				// object with that name, and runs any IEnumerator it returns as a coroutine;
				// scripts without the method are passed over, and an unknown object name throws.
				foreach (MonoBehaviour m in GameObject.Find(words[1]).GetComponents<MonoBehaviour>())
				{
					object result = m.GetType().GetMethod(words[2])?.Invoke(m, null);
					if (result is IEnumerator routine) m.StartCoroutine(routine);
				}
				break;
			case "show":
				Show();
				break;
			default:
				throw new FormatException("unknown command");
		}
	}

	static void Main()
	{
		BuildScene();
		// This first frame runs Start on every script built above before the later scene's objects
		// exist.
		Frame();
		LoadLaterScene();
		for (string line; (line = Console.ReadLine()) != null;)
		{
			// Words are split on runs of spaces, so blank lines give no words and are passed over;
			// a failing command is reported on the error stream and reading goes on, though any
			// frames it already ran stay run.
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			try { Run(words); }
			catch (Exception e) { Console.Error.WriteLine($"skipped \"{line}\": {e.Message}"); }
		}
	}
}
