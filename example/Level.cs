// The start: does Unity's part. It builds the level as its scene would, with every script on an
// object and wired as the scene's inspector would wire it, and plays it from typed commands.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public static class Level
{
	/// <summary>
	/// Layer number given to every object made by Tap; gp.touchMask below is 1 &lt;&lt; 8 = 256,
	/// the mask holding only this layer's bit, so a raycast given that mask sees only tappable
	/// objects.
	/// </summary>
	const int Tappable = 8;

	/// <summary>
	/// The parent is set before localPosition because setting a parent keeps the world position, so
	/// the offset set afterwards is measured from the parent. An object made inactive also hides
	/// its children from frames, physics and tag searches.
	/// </summary>
	static GameObject O(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, bool on = true)
	{
		var g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3(x, y, z);
		g.SetActive(on);
		return g;
	}

	/// <summary>
	/// Adds one axis-aligned box of the given full size, centred on the object, and returns the
	/// object so calls can be chained.
	/// </summary>
	static GameObject Box(GameObject g, float x, float y, float z, bool trigger = false)
	{
		var c = g.AddComponent<BoxCollider>();
		c.size = new Vector3(x, y, z);
		c.isTrigger = trigger;
		return g;
	}

	/// <summary>
	/// A tagged trigger cube of side size on the Tappable layer; the default 1.5 gives a box 1.5 on
	/// each axis.
	/// </summary>
	static GameObject Tap(GameObject g, string tag, float size = 1.5f)
	{
		g.tag = tag;
		g.layer = Tappable;
		return Box(g, size, size, size, true);
	}

	/// <summary>
	/// The range is set before any value, because the slider clamps each new value to it and calls
	/// changed only when the clamped value differs from the last one.
	/// </summary>
	static Slider Lever(string n, GameObject panel, float min, float max, Action changed)
	{
		var s = O(n, panel).AddComponent<Slider>();
		s.minValue = min;
		s.maxValue = max;
		s.onValueChanged = changed;
		return s;
	}

	/// <summary>
	/// A 3 by 3 by 10 box centred at height 1.5 puts the unit's bottom face on the ground's top at
	/// 0. With brakes 2, a full brake slows the unit by twice its velocity per second, and above 60
	/// km/h the unit derails. Power 0 makes a car that only brakes.
	/// </summary>
	static trainUnit Unit(string n, GameObject world, float z, float power)
	{
		var g = Box(O(n, world, 0, 1.5f, z), 3, 3, 10);
		g.AddComponent<Rigidbody>();
		var u = g.AddComponent<trainUnit>();
		u.power = power;
		u.brakes = 2;
		u.topSpeed = 60;
		u.exitPos = O(n + "Exit", g, 3, -0.5f, 0).transform;
		return u;
	}

	/// <summary>
	/// Units go front first; train.Start later gives each of them this train as myTrain.
	/// </summary>
	static train Train(string n, GameObject world, params trainUnit[] units)
	{
		var t = O(n, world).AddComponent<train>();
		t.units = units.ToList();
		return t;
	}

	/// <summary>The level's scene: the options the menu hands over, then every part of the level.</summary>
	public static void Build(int lvl, float hour, bool advTime, bool editor)
	{
		// Clears every object, component, pending invoke, input, label, axis and scene request, so
		// a second Build starts from an empty scene.
		Host.Reset();
		// Do reads this to decide whether a tap becomes a mouse click or a touch.
		Application.isEditor = editor;
		// Nothing in Build runs Awake or Start; the first Host.Frame does, so DATA.oo is set only
		// once a run command is given.
		var data = O("DATA").AddComponent<DATA>();
		data.lvl = lvl;
		data.optHour = hour;
		data.optAdvTime = advTime;

		var gp = O("GP").AddComponent<gpControl>();
		var ui = O("Canvas");
		gp.pnl_PauseMenu = O("pauseMenu", ui, on: false);
		gp.pnl_TrainControl = O("trainControl", ui, on: false);
		// Each lever calls its gp method whenever its value changes: throttle 0 to 10, brakes 0 to
		// 1, reverser -1 to 1.
		gp.sld_Throttle = Lever("throttle", gp.pnl_TrainControl, 0, 10, gp.setThrottle);
		gp.sld_Brakes = Lever("brakes", gp.pnl_TrainControl, 0, 1, gp.setBrakes);
		gp.sld_Reverser = Lever("reverser", gp.pnl_TrainControl, -1, 1, gp.setReverser);
		gp.txt_Speedo = O("speedoText", ui).AddComponent<Text>();
		gp.txt_derailment = O("derailment", ui, on: false);
		gp.pnl_Locked = O("locked", ui, on: false);
		gp.txt_noAd = O("noAd", gp.pnl_Locked);
		gp.btn_showAd = O("adButton", gp.pnl_Locked);
		gp.btn_showAd.AddComponent<Button>();
		gp.pnl_Unlocked = O("unlocked", ui, on: false);
		gp.touchMask.value = 1 << Tappable;

		var lc = gp.lvlScript = O("Level").AddComponent<lvlControl>();
		lc.yardLoads = 1;
		lc.yardInd = new[] { new Material { name = "yardA", color = new Color(1, 0, 0) }, new Material { name = "yardB", color = new Color(0, 0, 1) } };
		lc.pnlFinish = O("finish", ui, on: false);

		// The MainCamera tag lets Camera.main find this object, which tap needs to project objects
		// onto the screen.
		var cam = O("camera", null, 6, 2, -14);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		var cf = gp.camScript = cam.AddComponent<camFollow>();
		// The sensor gets its own Rigidbody because contacts are reported only for pairs where at
		// least one collider has a body; with gravity off and no velocity, the body stays where
		// the camera puts it.
		cf.sensor = Box(O("sensor", cam), 2, 2, 2, true);
		cf.sensor.AddComponent<Rigidbody>().useGravity = false;
		cf.sensor.AddComponent<camSensor>().camScript = cf;

		// TOD_Time reads the TOD_Sky on its own object, so both go on the same one.
		O("sky").AddComponent<TOD_Sky>().gameObject.AddComponent<TOD_Time>();
		var sun = O("sun");
		sun.tag = "skyLight";
		sun.AddComponent<Light>().color = new Color(1, 0.9f, 0.7f);
		RenderSettings.ambientLight = new Color(0.3f, 0.3f, 0.4f);

		// Starts at (6, 1, -10), the same place as the first spawn point built below.
		var player = O("player", null, 6, 1, -10);
		player.AddComponent<Rigidbody>();
		player.AddComponent<CapsuleCollider>().size = new Vector3(1, 2, 1);
		var cx = player.AddComponent<characterX>();
		cx.movSpeed = 5;
		cx.rotSpeed = 90;
		cx.camTarget = O("camTarget", player, 0, 0.8f, 0).transform;
		gp.player = player.transform;
		var walker = O("walker", null, -30, 1, -30);
		walker.AddComponent<Rigidbody>();
		walker.AddComponent<CapsuleCollider>().size = new Vector3(1, 2, 1);
		walker.AddComponent<character>();

		// Everything tagged "move" is shifted back with the player by the floating origin.
		var world = O("world");
		world.tag = "move";
		// A slab 1 high centred at -0.5 leaves its top at 0, the floor that every unit rests on.
		Box(O("ground", world, 0, -0.5f, 0), 4000, 1, 4000);

		// Units are 10 long: the engine spans z -5 to 5, the car -17 to -7 behind it, and car2 35
		// to 45 ahead of it.
		var engine = Unit("engine", world, 0, 3);
		var car = Unit("car", world, -12, 0);
		var car2 = Unit("car2", world, 40, 0);
		var ea = engine.engSounds = engine.gameObject.AddComponent<engineAudio>();
		ea.unit = engine;
		ea.sndEngine = O("engineSound", engine.gameObject).AddComponent<AudioSource>();
		ea.sndAirbrake = O("airbrake", engine.gameObject).AddComponent<AudioSource>();
		ea.sndBell = O("bell", engine.gameObject).AddComponent<AudioSource>();
		ea.sndHorn = O("horn", engine.gameObject).AddComponent<AudioSource>();
		var el = engine.engLights = engine.gameObject.AddComponent<engineLights>();
		el.hlF = O("hlF", engine.gameObject, 0, 0, 5);
		el.hlB = O("hlB", engine.gameObject, 0, 0, -5);
		el.cabLight = O("cabLight", engine.gameObject, 0, 2, 2);
		foreach (var l in new[] { el.hlF, el.hlB, el.cabLight }) l.AddComponent<Light>();
		// reposPlayer finds the engine as the nearest trainUnit up its parents, so "call cab
		// enterCab" seats the player on this engine's train.
		Tap(O("cab", engine.gameObject, 0, 2.5f, 2), "Repos", 3).AddComponent<reposPlayer>();
		// The joint holds the car at the offset it has on the first physics step, 12 behind the
		// engine. If this point is handed to the engine's manualSplit, it lies 4.5 from the
		// engine's back and 6.5 from its front, so the car behind leaves in a new train.
		var coupling = O("coupling", engine.gameObject, 0, 0, -5.5f);
		coupling.AddComponent<FixedJoint>().connectedBody = car.GetComponent<Rigidbody>();
		Tap(O("Pin", O("pinHolder", coupling), 0, 1, 0), "Pin");
		// The clamp joins car2 to the engine at their starting gap of 40 while the clamp is
		// active; an inactive joint is skipped, and its offset is taken again when it becomes
		// active.
		var hk = Box(O("hookF", engine.gameObject, 0, 0, 5.25f), 1, 1, 0.5f).AddComponent<hook>();
		hk.isF = true;
		hk.clamp = O("clampF", hk.gameObject);
		hk.clamp.AddComponent<FixedJoint>().connectedBody = car2.GetComponent<Rigidbody>();
		Box(O("nestB", car2.gameObject, 0, 0, -5.25f), 1, 1, 0.5f);
		car.gameObject.AddComponent<destAgent>().ind = new[] { O("indicator", car.gameObject, 0, 2, 0).AddComponent<MeshRenderer>() };
		Train("train1", world, engine, car);
		Train("train2", world, car2);

		var sw = O("switch", world, 0, 0, 20).AddComponent<switchBox>();
		// Position 0 gives layer 10, position 1 gives layer 11.
		sw.layers = new[] { 10, 11 };
		Tap(O("Switch", sw.gameObject, 4, 1, 0), "Switch");
		// A trigger 6 short of the switch, so a unit heading towards +z reaches it before the
		// switch itself.
		var au = Box(O("autoSwitch", sw.gameObject, 0, 1.5f, -6), 2, 2, 1, true).AddComponent<autoSwitch>();
		au.autoPush = true;
		au.pushPos = 1;
		// A trigger over the switch; switchTrack does nothing while switchBox.load is above 0.
		Box(O("loadBox", sw.gameObject, 0, 1.5f, 0), 2, 2, 4, true).AddComponent<loadBox>();

		var ls = O("levelSetup").AddComponent<levelSetup>();
		ls.levelStuff = new GameObject[2];
		ls.plrSpawnPoints = new Transform[2];
		// Level i uses spawn point lvlPlrSpawnPoint[i]; here level 0 uses spawn 0 and level 1 uses
		// spawn 1.
		ls.lvlPlrSpawnPoint = new[] { 0, 1 };
		for (int i = 0; i < 2; i++)
		{
			// Each level's group starts inactive, so its lockblocks get no Awake or frame calls
			// until something activates it. For i = 1 the spawn is at (-20, 1, 0) and the
			// lockblocks are at (-14, 1, 6).
			ls.levelStuff[i] = O("level" + i, world, on: false);
			ls.plrSpawnPoints[i] = O("spawn" + i, world, 6 - 26 * i, 1, -10 + 10 * i).transform;
			var lb = Box(O("lockblocks" + i, ls.levelStuff[i], 12 - 26 * i, 1, -4 + 10 * i), 2, 2, 2);
			lb.AddComponent<lvlLockblocks>();
			Tap(O("Lock" + i, O("lockGroup" + i, lb), 0, 1.5f, 0), "Lock");
		}

		var mp = O("Map").AddComponent<map>();
		mp.mc = O("mapCenter", world).transform;
		mp.pos1 = player.transform;
		mp.pnlMap = O("mapPanel", ui, on: false);
		mp.mapPan = mp.pnlMap.AddComponent<RectTransform>();
		mp.mapPan.rect = new Rect(0, 0, 500, 500);
		mp.pin1 = O("playerPin", mp.pnlMap).AddComponent<RectTransform>();
		mp.tsPin = O("trainPin", mp.pnlMap).AddComponent<RectTransform>();

		O("FPS").AddComponent<FPSDisplay>();
		O("Options").AddComponent<gpOptions>();
		O("Ads").AddComponent<myUnityAds>();
		O("moveWorld").AddComponent<moveWorld>().playerTransform = player.transform;
		// farHills is left outside world, so it lacks the move tag.
		O("moveObjects").AddComponent<moveObjects>().MGO = new[] { O("farHills", null, 0, 0, 500) };
		Box(O("block", world, -10, 0.5f, 30), 1, 1, 1).AddComponent<block>().gameObject.AddComponent<MeshRenderer>();
		Box(O("tree", world, 10, 2, 30), 1, 4, 1).AddComponent<tree_colorchange>().gameObject.AddComponent<MeshRenderer>();
		O("sign", world, 8, 1, 0).AddComponent<lookAtPlayer>();
		var balloon = O("balloon", world, 15, 5, 0).AddComponent<Rigidbody>();
		balloon.useGravity = false;
		balloon.gameObject.AddComponent<drag>();
		// speedo reads the engine's body, which is the one the throttle moves.
		O("speedo", world).AddComponent<speedo>().rb = engine.GetComponent<Rigidbody>();
	}

	/// <summary>Carries out one typed command and answers it.</summary>
	public static string Do(string line)
	{
		// Runs of spaces count as one separator, and a blank line gets an empty reply.
		var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0)
			return "";
		// The second word names an object: the first one created with that name is used, and null
		// means there is none.
		var g = w.Length > 1 ? Host.Find(w[1]) : null;
		try
		{
			switch (w[0])
			{
				case "run":
					// Stops early once a script asks for a scene. At the default 60 frames per
					// second and time scale 1, run 50 adds 50/60 s, which the 0.02 s fixed step
					// turns into 41 steps and a time of 0.82 s.
					for (int i = int.Parse(w[1]); i > 0 && SceneManager.loading == null; i--)
						Host.Frame();
					return $"time {Time.time:0.00} s";
				case "axis":
					CrossPlatformInputManager.SetAxis(w[1], float.Parse(w[2], CultureInfo.InvariantCulture));
					return "ok";
				case "key":
					// A key counts as pressed only during the next frame, because Frame clears
					// keys at its end.
					Input.keys.Add(Enum.Parse<KeyCode>(w[1]));
					return "ok";
				case "button":
					// Buttons stay held across frames until turned off; any word other than on
					// releases the button.
					if (w[2] == "on") Input.buttons.Add(w[1]); else Input.buttons.Remove(w[1]);
					return "ok";
				// Guards all four object commands before their own cases. A show command without a
				// name still throws on w[1] and ends as not a command.
				case "tap" or "slider" or "call" or "show" when g == null:
					return "there is no " + w[1];
				case "tap":
					// p.z is the depth along the camera's view; zero or less means the object is
					// behind the camera and has no screen point.
					var p = Camera.main.WorldToScreenPoint(g.transform.position);
					if (p.z <= 0)
						return w[1] + " is behind the camera";
					// Like a key, the click or touch lasts only for the next frame.
					if (Application.isEditor) { Input.mouseDown = true; Input.mousePosition = p; }
					else Input.touches.Add(new Touch { phase = TouchPhase.Began, position = p });
					return "tap at " + (Vector2)p;
				case "slider":
					g.GetComponent<Slider>().value = float.Parse(w[2], CultureInfo.InvariantCulture);
					return "ok";
				case "call":
					return Call(g, w[2], w.Length > 3 ? w[3] : null);
				case "show":
					return Show(g);
			}
		}
		catch (Exception e) when (e is FormatException or IndexOutOfRangeException or ArgumentException or NullReferenceException)
		{
		}
		return "not a command: " + line;
	}

	/// <summary>
	/// SetActive belongs to the GameObject rather than to a component, so it is handled first.
	/// Otherwise components are tried in the order they were added, the Transform first, and the
	/// first one with a public method of that name is called. Every parameter gets the one argument
	/// converted to its type, and a method without parameters gets none.
	/// </summary>
	static string Call(GameObject g, string method, string arg)
	{
		if (method == "SetActive")
		{
			g.SetActive(bool.Parse(arg));
			return "ok";
		}
		foreach (var c in g.GetComponents<Component>())
		{
			var m = c.GetType().GetMethod(method);
			if (m == null)
				continue;
			try
			{
				m.Invoke(c, m.GetParameters().Select(p => Convert.ChangeType(arg, p.ParameterType, CultureInfo.InvariantCulture)).ToArray());
				return "ok";
			}
			catch (TargetInvocationException e)
			{
				// An exception thrown inside the method is reported with its own message instead
				// of as not a command.
				return "failed: " + e.InnerException.Message;
			}
		}
		return g.name + " has no " + method;
	}

	/// <summary>
	/// Skip(1) drops the Transform, which is always a GameObject's first part. Only members
	/// declared by subclasses of Component are listed, so script and engine values appear, while
	/// name, tag, transform and gameObject do not.
	/// </summary>
	static string Show(GameObject g)
	{
		string s = $"{g.name}: {(g.activeInHierarchy ? "active" : "inactive")} at {g.transform.position}";
		foreach (var c in g.GetComponents<Component>().Skip(1))
		{
			s += "\n  " + c.GetType().Name + ":";
			foreach (var f in c.GetType().GetFields().Where(f => f.DeclaringType.IsSubclassOf(typeof(Component))))
				s += $" {f.Name}={Text(f.GetValue(c))}";
			foreach (var p in c.GetType().GetProperties().Where(p => p.DeclaringType.IsSubclassOf(typeof(Component))))
				s += $" {p.Name}={Text(p.GetValue(c))}";
		}
		// Adds the labels drawn by OnGUI in the last frame.
		return GUI.labels.Count == 0 ? s : s + "\n  labels: " + string.Join(" | ", GUI.labels);
	}

	/// <summary>
	/// Null, delegates and destroyed objects, which test false, all print as -. Strings are kept
	/// out of the IEnumerable case so they are not printed character by character.
	/// </summary>
	static string Text(object v) => v switch
	{
		null or Delegate => "-",
		Material m => m.name + " " + m.color,
		Quaternion q => q.eulerAngles.ToString(),
		LayerMask l => l.value.ToString(),
		UnityEngine.Object o => o ? o.name : "-",
		float f => f.ToString("0.00", CultureInfo.InvariantCulture),
		System.Collections.IEnumerable e and not string => "[" + string.Join(", ", e.Cast<object>().Select(Text)) + "]",
		_ => v.ToString()
	};

	public static void Main(string[] args)
	{
		// Invariant culture makes the float parsing below and all printed numbers use a dot.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// Arguments are the level number, then an optional start hour that defaults to 12, then
		// the words advtime and editor.
		int lvl = args.Length > 0 ? int.Parse(args[0]) : 0;
		Build(lvl, args.Length > 1 ? float.Parse(args[1]) : 12, args.Contains("advtime"), args.Contains("editor"));
		Console.WriteLine("level " + lvl + " is ready; type commands (run N, axis, key, button, tap, slider, call, show)");
		for (string line; (line = Console.ReadLine()) != null;)
		{
			Console.WriteLine(Do(line));
			// Once a scene is requested the program ends, because Build makes only this level.
			if (SceneManager.loading != null)
			{
				Console.WriteLine("loading scene " + SceneManager.loading + "; the level ends");
				return;
			}
		}
	}
}
