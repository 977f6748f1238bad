// Does the engine's part for the game's scripts: lays out the two scenes they name, runs frames,
// and turns typed lines into the player's touches.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public static class Program
{
	/// <summary>
	/// Each frame is 0.1 s of game time at timeScale 1, so "wait 2" runs Math.Round(2 / 0.1) = 20
	/// frames, and a wait shorter than half a frame runs none.
	/// </summary>
	const float FrameLength = 0.1f;

	public static void Main()
	{
		// The main menu is built before any line is read, so the first command can find its
		// buttons.
		Start();
		string line;
		while ((line = Console.ReadLine()) != null) Run(line);
	}

	public static void Start()
	{
		// Frame multiplies deltaTime by timeScale, and this static value outlives a scene, so a
		// restart sets it back to 1; a leftover 0 would stop the clock and every timer.
		Time.timeScale = 1;
		SceneManager.LoadScene("MainMenu");
		Load();
	}

	// Runs one typed line, then the scene load that it asked for.
	public static void Run(string line)
	{
		var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		if (w[0] == "wait") Engine.Run(float.Parse(w[1], CultureInfo.InvariantCulture), FrameLength);
		else if (w[0] == "show") Show();
		else
		{
			// A missing word gives null here, and Find returns only active objects, so an inactive
			// or unknown name ends the line below without a scene load.
			var o = GameObject.Find(w.ElementAtOrDefault(1));
			var other = GameObject.Find(w.ElementAtOrDefault(2));
			if (!o || (w[0] == "touch" && !other)) { Console.WriteLine("No active object in: " + line); return; }
			// Sends the third word as a message to every component of the object, as in "click 3
			// GetName"; "" + turns a missing word into an empty name, which matches no method.
			if (w[0] == "click") o.SendMessage("" + w.ElementAtOrDefault(2));
			else if (w[0] == "hold") o.GetComponent<IPointerDownHandler>()?.OnPointerDown(new PointerEventData());
			else if (w[0] == "release") o.GetComponent<IPointerUpHandler>()?.OnPointerUp(new PointerEventData());
			else if (w[0] == "touch") o.SendMessage("OnTriggerEnter", other.GetComponent<Collider>());
			else Console.WriteLine("Unknown command: " + w[0]);
		}
		// Runs only after the whole command, so a scene asked for partway through a wait is built
		// when all its frames are done, and the old scene keeps running until then.
		Load();
	}

	static void Load()
	{
		string scene = SceneManager.Loading;
		if (scene == null) return;
		// The request is cleared before building, so a load asked for during the new scene's first
		// frame waits for the next line.
		SceneManager.Loading = null;
		Engine.Clear();
		if (scene == "MainMenu") MainMenu(); else FirstPerson();
		// This one frame runs Awake, OnEnable and Start on the new objects before the next line,
		// and moves the clock on by 0.1 s.
		Engine.Frame(FrameLength);
	}

	static void Show()
	{
		foreach (var o in Engine.Objects.Where(o => o.activeSelf))
		{
			var text = o.GetComponent<Text>();
			var hub = o.GetComponent<controlHub>();
			Console.WriteLine(o.name + (text ? ": " + text.text : "") + (hub ? " left=" + hub.ref_L_logic + " right=" + hub.ref_R_logic : ""));
		}
		Console.WriteLine(string.Join(" ", new[] { "Coins", "CoinsGame", "Levelno", "unlock" }.Select(k => k + "=" + PlayerPrefs.GetInt(k))));
	}

	/// <summary>
	/// The constructor registers the object with Engine; one made inactive is skipped by Find and
	/// by frames until it is activated.
	/// </summary>
	static GameObject Make(string name, bool active = true)
	{
		var o = new GameObject(name);
		o.SetActive(active);
		return o;
	}

	static T Add<T>(string name) where T : Component, new() { return Make(name).AddComponent<T>(); }

	static void MainMenu()
	{
		var levellock = Make("LevelLock", false);
		var loading = Make("Loading", false);
		for (int i = 1; i <= 6; i++)
		{
			// Buttons are named 1 to 6, so "click 4 GetName" picks level 4; all six share one lock
			// panel and one loading panel.
			var button = Add<GetButtonName1>("" + i);
			button.levellock = levellock;
			button.Loading = loading;
		}
	}

	static void FirstPerson()
	{
		var bike = Make("rigid_bike");
		bike.tag = "Player";
		bike.AddComponent<Collider>();
		bike.AddComponent<Rigidbody>();
		bike.AddComponent<FixAngle>();
		bike.AddComponent<controlHub>();
		var gun = Make("Gun");

		var s = Add<SceneOrganizer>("SceneOrganizer");
		s.ref_GamePlayUi = Make("GamePlayUi");
		s.ref_Player = bike;
		s.ref_Win = Make("Win");
		s.ref_Lose = Make("Lose");
		s.ref_Pause = Make("Pause");
		s.ref_Loading = Make("Loading");
		s.ref_score = Make("Score", false);
		s.ref_Gun = gun;
		s.ref_Niddle = Make("Niddle");
		s.ref_Particle = Make("Particle", false);
		s.ref_Loadingg = Make("Loadingg");
		s.ref_Sound = Add<AudioSource>("Sound").gameObject;
		// CheckPoint i sits at (100·i, 0, 10·i); the level-2 test expects the bike at CheckPoint2
		// and turned to 30°, which are element 1 of this array and of the angle array.
		s.ref_CheckPoint = Enumerable.Range(1, 6).Select(i => { var t = Make("CheckPoint" + i).transform; t.position = new Vector3(100 * i, 0, 10 * i); return t; }).ToArray();
		s.ref_LevelYRot = new float[] { 0, 30, 60, 90, 120, 150 };
		s.ref_timegame = new float[] { 30, 40, 50, 60, 70, 80 };
		s.ref_TimeGa = Add<Text>("TimeGa");
		s.ref_Level = Add<Text>("Level");
		s.ref_CoinsTxt = Add<Text>("CoinsTxt");
		s.ref_sky = Enumerable.Range(0, 5).Select(i => new Material { name = "Sky" + i }).ToArray();
		s.ref_seasons = Enumerable.Range(0, 3).Select(i => Make("Season" + i, false)).ToArray();

		for (int i = 1; i <= 3; i++) Add<CoinCollect>("Coin" + i).gameObject.AddComponent<Collider>();
		Add<AudioSource>("Coin Sounds").gameObject.AddComponent<CoinScript>();
		Add<ParticleSystem>("FX_pickup_coin");
		Add<AudioSource>("Background Sounds").Play();
		Add<AudioSource>("Win Sounds");
		Add<AdsStandIn>("GameObjectAds");
		Add<EarthDetetator>("Earth");
		Add<EnableDiable>("Blink").ref_Array = Enumerable.Range(1, 4).Select(i => Make("Blink" + i)).ToArray();

		// The steering messages go to the bike's controller, which is not among these scripts: they are dropped.
		foreach (var side in new[] { "Left", "Right" })
		{
			var steer = Add<ControllerLogic>(side);
			steer.ref_Class = bike;
			steer.ref_Class2 = gun;
			steer.LogicTypeRight = side == "Right";
		}
		var fire = Add<GunsButtonPressedState>("Fire");
		fire.ref_Class = s.gameObject;
		fire.ref_Class2 = gun;
		// No method of these scripts can take a message sent on every frame while Fire is up, so none is set.
		fire.ref_FunctionName1 = "ShowParticle";
	}
}
