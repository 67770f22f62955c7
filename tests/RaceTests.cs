/*
 * Drives whole races and single race systems through scenes loaded by UnityPlayer, then checks
 * what lands in PlayerPrefs, UI text and object state. Race loads a level, builds it with
 * RaceScene and copies the built parts into the fields, so each test can reach the horse, place
 * tracker, rivals and finish objects directly. Lap and Win let a test jump to a lap's end or a
 * finished race without playing through. Prefs such as GameOver, stopOpponents and Scene persist
 * between loads, so several tests reset or set them before acting.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class RaceTests : GameTest
{
	/// <summary>
	/// Race fills these from the latest RaceScene, so a second Race call in one test replaces every
	/// one of them.
	/// </summary>
	ThirdPersonController horse;
	Positioner place;
	Positioner[] racers;
	hoMove[] rivals;
	DialoguesEventListener dialogs;
	CameraAnimationAtFinishPoint finish;
	HurldeCollision hurdle;
	GameObject player, wrongWay;

	/// <summary>
	/// Per-frame speeds and stamina come out as fractions such as 5 + 4/60, so exact equality is
	/// not usable; callers widen the tolerance where several frames add up.
	/// </summary>
	static void Near(float expected, float actual, float tolerance = 0.001f)
	{
		Assert.InRange(actual, expected - tolerance, expected + tolerance);
	}

	// A level's race as the example builds its scene, with what more sets on it.
	void Race(string scene, Action<RaceScene> more = null)
	{
		RaceScene race = new RaceScene();
		// The level is read from the Scene pref, so it is set before the load; tests later rewrite
		// it to change the league or the level that a finish unlocks from.
		PlayerPrefs.SetString("Scene", scene);
		// more runs after Build, so its changes apply to the built objects rather than being
		// overwritten by Build.
		UnityPlayer.LoadScene(scene, () => { race.Build(); if (more != null) more(race); });
		// These reads come after LoadScene returns, so they depend on the load callback having
		// built the race by then.
		horse = race.horse;
		place = race.place;
		racers = race.racers;
		rivals = race.rivals;
		dialogs = race.dialogs;
		finish = race.finish;
		hurdle = race.hurdle;
		player = race.player;
		wrongWay = race.wrongWay;
	}

	// Brings the horse to the last waypoint, so that this frame completes a lap.
	void Lap()
	{
		place.currentPoint = 5;
		player.transform.position = new Vector3(-240, 0, 0);
		UnityPlayer.Frame();
	}

	[Fact]
	public void AWonRaceShowsThePlaceAndKeepsTheCoinsStarsAndNextLevel()
	{
		Race("scene1");
		Run(1);
		dialogs.startGame();
		// Taps every sixth frame until the final screen appears; the 6000-frame cap ends the loop
		// if the race never finishes, so the assertions fail instead of the test hanging.
		for (int frame = 0; frame < 6000 && !horse.finalScreen.activeSelf; frame++)
		{
			if (frame % 6 == 0)
				horse.pointerDown();
			UnityPlayer.Frame();
		}
		Run(5);
		Assert.Equal("1st", horse.FinalPosition.text);
		Assert.Equal("1", horse.FinalObstacles.text);
		// Three coins at 5 each, and 500 for the win.
		Assert.Equal(515, PlayerPrefs.GetInt("MyTotalCoins"));
		Assert.Equal(3, PlayerPrefs.GetInt("scene1Stars"));
		Assert.True(place.star3.activeSelf);
		// A scene1 win unlocks level 2.
		Assert.Equal(2, PlayerPrefs.GetInt("Levels Unlocked"));
	}

	[Fact]
	public void ALostRaceFailsTheCourseAndBringsTheCoach()
	{
		Race("scene1");
		// The rivals are a lap ahead when the time runs out.
		foreach (Positioner rival in racers.Skip(1))
			rival.lapNumnber = 1;
		// A race clock of 1 makes time run out soon after startGame, with every racer after the
		// first a lap ahead, so the player ends fifth of five.
		horse.timeOfGame = 1;
		Run(1);
		dialogs.startGame();
		Run(12);
		Assert.Equal("5th", horse.FinalPosition.text);
		Assert.Contains("scene1 Failed ", ConsoliAds.Instance.screensLogged);
		Assert.True(place.coach.activeSelf);
		// Fifth place still pays 250 coins, the same as the fourth-place bonus in
		// TheResultPaysCoinsAndKeepsStarsByPlace.
		Assert.Equal(250, PlayerPrefs.GetInt("MyTotalCoins"));
		// The default of -1 tells a stored 0 apart from a missing key, so this proves a loss
		// writes zero stars.
		Assert.Equal(0, PlayerPrefs.GetInt("scene1Stars", -1));
	}

	[Fact]
	public void PlacesGoByLapThenCheckpointThenDistance()
	{
		Positioner[] runners = null;
		// Five named Positioner scripts are handed to the position handler as the runners it
		// ranks.
		UnityPlayer.LoadScene("scene1", () => {
			runners = Enumerable.Range(0, 5).Select(i => Script<Positioner>("Runner" + i)).ToArray();
			Script<PlayersPositionHandler>("Positions").PlayersLocals = runners;
		});
		// Runner 1 leads on laps; runner 2 leads the lap-0 group with checkpoint 5; runners 0, 3
		// and 4 share checkpoint 3, where distance 2 ranks ahead of 8, giving 3, 1, 2, 4, 4.
		int[] laps = { 0, 1, 0, 0, 0 }, points = { 3, 0, 5, 3, 3 };
		float[] gaps = { 2, 50, 30, 8, 8 };
		for (int i = 0; i < 5; i++)
		{
			// Disabled so each Positioner's own Update cannot change the lap, point and distance
			// set below before the handler ranks them.
			runners[i].enabled = false;
			runners[i].lapNumnber = laps[i];
			runners[i].currentPoint = points[i];
			runners[i].distance = gaps[i];
		}
		UnityPlayer.Frame();
		// Exact ties share a place.
		Assert.Equal(new[] { 3, 1, 2, 4, 4 }, runners.Select(r => r.Position));
	}

	[Fact]
	public void TheResultPaysCoinsAndKeepsStarsByPlace()
	{
		Race("scene1");
		Run(0.1f);
		// Twenty coins of race pickups; the asserts show every showScreen call adds them again, so
		// the value is not cleared between calls.
		PlayerPrefs.SetInt("TotalCalculation", 20);
		int[] bonus = { 500, 400, 300, 250 };
		for (int position = 1; position <= 4; position++)
		{
			int before = PlayerPrefs.GetInt("MyTotalCoins");
			place.Position = position;
			place.showScreen();
			// Position 1 adds 20 + 500 = 520 and stores 3 stars; position 4 adds 20 + 250 = 270
			// and stores 0 stars.
			Assert.Equal(before + 20 + bonus[position - 1], PlayerPrefs.GetInt("MyTotalCoins"));
			Assert.Equal(4 - position, PlayerPrefs.GetInt("scene1Stars"));
		}
	}

	[Fact]
	public void FinishingUnlocksTheNextLevelButNeverLowersProgress()
	{
		Race("scene1");
		// Even fourth place on scene1 unlocks level 2.
		horse.setFinalPosition(4);
		Assert.Equal(2, PlayerPrefs.GetInt("Levels Unlocked"));
		// The scene29 win raises progress to 30; the scene12 and scene1 wins that follow leave it
		// at 30, and so does scene30.
		foreach (string scene in new[] { "scene29", "scene12", "scene1", "scene30" })
		{
			PlayerPrefs.SetString("Scene", scene);
			horse.setFinalPosition(1);
			Assert.Equal(30, PlayerPrefs.GetInt("Levels Unlocked"));
		}
	}

	[Fact]
	public void EachTapSpeedsTheHorseByItsLeagueAndIdlingSlowsIt()
	{
		Race("scene1");
		Run(0.1f);
		// With the CharacterController off the horse is not moved, so only the speed rule acts on
		// mySpeed during each frame.
		player.GetComponent<CharacterController>().enabled = false;
		string[] scenes = { "scene10", "scene11", "scene18", "scene21", "scene30", "HorseStable" };
		// One tap frame adds rate / 60: scene10 takes speed 5 to about 5.0667, HorseStable to
		// about 5.0333.
		float[] rates = { 4, 5, 5.5f, 5.8f, 6, 2 };
		for (int i = 0; i < scenes.Length; i++)
		{
			PlayerPrefs.SetString("Scene", scenes[i]);
			horse.mySpeed = 5;
			horse.pointerDown();
			UnityPlayer.Frame();
			Near(5 + rates[i] / 60, horse.mySpeed);
		}
		horse.mySpeed = 5;
		UnityPlayer.Frame();
		// A frame without a tap takes 0.2 / 60 off, so 5 becomes about 4.99667.
		Near(5 - 0.2f / 60, horse.mySpeed);
		// Past the finish line the horse is left at its speed.
		PlayerPrefs.SetInt("stopOpponents", 1);
		UnityPlayer.Frame();
		Near(5 - 0.2f / 60, horse.mySpeed);
	}

	[Fact]
	public void StaminaDrainsByHorseAtSpeedAndRecoversWhenSlow()
	{
		Race("scene1");
		Run(0.1f);
		player.GetComponent<CharacterController>().enabled = false;
		// Horse prefs 1, 4 and 7 drain 0.01, 0.005 and 0.001 per unit of Run at speed 15; after
		// Run(10) horse 1 is at 1 - 0.1 = 0.9.
		int[] horses = { 1, 4, 7 };
		float[] drains = { 0.01f, 0.005f, 0.001f };
		for (int i = 0; i < 3; i++)
		{
			PlayerPrefs.SetInt("Horse", horses[i]);
			horse.myStaminaBarScale = 1;
			horse.mySpeed = 15;
			Run(10);
			Near(1 - 10 * drains[i], horse.myStaminaBarScale, 0.0005f);
		}
		horse.mySpeed = 2;
		horse.myStaminaBarScale = 0.4f;
		// Below half stamina a tap adds nothing.
		horse.pointerDown();
		UnityPlayer.Frame();
		Assert.Equal(2, horse.mySpeed);
		Run(2);
		// Two units at speed 2 bring stamina from 0.4 to about 0.5, a recovery of 0.1.
		Near(0.5f, horse.myStaminaBarScale, 0.005f);
	}

	[Fact]
	public void AJumpLiftsTheHorseOnlyWhenItIsMoving()
	{
		Race("scene1");
		Run(0.1f);
		// At speed 0 the jump leaves y at 0; the same call at speed 5 lifts the horse above 0.1.
		horse.jumpButtonClickedDown();
		Run(0.2f);
		Assert.Equal(0, player.transform.position.y);
		horse.mySpeed = 5;
		horse.jumpButtonClickedDown();
		Run(0.2f);
		Assert.True(player.transform.position.y > 0.1f);
	}

	[Fact]
	public void RacesRunOneTwoOrThreeLapsByLeagueWithTheFinishShownALapAhead()
	{
		string[] scenes = { "scene1", "scene11", "scene21" };
		// scene1, scene11 and scene21 need 1, 2 and 3 laps; the finish point appears only once the
		// last lap starts, so a one-lap race never shows it before the end.
		for (int laps = 1; laps <= 3; laps++)
		{
			// GameOver persists in prefs, and the previous race's finish would otherwise carry
			// into the next one.
			PlayerPrefsX.SetBool("GameOver", false);
			Race(scenes[laps - 1]);
			Run(0.1f);
			for (int lap = 1; lap < laps; lap++)
			{
				Assert.False(place.finishPoint.activeSelf);
				Lap();
				Assert.False(PlayerPrefsX.GetBool("GameOver"));
			}
			Assert.Equal(laps > 1, place.finishPoint.activeSelf);
			Lap();
			Assert.True(PlayerPrefsX.GetBool("GameOver"));
			// Finishing also hides the hurdles.
			Assert.False(place.Hurdles.activeSelf);
		}
	}

	[Fact]
	public void FacingAwayFromTheNextWaypointWarnsOfTheWrongWay()
	{
		Race("scene1");
		Run(0.1f);
		Assert.False(wrongWay.activeSelf);
		// Past the first waypoint, still facing on: it lies behind.
		player.transform.position = new Vector3(-70, 0, 0);
		UnityPlayer.Frame();
		Assert.True(wrongWay.activeSelf);
		// Back at the origin the next waypoint lies ahead again, and one frame clears the warning.
		player.transform.position = Vector3.zero;
		UnityPlayer.Frame();
		Assert.False(wrongWay.activeSelf);
	}

	[Fact]
	public void HurdlesCrossedAreCountedAndOneHitCostsSpeed()
	{
		Race("scene1");
		Run(0.1f);
		horse.mySpeed = 10;
		// At x = -100 the horse crosses a hurdle, which raises the static HurdleCrossCheck counter
		// and keeps speed at 10; at -150 it hits one, which counts a miss and takes 10 down to 9.
		player.transform.position = new Vector3(-100, 0, 0);
		UnityPlayer.Frame();
		Assert.Equal(1, HurdleCrossCheck.counter);
		Near(10, horse.mySpeed, 0.01f);
		player.transform.position = new Vector3(-150, 0, 0);
		UnityPlayer.Frame();
		Assert.Equal("1", hurdle.hurdlesMissed.text);
		Near(9, horse.mySpeed, 0.01f);
		// A rival reaching the hurdle jumps it.
		rivals[1].animation.AddClip(new AnimationClip { length = 1 }, "Jump");
		rivals[1].transform.position = new Vector3(-150, 0, 0);
		UnityPlayer.Frame();
		Assert.True(rivals[1].animation.IsPlaying("Jump"));
	}

	[Fact]
	public void EachCoinCountsOnceForFive()
	{
		Race("scene1");
		Run(0.1f);
		// The coin near x = -60 is reached twice, with a return to 0 in between, yet counts once;
		// -120 holds the second coin, so 2 coins make 10.
		foreach (float x in new float[] { -60, 0, -60, 0, -120 })
		{
			player.transform.position = new Vector3(x, 0, 0);
			UnityPlayer.Frame();
		}
		Assert.Equal(2, PlayerPrefs.GetInt("CoinsCount"));
		Assert.Equal(10, PlayerPrefs.GetInt("TotalCalculation"));
		Assert.Equal("2", GameObject.Find("CoinsCount").GetComponent<UnityEngine.UI.Text>().text);
	}

	[Fact]
	public void TheFinishCameraSlowsTimeThenTheHorseCoolsDownOnItsPath()
	{
		Race("scene1");
		Run(0.1f);
		// x = -235 reaches the finish camera trigger, which switches cameras, hides the main UI,
		// slows time to 0.3 and sets stopOpponents.
		player.transform.position = new Vector3(-235, 0, 0);
		UnityPlayer.Frame();
		Assert.True(finish.camera1.activeSelf);
		Assert.False(finish.mainUI.activeSelf);
		Assert.Equal(0.3f, Time.timeScale);
		Assert.Equal(1, PlayerPrefs.GetInt("stopOpponents"));
		// Three seconds of slowed time.
		Run(10.5f);
		Assert.Equal(1, Time.timeScale);
		Assert.False(finish.camera1.activeSelf);
		// After the slow motion the player's hoMove takes over and its CharacterController is off,
		// so the horse follows a path past the finish.
		Assert.True(player.GetComponent<hoMove>().enabled);
		Assert.False(player.GetComponent<CharacterController>().enabled);
	}

	[Fact]
	public void ALaterRaceStartsAtTheGunWhateverAnEarlierFinishLeft()
	{
		Race("scene1");
		Run(1);
		dialogs.startGame();
		Run(1);
		player.transform.position = new Vector3(-235, 0, 0);
		Run(30);
		// The finish leaves gamestarted, stopOpponents and disableThirdPersonController at 1; the
		// second race checks that none of them carries over.
		Assert.Equal(new[] { 1, 1, 1 }, new[] { "gamestarted", "stopOpponents", "disableThirdPersonController" }.Select(PlayerPrefs.GetInt));
		// In league 2 the finish line is the player's finish point, hidden until the last lap.
		Race("scene12", race => {
			race.finish.gameObject.SetActive(false);
			race.place.finishPoint = race.finish.gameObject;
		});
		Run(1);
		// Before startGame everyone waits at x = 0, and after it the rivals move towards negative
		// x.
		Assert.All(rivals, rival => Assert.Equal(0, rival.transform.position.x));
		Assert.Equal(0, player.transform.position.x);
		dialogs.startGame();
		Run(1);
		Assert.All(rivals, rival => Assert.True(rival.transform.position.x < 0));
		horse.mySpeed = 5;
		UnityPlayer.Frame();
		// A falling speed shows the controller runs despite the leftover
		// disableThirdPersonController.
		Assert.True(horse.mySpeed < 5);
		Lap();
		UnityPlayer.Frame();
		// After the lap and one more frame the finish point is shown with its trootSound on.
		Assert.True(place.finishPoint.activeSelf);
		Assert.True(finish.trootSound.activeSelf);
	}

	[Fact]
	public void RivalsRunUpToTheirOwnPaceAndEaseOffAtTheFinish()
	{
		Race("scene1");
		Run(1);
		dialogs.startGame();
		Run(20);
		// Rivals 3 and 4 take the fourth and third pace.
		float[] pace = { 11, 10, 8, 9 };
		for (int i = 0; i < 4; i++)
			Near(pace[i], rivals[i].speed, 0.02f);
		PlayerPrefs.SetInt("stopOpponents", 1);
		Run(10);
		// With stopOpponents set, every rival is at speed 2 or below within ten units.
		Assert.All(rivals, rival => Assert.True(rival.speed <= 2));
	}

	[Fact]
	public void OnlyAFirstPlaceOnAListedSceneUnlocksAnAchievement()
	{
		Race("scene4");
		Run(0.1f);
		place.Position = 2;
		place.showScreen();
		// Second place on scene4 unlocks nothing and first place unlocks achievement_2; the list
		// keeps that entry across loads, and the scene5 win adds none.
		Assert.Empty(GooglePlayCenterWrapper.unlocked);
		place.Position = 1;
		place.showScreen();
		Assert.Equal(new[] { GooglePlayCenterWrapper.achievement_2 }, GooglePlayCenterWrapper.unlocked);
		Race("scene5");
		Run(0.1f);
		place.Position = 1;
		place.showScreen();
		Assert.Single(GooglePlayCenterWrapper.unlocked);
	}

	// One win from the end of the race to its ad; tells whether it asked for a rating.
	bool Win()
	{
		// GameOver and the rating dialog are cleared first so each call starts a fresh end
		// sequence; Run(11) gives it time to reach the rating prompt or the ad.
		PlayerPrefsX.SetBool("GameOver", false);
		place.rateUsDialog.SetActive(false);
		place.showGameOver();
		Run(11);
		return place.rateUsDialog.activeSelf;
	}

	[Fact]
	public void WinsAskForARatingEveryOtherTimeUntilRatedAndOnlyRatedPlayersSeeAds()
	{
		Race("scene1");
		Run(0.1f);
		// Unrated players are asked on the first and third wins and see no ad; once rateus is 1
		// the prompt stops and ad 2 is shown.
		Assert.Equal(new[] { true, false, true, false }, Enumerable.Range(0, 4).Select(i => Win()).ToArray());
		Assert.Empty(ConsoliAds.Instance.adsShown);
		PlayerPrefs.SetInt("rateus", 1);
		Assert.False(Win());
		Assert.Equal(new[] { 2 }, ConsoliAds.Instance.adsShown);
	}

	[Fact]
	public void ResultsBringNoAdBeforeTheThird()
	{
		PlayerPrefs.SetInt("rateus", 1);
		Race("scene1");
		Run(0.1f);
		Win();
		Win();
		Assert.Empty(ConsoliAds.Instance.adsShown);
		Win();
		// With rateus already 1, the first two results show no ad and the third shows ad 2.
		Assert.Equal(new[] { 2 }, ConsoliAds.Instance.adsShown);
	}

	[Fact]
	public void EachStarSoundsOnlyUpToTheStarsWon()
	{
		playStarAudio stars = null;
		UnityPlayer.LoadScene("scene1", () => stars = Script<playStarAudio>("Stars"));
		// With 2 stars the first two playAudio calls play and the third does not; stopping before
		// each call makes isPlaying reflect only that call.
		PlayerPrefs.SetInt("Stars", 2);
		Run(0.1f);
		bool[] played = new bool[3];
		for (int i = 0; i < 3; i++)
		{
			stars.audio.Stop();
			stars.playAudio();
			played[i] = stars.audio.isPlaying;
		}
		Assert.Equal(new[] { true, true, false }, played);
	}

	[Fact]
	public void TheFirstRaceTeachesTappingAndJumpingThenOpensTheGates()
	{
		tutorial guide = null;
		tutorialScriptGamePlay hints = null;
		textSetter labels = null;
		GameObject gates = null;
		UnityPlayer.LoadScene("scene1", () => {
			Script<TextAnimation>("Guide");
			guide = Script<tutorial>("Tutorial");
			guide.tutorialCamera.SetActive(false);
			guide.tGuide.SetActive(false);
			gates = UnityPlayer.Blank("Gates");
			// A StartAnim on the start animation object is pointed at a blank Gates object whose
			// Animator and active state the test reads.
			guide.startAnimation.AddComponent<StartAnim>().startPosition = gates;
			hints = Script<tutorialScriptGamePlay>("Hints");
			labels = Script<textSetter>("Labels");
		});
		// At 3.5 the tutorial camera, the tapping hint, the tilt sound and the Select label are
		// up; 5 later the jump hint shows, and 6 more end the tutorial with t = 1.
		Run(3.5f);
		Assert.False(guide.mainCamera.activeSelf);
		Assert.True(guide.tutorialCamera.activeSelf);
		Assert.StartsWith("Keep On Tapping", TextAnimation.instance.MyText.text);
		Assert.True(hints.TiltSound.isPlaying);
		Assert.Equal("Select", labels.race.text);
		Run(5);
		Assert.StartsWith("Use Jump", TextAnimation.instance.MyText.text);
		Run(6);
		Assert.True(hints.KeepOnTapingSound.isPlaying);
		Assert.True(guide.mainCamera.activeSelf);
		Assert.False(guide.tutorialCamera.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("t"));
		// The gates open 15 s after the tutorial and are gone 20 s later.
		Run(15);
		Assert.True(gates.GetComponent<Animator>().GetBool("DoorOpen"));
		Run(20);
		Assert.False(gates.activeSelf);
	}

	[Fact]
	public void OnceTheTutorialIsDoneRacesStartWithoutItAndTheGatesOpenAlone()
	{
		PlayerPrefs.SetInt("t", 1);
		PlayerPrefs.SetInt("TutorialGuide", 1);
		tutorial guide = null;
		textSetter labels = null;
		StartAnim start = null;
		UnityPlayer.LoadScene("scene2", () => {
			guide = Script<tutorial>("Tutorial");
			guide.tutorialCamera.SetActive(false);
			start = Script<StartAnim>("StartAnim");
			labels = Script<textSetter>("Labels");
		});
		// With t and TutorialGuide set the tutorial does not run: the main camera stays, the race
		// label is never written, and the gates open by 15.5 on their own.
		Run(15.5f);
		Assert.True(guide.mainCamera.activeSelf);
		Assert.False(guide.tutorialCamera.activeSelf);
		Assert.Null(labels.race.text);
		Assert.True(start.startPosition.GetComponent<Animator>().GetBool("DoorOpen"));
	}

	[Fact]
	public void TheTiltHintRepeatsEveryTenSecondsFiveTimes()
	{
		tutorialScriptGamePlay hints = null;
		UnityPlayer.LoadScene("scene1", () => hints = Script<tutorialScriptGamePlay>("Hints"));
		Run(3.5f);
		// The hint plays at 3.5 and after each of the next four ten-unit waits; after the fifth
		// wait it stays silent.
		for (int i = 0; i < 5; i++)
		{
			Assert.True(hints.TiltSound.isPlaying);
			hints.TiltSound.Stop();
			Run(10);
		}
		Assert.False(hints.TiltSound.isPlaying);
	}
}
