/*
 * Tests for the level selection screen, the league menu and the script that seeds and loads horse
 * upgrades, run on a simulated Unity player. Each test seeds PlayerPrefs, loads a scene whose
 * setup callback builds the script and the objects it refers to, runs a frame so the script
 * starts, then calls its button handlers. It then checks which objects are active, what the board
 * and guide show, and which preferences and scenes result. Levels and Launch build the scenes, and
 * Active and StarsLit turn objects into bool arrays that Assert.Equal can compare.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest
{
	/// <summary>
	/// Adds a blank object under parent, so scripts that walk a card's children by index find them.
	/// </summary>
	static GameObject Child(string name, GameObject parent)
	{
		GameObject o = UnityPlayer.Blank(name);
		o.transform.parent = parent.transform;
		return o;
	}

	/// <summary>
	/// Reads activeSelf, not activeInHierarchy, so a hidden parent does not change the result.
	/// </summary>
	static bool[] Active(params GameObject[] objects)
	{
		return objects.Select(o => o.activeSelf).ToArray();
	}

	// The level selection with the given progress and stars per level (scene1Stars...), its league
	// cards each holding a lock, a star card for each league-1 level, and the tutorial.
	static LevelSelectionScript Levels(int unlocked, int[] stars, out LevelSelectionStarScript starScript)
	{
		// stars[0] becomes scene1Stars, so stars[i] is the stars of level i + 1.
		PlayerPrefs.SetInt("Levels Unlocked", unlocked);
		for (int i = 0; i < stars.Length; i++)
			PlayerPrefs.SetInt("scene" + (i + 1) + "Stars", stars[i]);
		LevelSelectionScript levels = null;
		LevelSelectionStarScript starsShown = null;
		UnityPlayer.LoadScene("LevelSelection", () => {
			// Created first, so TextAnimation.instance exists for the tutorial's guide text.
			Script<TextAnimation>("Guide");
			levels = Script<LevelSelectionScript>("LevelSelection");
			tutorialScript tutorial = levels.tutorialScriptHandler = Script<tutorialScript>("Tutorial");
			// Both cards get a looping clip named levelCardAnim, which the tutorial test checks
			// with IsPlaying.
			foreach (GameObject card in new[] { tutorial.leagueCard, tutorial.levelCard })
				card.GetComponent<Animation>().AddClip(new AnimationClip { name = "levelCardAnim", wrapMode = WrapMode.Loop }, "levelCardAnim");
			// Blanks appends the index to the name, so league 2's objects are Level10 to Level19
			// and league 3's are Level20 to Level29.
			levels.League1 = Blanks("Level", 10, false);
			levels.League2 = Blanks("Level1", 10, false);
			levels.League3 = Blanks("Level2", 10, false);
			// League 1 has nine locks and the other leagues ten; every level and lock starts
			// hidden or shown so a test can see what the script changes.
			levels.Locks = Blanks("Lock", 9, true);
			levels.LocksLeague2 = Blanks("Lock1", 10, true);
			levels.LocksLeague3 = Blanks("Lock2", 10, true);
			foreach (GameObject o in new[] { levels.loading, levels.loadingMM, levels.dontHaveRaces, levels.league1, levels.league2, levels.league3 })
				o.SetActive(false);
			GameObject cards = Child("Leagues", levels.mainLeague);
			starsShown = Script<LevelSelectionStarScript>("Stars");
			// ToArray builds all three league cards before Skip(1) drops the first lock, so
			// leagueLocks holds only the locks of leagues 2 and 3.
			starsShown.leagueLocks = Enumerable.Range(1, 3).Select(i => Child("Lock", Child("League" + i, cards))).ToArray().Skip(1).ToArray();
			starsShown.leagueStars = Blanks("LeagueStars", 3, true).Select(o => o.GetComponent<Text>()).ToArray();
			starsShown.Stars = Blanks("Card", 10, true);
			// Each card gets four children, Star0 to Star3, all unlit; StarsLit checks only
			// children 1 to 3.
			foreach (GameObject card in starsShown.Stars)
				for (int i = 0; i < 4; i++)
					Child("Star" + i, card).GetComponent<Image>().enabled = false;
		});
		// The frame starts the scripts, which read the progress and stars seeded above.
		UnityPlayer.Frame();
		starScript = starsShown;
		return levels;
	}

	static LevelSelectionScript Levels(int unlocked, params int[] stars)
	{
		LevelSelectionStarScript starScript;
		return Levels(unlocked, stars, out starScript);
	}

	static bool[] StarsLit(GameObject card)
	{
		return Enumerable.Range(1, 3).Select(i => card.transform.GetChild(i).GetComponent<Image>().enabled).ToArray();
	}

	/// <summary>
	/// TutorialGuide 1 keeps the tutorial out of the way. Progress 3 with 3 and 2 stars gives a
	/// league-1 total of 5. Page 2 shows levels 3 and 4, and lock 2 stays until level 4 opens.
	/// </summary>
	[Fact]
	public void LevelSelectionShowsStarsAndPagesAndStartsUnlockedLevels()
	{
		PlayerPrefs.SetInt("TutorialGuide", 1);
		LevelSelectionStarScript stars;
		LevelSelectionScript levels = Levels(3, new[] { 3, 2 }, out stars);
		Assert.Equal("Leagues Selection", levels.boardText.text);
		Assert.Equal(new[] { true, true, true }, StarsLit(stars.Stars[0]));
		Assert.Equal(new[] { true, true, false }, StarsLit(stars.Stars[1]));
		Assert.Equal(new[] { true, false, false }, Active(stars.Stars[2], stars.Stars[3], stars.Stars[9]));
		Assert.Equal("5", stars.leagueStars[0].text);
		levels.showLeague(1);
		Assert.Equal("Level Selection", levels.boardText.text);
		Assert.False(levels.mainLeague.activeSelf);
		Assert.Equal(new[] { false, false, true, true, false }, Active(levels.League1.Take(5).ToArray()));
		Assert.Equal(new[] { false, false, true }, Active(levels.Locks.Take(3).ToArray()));
		Assert.True(levels.leftButton.activeSelf && levels.rightButton.activeSelf);
		levels.leftButtonClicked();
		Assert.Equal(new[] { true, true, false }, Active(levels.League1.Take(3).ToArray()));
		Assert.False(levels.leftButton.activeSelf);
		levels.rightButtonClicked();
		// Level 4 is still locked, so the click starts no loading; level 3 then loads scene3.
		levels.LevelButtonClick(4);
		Assert.False(levels.loading.activeSelf);
		levels.LevelButtonClick(3);
		Assert.True(levels.loading.activeSelf);
		Assert.Equal("scene3", PlayerPrefs.GetString("Scene"));
		Assert.Equal(3, PlayerPrefs.GetInt("CurrentLevel"));
		Assert.Equal("Level3", GameConstants.level);
		// Registering the scenes lets the back buttons load them; button 1 also shows ad 1.
		UnityPlayer.AddScene("HorseStable", () => { });
		UnityPlayer.AddScene("MainMenu", () => { });
		levels.BackButtonClick(0);
		Assert.Equal("HorseStable", PlayerPrefs.GetString("Scene"));
		levels.BackButtonClick(1);
		Assert.Equal(new[] { 1 }, ConsoliAds.Instance.adsShown);
		UnityPlayer.Frame();
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void LeaguesTwoAndThreeOpenAt20And25Stars()
	{
		// League 1 sums to 9 × 2 + 1 = 19 and levels 11 to 19 to 8 × 3 + 0 = 24, so both totals
		// are one short and neither league opens.
		int[] stars = Enumerable.Repeat(2, 9).Concat(new[] { 1 }).Concat(Enumerable.Repeat(3, 8)).Concat(new[] { 0 }).ToArray();
		LevelSelectionStarScript starScript;
		LevelSelectionScript levels = Levels(20, stars, out starScript);
		Assert.Equal(new[] { "19", "24" }, starScript.leagueStars.Take(2).Select(t => t.text));
		levels.showLeague(2);
		levels.showLeague(3);
		Assert.Equal(new[] { true, false, false }, Active(levels.mainLeague, levels.league2, levels.league3));
		// Raising scene10Stars and scene19Stars by one brings the totals to 20 and 25.
		stars[9] = 2;
		stars[18] = 1;
		levels = Levels(20, stars);
		levels.showLeague(2);
		Assert.Equal(new[] { false, true, false }, Active(levels.mainLeague, levels.league2, levels.league3));
		levels.showLeagueScreen();
		Assert.Equal(new[] { true, false, false, false }, Active(levels.mainLeague, levels.league2, levels.leftButton, levels.rightButton));
		Assert.Equal("Leagues Selection", levels.boardText.text);
		levels.showLeague(3);
		Assert.Equal(new[] { false, false, true }, Active(levels.mainLeague, levels.league2, levels.league3));
	}

	// Page n of a league shows its levels 2n-1 and 2n; a league that progress has passed keeps the
	// page last shown. Lock i of league 1 hides from level i + 2 on, of league 2 from level i + 11.
	[Fact]
	public void ProgressChoosesThePageAndClearsTheLocks()
	{
		// Progress 15 is level 5 of league 2, so page 3 shows League2[4] and [5]; lock 4 hides
		// from level 15, lock 5 only from level 16.
		LevelSelectionScript levels = Levels(15, Enumerable.Repeat(2, 10).ToArray());
		levels.showLeague(2);
		Assert.Equal(new[] { false, false, false, false, true, true, false }, Active(levels.League2.Take(7).ToArray()));
		Assert.Equal(new[] { false, true }, Active(levels.LocksLeague2[4], levels.LocksLeague2[5]));
		// Two pages right reach page 5, the last, which hides the right button.
		levels.rightButtonClicked();
		levels.rightButtonClicked();
		Assert.Equal(new[] { true, true, true, false }, Active(levels.League2[8], levels.League2[9], levels.leftButton, levels.rightButton));
		levels.showLeagueScreen();
		levels.showLeague(1);
		Assert.Equal(new[] { false, true, true }, Active(levels.League1[7], levels.League1[8], levels.League1[9]));
		Assert.DoesNotContain(true, Active(levels.Locks));
		Assert.DoesNotContain(false, Active(levels.LocksLeague3));
	}

	[Fact]
	public void LevelStartNeedsRacesLeftAndLevelOneEndsTheTutorial()
	{
		// Horse 2 has no races left. The click shows the no-races dialog and starts no load, but
		// TutorialGuide is still set to 1.
		PlayerPrefs.SetInt("Horse", 2);
		PlayerPrefs.SetInt("raceHourse2", 0);
		LevelSelectionScript levels = Levels(1);
		levels.LevelButtonClick(1);
		Assert.True(levels.dontHaveRaces.activeSelf);
		Assert.False(levels.loading.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("TutorialGuide"));
		UnityPlayer.AddScene("HorseStable", () => { });
		levels.backToMainMenuOnSelect();
		Assert.False(levels.dontHaveRaces.activeSelf);
		UnityPlayer.Frame();
		Assert.Equal("HorseStable", Application.loadedLevelName);
	}

	[Fact]
	public void LevelSelectionTutorialPointsToTheCardsUntilSkipped()
	{
		// Without TutorialGuide the tutorial runs and the guide points at the league card.
		LevelSelectionScript levels = Levels(1);
		tutorialScript tutorial = levels.tutorialScriptHandler;
		Animation leagueCard = tutorial.leagueCard.GetComponent<Animation>(), levelCard = tutorial.levelCard.GetComponent<Animation>();
		Assert.Equal("Select The League Card !", TextAnimation.instance.arr);
		Run(2.5f);
		Assert.True(leagueCard.IsPlaying("levelCardAnim"));
		levels.showLeague(1);
		Assert.Equal("Press The Level Card To Play The Game!", TextAnimation.instance.arr);
		// Skipping ends the tutorial for good. It stops the league card animation and hides the
		// sheet, and three more seconds start no level card animation.
		tutorial.skipButtonClickLevelSelection();
		Assert.Equal(1, PlayerPrefs.GetInt("TutorialGuide"));
		Assert.False(leagueCard.IsPlaying("levelCardAnim") || tutorial.tutorialSheet.activeSelf);
		Run(3);
		Assert.False(levelCard.IsPlaying("levelCardAnim"));
		Assert.True(tutorial.levelCardSheet.activeSelf);
	}

	[Fact]
	public void LeagueMenuShowsOneLeagueAndGoesBackToTheLeagues()
	{
		LevelManager menu = null;
		UnityPlayer.LoadScene("LevelSelection", () => menu = Script<LevelManager>("Leagues"));
		UnityPlayer.Frame();
		Assert.Equal("Leagues Selection", menu.boardText.text);
		Assert.False(menu.LeaguesButton.activeSelf);
		for (int league = 1; league <= 3; league++)
		{
			menu.showLeague(league);
			// For league 2, Range(1, 4) selected against i == league gives false, true, false,
			// false: only that league's card shows and mainLeague hides.
			Assert.Equal(Enumerable.Range(1, 4).Select(i => i == league), Active(menu.league1, menu.league2, menu.league3, menu.mainLeague));
			Assert.Equal("Level Selection", menu.boardText.text);
			Assert.True(menu.LeaguesButton.activeSelf);
			Assert.Equal(league, PlayerPrefs.GetInt("leagueNumber"));
		}
		menu.showLeagueScreen();
		Assert.Equal(new[] { false, false, false, true, false }, Active(menu.league1, menu.league2, menu.league3, menu.mainLeague, menu.LeaguesButton));
		Assert.Equal("Leagues Selection", menu.boardText.text);
	}

	static void Launch()
	{
		// No frame is run, since the asserts after it hold right after the load.
		UnityPlayer.LoadScene("MainMenu", () => Script<setValuesScript>("Values"));
	}

	[Fact]
	public void FirstRunSeedsTheUpgradesAndLaterRunsLoadThem()
	{
		// The first run finds no isset and writes the seed values, so horseSpeed1 becomes 11.
		Launch();
		Assert.Equal(1, PlayerPrefs.GetInt("isset"));
		Assert.Equal(11f, PlayerPrefs.GetFloat("horseSpeed1"));
		PlayerPrefs.SetFloat("horseSpeed1", 13);
		// With isset present, the second run loads the saved 13 into GameConstants and does not
		// overwrite it.
		Launch();
		Assert.Equal(13f, GameConstants.speedUpgradeHorse1);
		Assert.Equal(13f, PlayerPrefs.GetFloat("horseSpeed1"));
	}

	// Each of the thirty upgrades is stored and read back under the same key.
	[Fact]
	public void EveryUpgradeIsStoredAndLoadedBack()
	{
		// Selects the public fields by name prefix; the count of 30 guards against a field being
		// added or renamed.
		FieldInfo[] upgrades = typeof(GameConstants).GetFields().Where(f => f.Name.StartsWith("speedUpgrade") || f.Name.StartsWith("staminaUpgrade") || f.Name.StartsWith("racesHorse")).ToArray();
		Assert.Equal(30, upgrades.Length);
		// GameTest restores GameConstants before each test, so these are the seed values.
		object[] seeded = upgrades.Select(f => f.GetValue(null)).ToArray();
		Launch();
		foreach (FieldInfo f in upgrades)
			f.SetValue(null, Convert.ChangeType(0, f.FieldType));
		Launch();
		Assert.Equal(seeded, upgrades.Select(f => f.GetValue(null)));
	}
}
