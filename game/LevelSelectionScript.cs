/*
 * Drives the league and level selection screen: the player picks one of three leagues, then sees
 * that league's ten level cards two at a time across five pages. Progress comes from the
 * PlayerPrefs key "Levels Unlocked", read into totalUnlockedLevels in Awake and read again
 * directly in setLevelCards. showLeague stores the chosen league in both leagueNumber and
 * PlayerPrefs before calling showLevels, because the lock, page and card methods branch on that
 * value. The arrow buttons move levelCards by one page and redraw it. A level click records the
 * chosen scene and shows the loading object.
 */
using UnityEngine;

public class LevelSelectionScript : MonoBehaviour
{
	private int totalUnlockedLevels;
	public GameObject leftButton, rightButton, dontHaveRaces;
	/// <summary>
	/// Each array holds ten cards; page k shows indices 2k-2 and 2k-1, so page 3 shows indices 4
	/// and 5, which are levels 5 and 6 of that league.
	/// </summary>
	public GameObject[] League1, League2, League3;
	/// <summary>
	/// One lock object per level card in the matching league; a lock is only ever hidden here,
	/// never shown again.
	/// </summary>
	public GameObject[] Locks, LocksLeague2, LocksLeague3;
	public GameObject loading, loadingMM;
	/// <summary>
	/// Current page, 1 to 5; it stays 0 until setLevelCards first runs.
	/// </summary>
	private int levelCards;
	/// <summary>
	/// Stays 0 until showLeague sets it, so every league branch is skipped before then.
	/// </summary>
	private int leagueNumber;
	public GameObject league1, league2, league3, mainLeague;
	public UnityEngine.UI.Text boardText;
	public GameObject HomeButton, StableButton, LeaguesButton;
	public tutorialScript tutorialScriptHandler;

	/// <summary>
	/// Returns to the league picker: hides the arrows and all league panels, and hides the Leagues
	/// button because that screen is already showing.
	/// </summary>
	public void showLeagueScreen()
	{
		leftButton.SetActive (false);
		rightButton.SetActive (false);
		league1.SetActive (false);
		league2.SetActive (false);
		league3.SetActive (false);
		mainLeague.SetActive (true);
		boardText.text = "Leagues Selection";
		LeaguesButton.SetActive (false);
	}

	void Start()
	{
		boardText.text = "Leagues Selection";
		LeaguesButton.SetActive (false);
		leftButton.SetActive (false);
		rightButton.SetActive (false);
	}

	/// <summary>
	/// Leagues 2 and 3 open only when a specific grandchild of mainLeague is inactive in the
	/// hierarchy; otherwise nothing changes, and only leagueNumber and the stored key are updated.
	/// </summary>
	public void showLeague(int leagueNum)
	{
		leagueNumber = leagueNum;
		// Persisted because unCheckAll and the arrow handlers read the league from PlayerPrefs
		// rather than from the field.
		PlayerPrefs.SetInt ("leagueNumber", leagueNum);
		if (leagueNum == 1) {
			league1.SetActive (true);
			league2.SetActive (false);
			league3.SetActive (false);
			mainLeague.SetActive (false);
			showLevels ();

			// The tutorial prompt runs only for league 1 and only while TutorialGuide is 0;
			// LevelButtonClick on level 1 sets it to 1.
			if(PlayerPrefs.GetInt("TutorialGuide",0) == 0){
				tutorialScriptHandler.levelTextAndSound ();
			}

		} else if (leagueNum == 2 && !(mainLeague.transform.GetChild (0).GetChild (1).GetChild (0).gameObject).activeInHierarchy) {
			league1.SetActive (false);
			league2.SetActive (true);
			league3.SetActive (false);
			mainLeague.SetActive (false);
			showLevels ();
		} else if (leagueNum == 3 && !(mainLeague.transform.GetChild (0).GetChild (2).GetChild (0).gameObject).activeInHierarchy) {
			league1.SetActive (false);
			league2.SetActive (false);
			league3.SetActive (true);
			mainLeague.SetActive (false);
			showLevels ();
		}
	}

	/// <summary>
	/// Order matters: locks are cleared first, then the page is picked from progress, then that
	/// page is drawn. The title and Leagues button switch to the level view.
	/// </summary>
	void showLevels()
	{
		CheckUnlockedLevels ();
		setLevelCards ();
		showUnlockedLevel ();
		boardText.text = "Level Selection";
		LeaguesButton.SetActive (true);
	}
	void Awake()
	{
		// Read once here, so a change to the key during this scene isn't seen by
		// CheckUnlockedLevels or LevelButtonClick.
		totalUnlockedLevels = PlayerPrefs.GetInt("Levels Unlocked", 1);
		print ("league number is  :" + leagueNumber);
		ConsoliAds.Instance.LogScreen ("Level Selection Scene");
	}

	void Update()
	{
		
	}

	/// <summary>
	/// Picks the page that holds the newest unlocked level, two levels per page, offset by 10 per
	/// league. Example: league 2 with 15 unlocked gives page 3, showing levels 15 and 16. If the
	/// count falls outside the league's range, such as league 1 with 15 unlocked, levelCards keeps
	/// its previous value.
	/// </summary>
	void setLevelCards()
	{
		if (leagueNumber == 1) {
			if (PlayerPrefs.GetInt ("Levels Unlocked", 1) == 1 || PlayerPrefs.GetInt ("Levels Unlocked", 1) == 2) {
				levelCards = 1;
			} else if (PlayerPrefs.GetInt ("Levels Unlocked", 1) == 3 || PlayerPrefs.GetInt ("Levels Unlocked", 1) == 4) {
				levelCards = 2;
			} else if (PlayerPrefs.GetInt ("Levels Unlocked", 1) == 5 || PlayerPrefs.GetInt ("Levels Unlocked", 1) == 6) {
				levelCards = 3;
			} else if (PlayerPrefs.GetInt ("Levels Unlocked", 1) == 7 || PlayerPrefs.GetInt ("Levels Unlocked", 1) == 8) {
				levelCards = 4;
			} else if (PlayerPrefs.GetInt ("Levels Unlocked", 1) == 9 || PlayerPrefs.GetInt ("Levels Unlocked", 1) == 10) {
				levelCards = 5;
			}
		} else if (leagueNumber == 2) {
			if (PlayerPrefs.GetInt ("Levels Unlocked", 1) == 11 || PlayerPrefs.GetInt ("Levels Unlocked", 1) == 12) {
				levelCards = 1;
			} else if (PlayerPrefs.GetInt ("Levels Unlocked", 1) == 13 || PlayerPrefs.GetInt ("Levels Unlocked", 1) == 14) {
				levelCards = 2;
			} else if (PlayerPrefs.GetInt ("Levels Unlocked", 1) == 15 || PlayerPrefs.GetInt ("Levels Unlocked", 1) == 16) {
				levelCards = 3;
			} else if (PlayerPrefs.GetInt ("Levels Unlocked", 1) == 17 || PlayerPrefs.GetInt ("Levels Unlocked", 1) == 18) {
				levelCards = 4;
			} else if (PlayerPrefs.GetInt ("Levels Unlocked", 1) == 19 || PlayerPrefs.GetInt ("Levels Unlocked", 1) == 20) {
				levelCards = 5;
			}
		} else if (leagueNumber == 3) {
			if (PlayerPrefs.GetInt ("Levels Unlocked", 1) == 21 || PlayerPrefs.GetInt ("Levels Unlocked", 1) == 22) {
				levelCards = 1;
			} else if (PlayerPrefs.GetInt ("Levels Unlocked", 1) == 23 || PlayerPrefs.GetInt ("Levels Unlocked", 1) == 24) {
				levelCards = 2;
			} else if (PlayerPrefs.GetInt ("Levels Unlocked", 1) == 25 || PlayerPrefs.GetInt ("Levels Unlocked", 1) == 26) {
				levelCards = 3;
			} else if (PlayerPrefs.GetInt ("Levels Unlocked", 1) == 27 || PlayerPrefs.GetInt ("Levels Unlocked", 1) == 28) {
				levelCards = 4;
			} else if (PlayerPrefs.GetInt ("Levels Unlocked", 1) == 29 || PlayerPrefs.GetInt ("Levels Unlocked", 1) == 30) {
				levelCards = 5;
			}
		}
		// Before any page has been set, an out-of-range count falls back to the first page.
		if(levelCards == 0){
			levelCards = 1;
		}
	}

	/// <summary>
	/// Hides every card of the league, then shows the two cards for levelCards. The left arrow is
	/// hidden on page 1 and the right arrow on page 5. That is what keeps the arrow handlers inside
	/// 1 to 5. Any other page value leaves all cards hidden.
	/// </summary>
	void showUnlockedLevel()
	{
		unCheckAll ();
		if (leagueNumber == 1) {
			if (levelCards == 1) {
				
				League1 [0].SetActive (true);
				League1 [1].SetActive (true);
				leftButton.SetActive (false);
				rightButton.SetActive (true);
					
			} else if (levelCards == 2) {
				
				League1 [2].SetActive (true);
				League1 [3].SetActive (true);
				leftButton.SetActive (true);
				rightButton.SetActive (true);

			} else if (levelCards == 3) {
			
				League1 [4].SetActive (true);
				League1 [5].SetActive (true);
				leftButton.SetActive (true);
				rightButton.SetActive (true);

			} else if (levelCards == 4) {
			
				League1 [6].SetActive (true);
				League1 [7].SetActive (true);
				leftButton.SetActive (true);
				rightButton.SetActive (true);

			} else if (levelCards == 5) {
			
				League1 [8].SetActive (true);
				League1 [9].SetActive (true);
				leftButton.SetActive (true);
				rightButton.SetActive (false);
				
			}
		
		} else if (leagueNumber == 2) {
			if (levelCards == 1) {
				
				League2 [0].SetActive (true);
				League2 [1].SetActive (true);
				leftButton.SetActive (false);
				rightButton.SetActive (true);
				
			} else if (levelCards == 2) {
				
				League2 [2].SetActive (true);
				League2 [3].SetActive (true);
				leftButton.SetActive (true);
				rightButton.SetActive (true);
				
			} else if (levelCards == 3) {
				
				League2 [4].SetActive (true);
				League2 [5].SetActive (true);
				leftButton.SetActive (true);
				rightButton.SetActive (true);
				
			} else if (levelCards == 4) {
				
				League2 [6].SetActive (true);
				League2 [7].SetActive (true);
				leftButton.SetActive (true);
				rightButton.SetActive (true);
				
			} else if (levelCards == 5) {
				
				League2 [8].SetActive (true);
				League2 [9].SetActive (true);
				leftButton.SetActive (true);
				rightButton.SetActive (false);
				
			}
		} else if (leagueNumber == 3) {
			if (levelCards == 1) {
				
				League3 [0].SetActive (true);
				League3 [1].SetActive (true);
				leftButton.SetActive (false);
				rightButton.SetActive (true);
				
			} else if (levelCards == 2) {
				
				League3 [2].SetActive (true);
				League3 [3].SetActive (true);
				leftButton.SetActive (true);
				rightButton.SetActive (true);
				
			} else if (levelCards == 3) {
				
				League3 [4].SetActive (true);
				League3 [5].SetActive (true);
				leftButton.SetActive (true);
				rightButton.SetActive (true);
				
			} else if (levelCards == 4) {
				
				League3 [6].SetActive (true);
				League3 [7].SetActive (true);
				leftButton.SetActive (true);
				rightButton.SetActive (true);
				
			} else if (levelCards == 5) {
				
				League3 [8].SetActive (true);
				League3 [9].SetActive (true);
				leftButton.SetActive (true);
				rightButton.SetActive (false);
				
			}
		}
	}

	/// <summary>
	/// levelCards is lowered without a bound check; the range holds only because showUnlockedLevel
	/// hides this button on page 1.
	/// </summary>
	public void leftButtonClicked()
	{
		int leagueNum = PlayerPrefs.GetInt ("leagueNumber", 1);
		CheckUnlockedLevels ();
		audio.Play ();
		levelCards--;
		showUnlockedLevel ();
		Debug.Log ("League Number = " + leagueNum + " Level Cards = " + levelCards);
		
	}

	/// <summary>
	/// Mirrors leftButtonClicked; the right arrow is hidden on page 5.
	/// </summary>
	public void rightButtonClicked()
	{
		int leagueNum = PlayerPrefs.GetInt ("leagueNumber", 1);
		CheckUnlockedLevels ();
		audio.Play ();	
		levelCards++;
		showUnlockedLevel ();
		Debug.Log ("League Number = " + leagueNum + " Level Cards = " + levelCards);
		
	}

	/// <summary>
	/// Uses the stored league key, which showLeague keeps equal to leagueNumber.
	/// </summary>
	void unCheckAll()
	{
		int leagueNum = PlayerPrefs.GetInt ("leagueNumber", 1);
		print ("league number is " + leagueNum);
		if (leagueNum == 1) {
			foreach (GameObject g in League1) {
				g.SetActive (false);
			}
		} else if (leagueNum == 2) {
			foreach (GameObject g in League2) {
				g.SetActive (false);
			}
		} else if (leagueNum == 3) {
			foreach (GameObject g in League3) {
				g.SetActive (false);
			}
		}
		

	}

	/// <summary>
	/// Hides the lock of each unlocked level. Example: with 13 unlocked in league 2, i runs 0 to 2
	/// (levels 11 to 13). League 1 clears lock i while i + 1 is below the total and loops over
	/// indices 0 to 8.
	/// </summary>
	void CheckUnlockedLevels ()
	{
		if (leagueNumber == 1) {
			for (int i = 0; i <= 8; i++) {
				if (i + 1 < totalUnlockedLevels) {
					Locks [i].SetActive (false);
				}
			}
		} else if (leagueNumber == 2) {
			for (int i = 0; i <= 9; i++) {
				if (i + 11 <= totalUnlockedLevels) {
					LocksLeague2 [i].SetActive (false);
				}
			}
		} else if (leagueNumber == 3) {
			for (int i = 0; i <= 9; i++) {
				if (i + 21 <= totalUnlockedLevels) {
					print ("league3 : " + i);
					LocksLeague3 [i].SetActive (false);
				}
			}
		}
	}

	/// <summary>
	/// destination 0 goes to the stable. Any other value shows an ad and returns to the main menu.
	/// </summary>
	public void BackButtonClick(int destination)
	{
		audio.Play ();
		if (destination == 0) {
			PlayerPrefs.SetString("Scene", "HorseStable");
			loadingMM.SetActive(true);
			Application.LoadLevel("HorseStable");
		} else {
			ConsoliPELDERIXUtills.showAd (1);
			PlayerPrefs.SetString("Scene", "MainMenu");
			loadingMM.SetActive(true);
			Application.LoadLevel("MainMenu");	
		}
	}

	/// <summary>
	/// A race needs a nonzero stored horse number and a positive race count for that horse.
	/// Otherwise the no-races panel is shown.
	/// </summary>
	public void LevelButtonClick(int levelNum)
	{
		print ("Level#" + levelNum + " " + totalUnlockedLevels);
		audio.Play();
		int horseNum = PlayerPrefs.GetInt ("Horse", 1);
		string racesremaining = "raceHourse" + horseNum;
		print (racesremaining);
		// A missing race count defaults to 1, so a horse with no saved count can still race.
		int races = PlayerPrefs.GetInt (racesremaining, 1);
		print (races);
		if (races > 0 && horseNum!=0) {
			
			print ("can have this racing ");
			
			// A locked level returns before the tutorial flag below is set.
			if (levelNum > totalUnlockedLevels) {
				return;
			}
			
			string idString = "scene" + levelNum.ToString ();
			GameConstants.level = "Level" + levelNum;
			PlayerPrefs.SetInt ("CurrentLevel", levelNum);
			// The Scene key is what runAnimation's loader reads when the loading object runs it.
			PlayerPrefs.SetString ("Scene", idString);

			loading.SetActive (true);
		} else {
			dontHaveRaces.SetActive (true);
		}

		if (levelNum == 1 && PlayerPrefs.GetInt ("TutorialGuide", 0) == 0)
		{
			PlayerPrefs.SetInt ("TutorialGuide", 1);
		}
	
	}

	/// <summary>
	/// Closes the no-races panel and loads the HorseStable scene directly.
	/// </summary>
	public void backToMainMenuOnSelect()
	{
		dontHaveRaces.SetActive (false);
		PlayerPrefs.SetString("Scene", "HorseStable");
		loadingMM.SetActive(true);
		Application.LoadLevel("HorseStable");
	}

	public void incentivizeUsers()
	{
	}

	void OnApplicationQuit()
	{
		Debug.Log ("   *****   Unity3D :     OnApplicationQuit()    called");
	}

	void OnApplicationPause(bool isPaused)
	{
		
	}

	void OnApplicationResume(bool isPaused)
	{
		
	}


}
