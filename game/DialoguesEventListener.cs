/*
 * Drives the in-race UI: pause and resume, advancing through the numbered race scenes, restart,
 * returning to menus, and starting the race. Pausing mutes and pauses the AudioListener and sets
 * Time.timeScale to 0. Progress lives in PlayerPrefs: "Scene" holds the current race scene, and
 * "raceHourse" plus the "Horse" number says whether the selected horse may race. isPauseClicked
 * stops repeated pause requests from stacking. The exit paths restore timeScale to 1 because that
 * global setting outlives scene loads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DialoguesEventListener : MonoBehaviour {
	public GameObject pauseMenu;
	public GameObject dontHaveRaces;
	bool isPauseClicked;
	GameObject musicInGame;
	GameObject clickSound;
	GameObject gunSound;
	GameObject timeSound;
	GameObject crowdInGame;
	// Use this for initialization
	void Awake () {
		// AudioListener state is global and survives scene loads, so it is reset here; a scene
		// reloaded while paused (as restartClicked does) plays sound again.
		AudioListener.volume = 1;
		AudioListener.pause = false;
		// Find returns null when no active object has the name, and that null is what the later
		// Music calls receive.
		musicInGame = GameObject.Find ("Music");
		crowdInGame = GameObject.Find ("Crowd");
		clickSound = GameObject.Find("Click");
		gunSound = GameObject.Find ("GunSound");
		timeSound = GameObject.Find ("TimeSound");
		Music.playBackgroundMusic (musicInGame);
		pauseMenu.SetActive (false);
	}

	public void pauseClicked()
	{
		Music.playButtonSound (clickSound);
		// Only the first click while unpaused shows ad slot 3 and freezes the game. Later clicks
		// just play the click sound until resumeClicked clears the flag.
		if (!isPauseClicked) {
			ConsoliPELDERIXUtills.showAd(3);
			StopGameState ();
			isPauseClicked = true;
			pauseMenu.SetActive (true);
		}
	}

	public void StopGameState () {
		Debug.Log ("Audio Listener disabled");
		AudioListener.volume = 0;
		AudioListener.pause = true;
		// A timeScale of 0 halts scaled time and physics steps until ResumeGameState or a menu
		// action sets it back to 1.
		Time.timeScale = 0;
	}
	
	public void ResumeGameState () {
		Debug.Log ("Audio Listener enabled");
		AudioListener.volume = 1;
		AudioListener.pause = false;
		Time.timeScale = 1;
	}

	public void nextClicked()
	{
		Music.playButtonSound (clickSound);
		var currentSceneName = PlayerPrefs.GetString("Scene");
		// Horse defaults to 1, and the key is built from it: horse 3 reads "raceHourse3". That key
		// defaults to 0, so a horse with no stored value cannot race.
		int horseNum = PlayerPrefs.GetInt("Horse", 1);
		string raceHourse = "raceHourse" + horseNum;
		print (raceHourse); 
		int canRun = PlayerPrefs.GetInt (raceHourse);
		if (canRun > 0) {
			print ("can have this racing ");
			// Each branch stores the next scene name before loading it, so the next call continues
			// from there; "scene4" stores and loads "scene5". "scene30" stores and reloads itself.
			// Any other value, such as "HorseStable", matches no branch and loads nothing.
			if (currentSceneName == "scene1") {
				PlayerPrefs.SetString("Scene",  "scene2");
				Application.LoadLevel("scene2");
			} else if (currentSceneName == "scene2") {
				PlayerPrefs.SetString("Scene", "scene3");
				Application.LoadLevel("scene3");
			} else if (currentSceneName == "scene3") {
				PlayerPrefs.SetString("Scene", "scene4");
				Application.LoadLevel("scene4");
			}else if (currentSceneName == "scene4") {
				PlayerPrefs.SetString("Scene", "scene5");
				Application.LoadLevel("scene5");
			}else if (currentSceneName == "scene5") {
				PlayerPrefs.SetString("Scene", "scene6");
				Application.LoadLevel("scene6");
			}else if (currentSceneName == "scene6") {
				PlayerPrefs.SetString("Scene", "scene7");
				Application.LoadLevel("scene7");
			}else if (currentSceneName == "scene7") {
				PlayerPrefs.SetString("Scene", "scene8");
				Application.LoadLevel("scene8");
			}else if (currentSceneName == "scene8") {
				PlayerPrefs.SetString("Scene", "scene9");
				Application.LoadLevel("scene9");
			}else if (currentSceneName == "scene9") {
				PlayerPrefs.SetString("Scene", "scene10");
				Application.LoadLevel("scene10");
			}else if (currentSceneName == "scene10") {
				PlayerPrefs.SetString("Scene", "scene11");
				Application.LoadLevel("scene11");
			}else if (currentSceneName == "scene11") {
				PlayerPrefs.SetString("Scene", "scene12");
				Application.LoadLevel("scene12");
			}else if (currentSceneName == "scene12") {
				PlayerPrefs.SetString("Scene", "scene13");
				Application.LoadLevel("scene13");
			}else if (currentSceneName == "scene13") {
				PlayerPrefs.SetString("Scene", "scene14");
				Application.LoadLevel("scene14");
			}else if (currentSceneName == "scene14") {
				PlayerPrefs.SetString("Scene", "scene15");
				Application.LoadLevel("scene15");
			}else if (currentSceneName == "scene15") {
				PlayerPrefs.SetString("Scene", "scene16");
				Application.LoadLevel("scene16");
			}else if (currentSceneName == "scene16") {
				PlayerPrefs.SetString("Scene", "scene17");
				Application.LoadLevel("scene17");
			}else if (currentSceneName == "scene17") {
				PlayerPrefs.SetString("Scene", "scene18");
				Application.LoadLevel("scene18");
			}else if (currentSceneName == "scene18") {
				PlayerPrefs.SetString("Scene", "scene19");
				Application.LoadLevel("scene19");
			}else if (currentSceneName == "scene19") {
				PlayerPrefs.SetString("Scene", "scene20");
				Application.LoadLevel("scene20");
			}else if (currentSceneName == "scene20") {
				PlayerPrefs.SetString("Scene", "scene21");
				Application.LoadLevel("scene21");
			}else if (currentSceneName == "scene21") {
				PlayerPrefs.SetString("Scene", "scene22");
				Application.LoadLevel("scene22");
			}else if (currentSceneName == "scene22") {
				PlayerPrefs.SetString("Scene", "scene23");
				Application.LoadLevel("scene23");
			}else if (currentSceneName == "scene23") {
				PlayerPrefs.SetString("Scene", "scene24");
				Application.LoadLevel("scene24");
			}else if (currentSceneName == "scene24") {
				PlayerPrefs.SetString("Scene", "scene25");
				Application.LoadLevel("scene25");
			}else if (currentSceneName == "scene25") {
				PlayerPrefs.SetString("Scene", "scene26");
				Application.LoadLevel("scene26");
			}else if (currentSceneName == "scene26") {
				PlayerPrefs.SetString("Scene", "scene27");
				Application.LoadLevel("scene27");
			}else if (currentSceneName == "scene27") {
				PlayerPrefs.SetString("Scene", "scene28");
				Application.LoadLevel("scene28");
			}else if (currentSceneName == "scene28") {
				PlayerPrefs.SetString("Scene", "scene29");
				Application.LoadLevel("scene29");
			}else if (currentSceneName == "scene29") {
				PlayerPrefs.SetString("Scene", "scene30");
				Application.LoadLevel("scene30");
			}else if (currentSceneName == "scene30") {
				PlayerPrefs.SetString("Scene", "scene30");
				Application.LoadLevel("scene30");
			}
		} else {
			// A horse that cannot race gets the dialog instead of a scene change.
			dontHaveRaces.SetActive (true);
		}
		
	}

	public void backToMainMenuOnSelect() {
		dontHaveRaces.SetActive (false);
		PlayerPrefs.SetString("Scene",  "HorseStable");
		Application.LoadLevel ("HorseStable");
	}
	public void resumeClicked()
	{
		Music.playButtonSound (clickSound);
		ResumeGameState ();
		pauseMenu.SetActive (false);
		isPauseClicked = false;
	}

	public void homeClicked()
	{
		// The per-race totals and both static hurdle counters are zeroed here, because static
		// fields keep their values across LoadLevel.
		PlayerPrefs.SetInt("TotalCalculation", 0);
		PlayerPrefs.SetInt("CoinsCount", 0);
		Music.playButtonSound (clickSound);
		isPauseClicked = false;
		Debug.Log ("Audio Listener enabled");
		// timeScale is restored before loading MainMenu; otherwise the menu would open frozen. Ad
		// slot 1 is shown on the way out.
		Time.timeScale = 1;
		HurdleCrossCheck.counter = 0;
		HurldeCollision.counter = 0;
		ConsoliPELDERIXUtills.showAd (1);
		Application.LoadLevel ("MainMenu");
	}


	public void restartClicked()
	{
		int horseNum = PlayerPrefs.GetInt("Horse", 1);
		string raceHourse = "raceHourse" + horseNum;
		print (raceHourse); 
		int canRun = PlayerPrefs.GetInt (raceHourse);
		// This is the same horse check as nextClicked. If it passes, the current level index
		// reloads with counters cleared; otherwise the dialog is shown.
		if (canRun > 0) {
			print ("can have this racing ");
			PlayerPrefs.SetInt("TotalCalculation", 0);
			PlayerPrefs.SetInt("CoinsCount", 0);
			Music.playButtonSound (clickSound);
			isPauseClicked = false;
			Debug.Log ("Audio Listener enabled");
			// Only timeScale is restored here; the AudioListener pause is undone by Awake in the
			// reloaded scene.
			Time.timeScale = 1;
			HurdleCrossCheck.counter = 0;
			HurldeCollision.counter = 0;
			Application.LoadLevel (Application.loadedLevel);
		} else {
			dontHaveRaces.SetActive (true);
		}
		
	}

	public void startGame()
	{
		PlayerPrefs.SetInt("TotalCalculation", 0);
		// GameOver is cleared and coins reset before the Player object is told to start.
		PlayerPrefsX.SetBool("GameOver", false);
		PlayerPrefs.SetInt("CoinsCount", 0);
		Music.playSound (gunSound);
		GameObject player = GameObject.Find ("Player");
		// SendMessage invokes startGame and then setBoolean on the Player's components, passing
		// the stored "music" flag as the argument.
		player.SendMessage ("startGame");
		player.SendMessage ("setBoolean", PlayerPrefsX.GetBool("music"));
	}

	public void playTimeSound()
	{
		Music.playSound (timeSound);
	}
}
