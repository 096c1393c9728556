// The start program: plays the engine's part for the game's scripts. It builds each scene that the
// scripts load, holding only the objects they find, are wired to, or that the player clicks or
// drives into (art and sound are blank placeholders), runs frames, and turns typed commands into
// the player's input.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
	const float Step = 0.02f;		// Fixed frames, 50 a second
	static readonly string[] Cars = { "Sedan", "Hatchback", "Pickup", "Van", "Coupe" };

	/// <summary>
	/// The first argument names the opening scene, Intro by default; typed lines go to Run until
	/// input ends or a line reads quit.
	/// </summary>
	public static void Main (string[] args)
	{
		Start(args.Length > 0 ? args[0] : "Intro");
		string line;
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
			Run(line);
	}

	public static void Start (string scene)
	{
		// Set before the frame below, which ends by calling BuildScene on the name that LoadLevel
		// only recorded; a null builder would throw there.
		Host.BuildScene = Build;
		Application.LoadLevel(scene);
		// A zero-length frame leaves Time as it is but performs the pending load, so the scene
		// exists before the first command.
		Host.Frame(0);
	}

	public static void Run (string line)
	{
		// Splitting at the first space only keeps spaces inside a name: "click Main Camera" gives
		// command click and name Main Camera; a blank line gives an empty command.
		string[] words = line.Trim().Split(new[] { ' ' }, 2);
		string name = words.Length > 1 ? words[1] : null;
		// Car prefabs made by Level leave the scene when registered, so only an active
		// Player-tagged object still in the scene, such as an Instantiate clone, matches.
		GameObject car = Host.scene.FirstOrDefault(g => g.tag == "Player" && g.activeInHierarchy);
		GameObject target = name == null ? null : GameObject.Find(name);
		float seconds;
		switch (words[0])
		{
		case "click":
			// A bare click releases the button over nothing; a named one needs an active object or
			// a label from the last OnGUI pass, and the next frame lets scripts see the release.
			if (Host.Click(name)) Host.Frame(Step);
			else Console.WriteLine("nothing named " + name + " to click");
			break;
		case "hit":
		case "enter":
		case "exit":
			if (car == null || target == null)
			{
				Console.WriteLine("no car, or no active object named " + name);
				break;
			}
			if (words[0] == "hit") Host.Collide(car, target);
			else Host.Trigger(car, target, words[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit");
			Host.Frame(Step);
			break;
		case "wait":
			// On a failed parse TryParse leaves seconds at 0, so no frame runs.
			if (!float.TryParse(name, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
				Console.WriteLine("wait takes seconds");
			// Frames are whole steps, rounded up, and the 0.001 margin keeps float drift from
			// adding one: wait 1 runs 50 frames, wait 0.05 runs 3 (0.06 seconds).
			for (float t = 0; t < seconds - 0.001f; t += Step)
				Host.Frame(Step);
			break;
		case "look":
			if (target == null) Console.WriteLine("no active object named " + name);
			else Console.WriteLine(name + ": active, position " + target.transform.position + ", rotation " + target.transform.rotation
				+ (target.guiTexture == null ? "" : ", alpha " + target.guiTexture.color.a));
			break;
		case "show":
			// Reflection lists every public static field of StaticVariables, so new fields show up
			// without changes here.
			foreach (FieldInfo field in typeof(StaticVariables).GetFields(BindingFlags.Static | BindingFlags.Public))
				Console.WriteLine(field.Name + " = " + field.GetValue(null));
			foreach (var pref in Host.prefs)
				Console.WriteLine("PlayerPrefs " + pref.Key + " = " + pref.Value);
			break;
		case "":
			break;
		default:
			Console.WriteLine("unknown command: " + words[0]);
			break;
		}
	}

	/// <summary>
	/// The host calls this inside a frame while building is set, so scripts added here get Awake
	/// and OnEnable only after the whole scene is made.
	/// </summary>
	static void Build (string scene)
	{
		Console.WriteLine("scene: " + scene);
		// Every scene needs it: Camera.main looks for an active object tagged MainCamera, and
		// GUILayer answers GUI hit tests.
		GameObject camera = Make("Main Camera", null, "MainCamera");
		camera.AddComponent<Camera>();
		camera.AddComponent<GUILayer>();
		int level;
		switch (scene)
		{
		case "Intro":
			Intro();
			break;
		case "LoadingGame":
			Make("LoadingGame").AddComponent<LoadingGame>();
			GameObject image = Gui("LoadingImage");
			image.AddComponent<FullScreen>();
			GuiTextureAnimation animation = image.AddComponent<GuiTextureAnimation>();
			animation._target = image;
			animation._loading = new[] { "Loading_1", "Loading_2", "Loading_3" }.Select(n => new Sprite { texture = new Texture2D { name = n } }).ToArray();
			break;
		case "LevelSelection":
			Buttons("Btn_Back");
			for (int i = 1; i <= 15; i++)
				Gui("Lvl" + i.ToString("00"));
			break;
		case "CarSelection":
			Buttons("Btn_Next", "Btn_Prev", "Btn_Back");
			// CarSelection shows one of these models at a time and stores its name as carSelected;
			// Level registers prefabs under the same names.
			Make("CarSelection").AddComponent<CarSelection>().cars = Cars.Select(c => Make(c)).ToArray();
			break;
		case "LevelWin":
			Buttons("Btn_NextLevel", "Btn_GHome", "Btn_Retry");
			Make("WinLabel").AddComponent<LabelMotion>();
			break;
		case "LevelFail":
			// No plain buttons, only the ClickEventManager; the four fail buttons below are wired
			// straight into LevelFailScript, all at y = -1.
			Buttons();
			LevelFailScript fail = Make("LevelFailScript").AddComponent<LevelFailScript>();
			fail.Btn_Home = Gui("Btn_Home", 0.35f, -1).guiTexture;
			fail.Btn_Retry = Gui("Btn_Retry", 0.48f, -1).guiTexture;
			fail.Btn_NextLevel = Gui("Btn_NextLevelFail", 0.48f, -1).guiTexture;
			fail.Btn_MoreGames = Gui("Btn_MoreGames", 0.62f, -1).guiTexture;
			fail.Failed = Gui("Failed");
			break;
		case "Menu1":
			Make("Menu1").AddComponent<Menu1>();
			break;
		default:
			// Exact names above take precedence; any other Level plus integer builds a level, so
			// Level7 and Level07 both give Level(7), while LevelX stays empty.
			if (scene.StartsWith("Level") && int.TryParse(scene.Substring(5), out level)) Level(level);
			else Console.WriteLine("no scene named " + scene + ": it stays empty");
			break;
		}
	}

	static void Intro ()
	{
		Buttons("Btn_BuyNoAds", "Btn_BuyCars", "Btn_BuyLevels", "Btn_fb", "Btn_PromoCode");
		IntroManager menu = Make("IntroManager").AddComponent<IntroManager>();
		menu.carStart = Make("CarStart");
		menu.carFinish = Make("CarFinish");
		menu.finishCar = menu.carFinish.AddComponent<Rigidbody>();
		// Four wheels under CarFinish, the first two tagged FrontWheel; as children they are
		// active only while CarFinish is.
		for (int i = 0; i < 4; i++)
			Make("Wheel" + i, menu.carFinish, i < 2 ? "FrontWheel" : "Untagged").AddComponent<IntroWheel>();
		menu.carFinishPosi = Make("CarFinishPosition");
		menu.carFinishPosi.transform.localPosition = new Vector3(2, 28, 12);
		menu.carFinishPosi.transform.localRotation = Quaternion.Euler(0, 150, 0);
		menu.beginner = Cone("Beginner", out menu._dustBeg);
		menu.advantage = Cone("Advanced", out menu._dustAdv);
		menu.extreme = Cone("Extreme", out menu._dustExt);
		menu._impactCone1 = Make("ImpactCone1").AddComponent<Rigidbody>().gameObject;
		menu._impactCone2 = Make("ImpactCone2").AddComponent<Rigidbody>().gameObject;
		menu.Choices = Make("Choices");
		menu.skipCam = Make("SkipCam");
		menu.FollowCamera = Make("FollowCamera");
		menu.CinematicCamera = Make("CinematicCamera");
		menu.settingsPage = Make("SettingsPage");
		menu.storePage = Make("StorePage");
		menu.Title_Panel = Gui("Title_Panel", 0.5f, 0.8f, 0).guiTexture;
		menu.Title_Drive = Gui("Title_Drive", 0.4f, 0.8f, 0).guiTexture;
		menu.Title_Cars = Gui("Title_Cars", 0.6f, 0.8f, 0).guiTexture;
		menu.Btn_Settings = Gui("Btn_Setting", 1.5f, 0.025f).guiTexture;
		menu.Btn_Store = Gui("Btn_Store", 1.5f, 0.025f).guiTexture;
		menu.Btn_MoreGames = Gui("Btn_MoreGames", 1.5f, 0.025f).guiTexture;
		menu.Btn_Biginer = Gui("Btn_Beginner", -1, 0.6f).guiTexture;
		menu.Btn_Advanced = Gui("Btn_Advanced", -1, 0.45f).guiTexture;
		menu.Btn_Extreme = Gui("Btn_Extreme", -1, 0.3f).guiTexture;
		menu._fallSound = new AudioClip { name = "CONE FALL" };
	}

	/// <summary>
	/// Each cone starts at (0, 40, 10) and gets its own shadow and dust objects, the dust also
	/// returned through dust.
	/// </summary>
	static GameObject Cone (string name, out GameObject dust)
	{
		GameObject cone = Make(name);
		cone.transform.localPosition = new Vector3(0, 40, 10);
		DropEffect drop = cone.AddComponent<DropEffect>();
		drop.shadow = Make(name + "Shadow");
		drop.DustEffect = dust = Make(name + "Dust");
		return cone;
	}

	static void Level (int number)
	{
		Buttons("Btn_Home", "Btn_Retry");
		foreach (string sound in new[] { "BGSOUND", "OBJECT HIT SOUND", "PARK SOUND" })
			Host.Register(new AudioClip { name = sound });
		foreach (string name in Cars)
		{
			// Prefabs stay out of the scene once registered, so their scripts never wake; only
			// clones made from them run.
			GameObject prefab = Make(name, null, "Player");
			prefab.AddComponent<Crash>();
			prefab.AddComponent<GroundedCar>();
			Host.Register(prefab);
		}
		Make("GameManager").AddComponent<GameManager>();
		Make("TimerControl").AddComponent<TimerControl>();
		Make("StartPosition").transform.localPosition = new Vector3(0, 0, -40);
		foreach (string name in new[] { "Explosion", "Fire (Complex)", "PlayAreaControls", "Ground" })
			Make(name);
		Gui("PenaltyTime");
		DamageDisplay display = Gui("DamageDisplay").AddComponent<DamageDisplay>();
		display._firstHit = new Texture2D { name = "FirstHit" };
		display._finalHit = new Texture2D { name = "FinalHit" };
		Make("DamageSlider").AddComponent<DamageSlider>()._damageSlider = Gui("DamageBar").guiTexture;
		GameObject vlc = Make("VLC");
		for (int i = 1; i <= 3; i++)
			Make("Cone" + i, vlc, "obstacle");
		Make("ExplosionArea", null, "ExplosionArea");
		Make("ParkingSpot", null, "Finish");
		Make("RoadEdge").AddComponent<EdgePopUp>().edgePopUp = Gui("EdgeWarning");
		// The help pop-up exists only in level 1 and the second crane only in level 13; number has
		// no other use.
		if (number == 1) Gui("HelpPopUp");
		Make("Crane").AddComponent<CraneShift>();
		if (number == 13) Make("CraneOpp", null, "CraneOpp").AddComponent<CraneShift>();
	}

	// The scene's ClickEventManager and its plain GUI buttons
	static void Buttons (params string[] names)
	{
		Make("ClickEventManager").AddComponent<ClickEventManager>();
		foreach (string name in names)
			Gui(name);
	}

	/// <summary>
	/// The constructor adds the object to Host.scene; setting transform.parent also lists it among
	/// the parent's children, so activity and removal follow the parent.
	/// </summary>
	static GameObject Make (string name, GameObject parent = null, string tag = "Untagged")
	{
		GameObject g = new GameObject(name);
		g.tag = tag;
		if (parent != null) g.transform.parent = parent.transform;
		return g;
	}

	static GameObject Gui (string name, float x = 0.5f, float y = 0.5f, float alpha = 0.5f)
	{
		GameObject g = Make(name);
		g.transform.position = new Vector3(x, y, 0);
		// Only alpha changes; red, green and blue keep the GUITexture default of 0.5, which is
		// also the default alpha here.
		g.AddComponent<GUITexture>().color.a = alpha;
		return g;
	}
}
