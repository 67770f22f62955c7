// The start: plays the Unity player's part for the game's scripts. It builds each scene's objects
// in code and wires their fields as the saved scene would, with blank placeholders for art, sound
// and UI, then runs frames and presses the buttons a player would. The scripts' own log goes to
// standard error; what the player sees goes to standard output.
using System;
using System.Linq;
using UnityEngine;

static class Program
{
	/// <summary>
	/// Used for every scene script in this file: a new blank object named `name` gets a `T`
	/// component, which is passed through `UnityPlayer.Placeholders` before it is returned.
	/// </summary>
	internal static T Script<T>(string name) where T : MonoBehaviour
	{
		return UnityPlayer.Placeholders(UnityPlayer.Blank(name).AddComponent<T>());
	}

	/// <summary>
	/// The loading screen, hidden until a button shows it: its bar starts empty.
	/// </summary>
	internal static void Loading(GameObject loading)
	{
		loading.SetActive(false);
		UnityEngine.UI.Image bar = loading.GetComponent<UnityEngine.UI.Image>();
		bar.fillAmount = 0;
		// The `runAnimation` added here is given the same `Image` whose fill was just set to 0, so
		// the bar it fills starts empty.
		loading.AddComponent<runAnimation>().fillImage = bar;
	}

	/// <summary>
	/// Each call of `UnityPlayer.Frame` counts as 1/60 s, so `Run(3)` steps about 180 frames.
	/// Because `t` is a float sum, the count can come out one frame over.
	/// </summary>
	internal static void Run(float seconds)
	{
		for (float t = 0; t < seconds; t += 1f / 60)
			UnityPlayer.Frame();
	}

	static void Main()
	{
		// This stays null until the `MainMenu` builder below runs and sets it. The later steps
		// read it only after that scene has been loaded and run.
		MainMenuScript menu = null;
		UnityPlayer.AddScene("MainMenu", () => {
			Script<TextAnimation>("Guide");
			menu = Script<MainMenuScript>("UIEventListener");
			// The sheet and the dialog start hidden. The check further down sees the sheet only if
			// the menu script shows it during the first frames.
			menu.tutorialSheet.SetActive(false);
			menu.rateUsDialog.SetActive(false);
			Loading(menu.loading);
		});
		LevelSelectionScript levels = null;
		UnityPlayer.AddScene("LevelSelection", () => {
			levels = Script<LevelSelectionScript>("LevelSelection");
			// `Range(1, 10)` gives ten levels, `Level1` to `Level10`. `Range(2, 9)` gives nine
			// locks, `Lock2` to `Lock10`, since the first level has no lock.
			levels.League1 = Enumerable.Range(1, 10).Select(i => UnityPlayer.Blank("Level" + i)).ToArray();
			levels.Locks = Enumerable.Range(2, 9).Select(i => UnityPlayer.Blank("Lock" + i)).ToArray();
			Loading(levels.loading);
		});
		RaceScene race = new RaceScene();
		UnityPlayer.AddScene("scene1", race.Build);

		// The load is only requested here. The scene comes in at the end of a frame, so nothing is
		// built until `Run` steps frames.
		Application.LoadLevel("MainMenu");
		Run(3);
		Console.WriteLine("Main menu: " + PlayerPrefs.GetInt("MyTotalCoins") + " coins");
		Console.WriteLine("Guide: " + TextAnimation.instance.MyText.text);
		// The skip button is pressed only when the tutorial sheet is showing.
		if (menu.tutorialSheet.activeSelf)
		{
			menu.skipButtonClick();
			Console.WriteLine("Tutorial skipped: the starter horse has " + PlayerPrefs.GetInt("raceHourse1") + " races");
		}
		menu.playButtonClick();
		// Runs one second at a time until the play button's load has made `LevelSelection` the
		// loaded level.
		while (Application.loadedLevelName != "LevelSelection")
			Run(1);
		levels.showLeague(1);
		levels.LevelButtonClick(1);
		while (Application.loadedLevelName != "scene1")
			Run(1);
		Console.WriteLine("Level 1: the race starts");
		Run(1);
		race.dialogs.startGame();
		// Taps every sixth frame, which is ten taps a second at 60 frames a second, until the
		// final screen is shown.
		for (int frame = 0; !race.horse.finalScreen.activeSelf; frame++)
		{
			if (frame % 6 == 0)
				race.horse.pointerDown();
			UnityPlayer.Frame();
		}
		// Five more seconds let the end of the race play out before the results, stars and coins
		// are read.
		Run(5);
		int stars = new[] { race.place.star1, race.place.star2, race.place.star3 }.Count(s => s.activeSelf);
		Console.WriteLine("Place: " + race.horse.FinalPosition.text);
		Console.WriteLine("Time: " + race.horse.FinalTime.text);
		Console.WriteLine("Coins won: " + race.horse.FinalCoins.text + " (" + PlayerPrefs.GetInt("MyTotalCoins") + " in all)");
		Console.WriteLine("Stars: " + stars);
		// If the key was never saved, 1 is shown.
		Console.WriteLine("Levels unlocked: " + PlayerPrefs.GetInt("Levels Unlocked", 1));
	}
}

/// <summary>
/// A level's race as its scene has it: one lap of six waypoints westward from the start (x = -40
/// to -240), four rivals on their lanes, coins at -60, -120 and -180, a hurdle to cross at -100 and
/// one to hit at -150, and the finish line at -235.
/// </summary>
class RaceScene
{
	internal ThirdPersonController horse;
	internal Positioner place;
	/// <summary>
	/// Slot 0 is the player's positioner; slots 1 to 4 belong to the four opponents in order.
	/// </summary>
	internal readonly Positioner[] racers = new Positioner[5];
	internal readonly hoMove[] rivals = new hoMove[4];
	internal DialoguesEventListener dialogs;
	internal CameraAnimationAtFinishPoint finish;
	internal HurldeCollision hurdle;
	internal GameObject player, wrongWay;

	static GameObject At(string name, float x, float z)
	{
		GameObject o = UnityPlayer.Blank(name);
		o.transform.position = new Vector3(x, 0, z);
		return o;
	}

	/// <summary>
	/// Waypoint `i` lies at x = -40·i. Track 1 to 6 runs from -40 to -240, and Cooldown 7 to 9 lies
	/// at -280, -320 and -360, past the finish.
	/// </summary>
	static PathManager Path(string name, float z, int from, int to)
	{
		PathManager path = Program.Script<PathManager>(name);
		path.waypoints = Enumerable.Range(from, to - from + 1).Select(i => At(name + i, -40 * i, z).transform).ToArray();
		return path;
	}

	/// <summary>
	/// The box is 1 wide along the track and 20 across it (z -10 to 10), so it spans every lane,
	/// from z = -4.5 to 4.5.
	/// </summary>
	static T Trigger<T>(string name, float x) where T : MonoBehaviour
	{
		T script = Program.Script<T>(name);
		script.transform.position = new Vector3(x, 0, 0);
		BoxCollider box = script.gameObject.AddComponent<BoxCollider>();
		box.isTrigger = true;
		box.size = new Vector3(1, 4, 20);
		return script;
	}

	internal void Build()
	{
		foreach (string name in new[] { "Music", "Crowd", "Click", "GunSound", "TimeSound", "HurdleCollide", "Snorting", "coinTarget", "ParticlePivot", "CoinSelect", "CoinsCount" })
			UnityPlayer.Blank(name);
		wrongWay = UnityPlayer.Blank("WrongDirection");
		Program.Script<TextAnimation>("Guide");
		GameObject camera = UnityPlayer.Blank("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		// A 270° turn about y points the camera's forward along -x, the way the race runs.
		camera.transform.rotation = Quaternion.Euler(new Vector3(0, 270, 0));
		PathManager track = Path("Track", 0, 1, 6);
		GameObject[] opponents = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			// Opponent `i` runs on z = 3·i - 4.5: lanes -4.5, -1.5, 1.5 and 4.5.
			opponents[i] = At("Opponent" + (i + 1), 0, 3 * i - 4.5f);
			opponents[i].tag = "Opponent";
			opponents[i].AddComponent<Rigidbody>().isKinematic = true;
			opponents[i].AddComponent<BoxCollider>();
			rivals[i] = opponents[i].AddComponent<hoMove>();
			rivals[i].pathContainer = Path("Lane" + i, 3 * i - 4.5f, 1, 6);
			racers[i + 1] = UnityPlayer.Placeholders(opponents[i].AddComponent<Positioner>());
			// Every racer's positioner shares the one `Track` path, while each rival moves along
			// its own lane path.
			racers[i + 1].pathContainer = track;
		}
		OpponentSpeedHAndler pace = Program.Script<OpponentSpeedHAndler>("Opponents");
		pace.opponentHourses = opponents;
		// The first opponent gets the highest speed, 11, down to 8 for the fourth.
		pace.speed1 = 11; pace.speed2 = 10; pace.speed3 = 9; pace.speed4 = 8;
		player = At("Player", 0, 0);
		player.tag = "Player";
		horse = UnityPlayer.Placeholders(player.AddComponent<ThirdPersonController>());
		horse.maxSpeed = 20;
		horse.timeOfGame = 60;
		horse.opponentsArray = opponents;
		// One array of ten blank textures is shared by the helmets, shirts and horse textures.
		horse.helmets = horse.shirt = horse.horseTexures = Enumerable.Range(0, 10).Select(i => new Texture()).ToArray();
		horse.finalScreen.SetActive(false);
		player.AddComponent<PositionHandler>();
		// A second mover for the player, disabled, with waypoints past the finish line and speed
		// 8.
		hoMove cooldown = player.AddComponent<hoMove>();
		cooldown.pathContainer = Path("Cooldown", 0, 7, 9);
		cooldown.speed = 8;
		cooldown.enabled = false;
		// The player's positioner is both `place` and `racers[0]`.
		place = racers[0] = UnityPlayer.Placeholders(player.AddComponent<Positioner>());
		place.pathContainer = track;
		place.player = player;
		foreach (GameObject hidden in new[] { place.star1, place.star2, place.star3, place.rateUsDialog, place.coach, place.finishPoint })
			hidden.SetActive(false);
		Program.Script<PlayersPositionHandler>("Positions").PlayersLocals = racers;
		dialogs = Program.Script<DialoguesEventListener>("Dialogs");
		foreach (float x in new float[] { -60, -120, -180 })
			Trigger<rotateCoin>("Coin", x).animation.AddClip(new AnimationClip { length = 1 }, "CoinAnimation");
		place.Hurdles = UnityPlayer.Blank("Hurdles");
		Trigger<HurdleCrossCheck>("HurdleCross", -100).transform.parent = place.Hurdles.transform;
		hurdle = Trigger<HurldeCollision>("Hurdle", -150);
		hurdle.transform.parent = place.Hurdles.transform;
		// This jump trigger sits at x = -150, the same spot as the hurdle to hit, and both are
		// children of `Hurdles`.
		Trigger<ColliderChecker>("HurdleJump", -150).transform.parent = place.Hurdles.transform;
		finish = Trigger<CameraAnimationAtFinishPoint>("Finish", -235);
		finish.player = player;
		finish.camera1.SetActive(false);
	}
}
