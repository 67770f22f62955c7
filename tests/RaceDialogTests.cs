/*
 * Tests for the race scene's dialog handler: pause and resume, leaving for the menu, restarting,
 * going on to the next course, and the dialog shown when the chosen horse has no races left.
 * Dialogs saves the scene in the Scene preference, then loads it with the sounds the handler looks
 * up by name. The tests check Time.timeScale, AudioListener, the ads shown, the counters and
 * preferences that get reset, and which scene is loaded. A destroyed handler tests false, which
 * shows the scene was reloaded.
 */
using UnityEngine;
using Xunit;

public class RaceDialogTests : GameTest
{
	// A race scene's dialogs, with the sounds they find by name.
	static DialoguesEventListener Dialogs(string scene)
	{
		DialoguesEventListener dialogs = null;
		PlayerPrefs.SetString("Scene", scene);
		UnityPlayer.LoadScene(scene, () => {
			foreach (string name in new[] { "Music", "Crowd", "Click", "GunSound", "TimeSound" })
				UnityPlayer.Blank(name);
			dialogs = Script<DialoguesEventListener>("Dialogs");
			dialogs.dontHaveRaces.SetActive(false);
		});
		return dialogs;
	}

	[Fact]
	public void PauseStopsTimeAndSoundUntilResumedAndHomeLeavesForTheMenu()
	{
		UnityPlayer.AddScene("MainMenu", () => { });
		DialoguesEventListener dialogs = Dialogs("scene3");
		// The short run starts the handler. Two pause clicks show ad 3 only once and stop time and
		// sound.
		Run(0.1f);
		dialogs.pauseClicked();
		dialogs.pauseClicked();
		Assert.Equal(new[] { 3 }, ConsoliAds.Instance.adsShown);
		Assert.Equal(0, Time.timeScale);
		Assert.True(AudioListener.pause);
		Assert.Equal(0, AudioListener.volume);
		Assert.True(dialogs.pauseMenu.activeSelf);
		dialogs.resumeClicked();
		Assert.Equal(1, Time.timeScale);
		Assert.False(AudioListener.pause);
		Assert.Equal(1, AudioListener.volume);
		Assert.False(dialogs.pauseMenu.activeSelf);
		PlayerPrefs.SetInt("TotalCalculation", 40);
		HurdleCrossCheck.counter = 2;
		// Leaving from pause shows ad 3 again and then 1. It puts time back to 1 and clears
		// TotalCalculation and the hurdle counter.
		dialogs.pauseClicked();
		dialogs.homeClicked();
		UnityPlayer.Frame();
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(new[] { 3, 3, 1 }, ConsoliAds.Instance.adsShown);
		Assert.Equal(0, PlayerPrefs.GetInt("TotalCalculation"));
		Assert.Equal(0, HurdleCrossCheck.counter);
	}

	[Fact]
	public void RestartReplaysTheSceneOnlyWhileTheChosenHorseHasRaces()
	{
		// Horse 2 is chosen but only horse 1 has races, so restart shows the dialog and keeps the
		// scene.
		PlayerPrefs.SetInt("Horse", 2);
		PlayerPrefs.SetInt("raceHourse1", 5);
		DialoguesEventListener dialogs = Dialogs("scene7");
		dialogs.restartClicked();
		UnityPlayer.Frame();
		Assert.True(dialogs.dontHaveRaces.activeSelf);
		Assert.True(dialogs);
		PlayerPrefs.SetInt("raceHourse2", 1);
		PlayerPrefs.SetInt("CoinsCount", 3);
		HurldeCollision.counter = 1;
		Time.timeScale = 0;
		dialogs.restartClicked();
		UnityPlayer.Frame();
		// With a race for horse 2, restart reloads scene7 and destroys the handler. It also clears
		// the coins, the collision counter and the paused time scale.
		Assert.False(dialogs);
		Assert.Equal("scene7", Application.loadedLevelName);
		Assert.Equal(0, PlayerPrefs.GetInt("CoinsCount"));
		Assert.Equal(0, HurldeCollision.counter);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void NextCourseGoesFromSceneNToNPlusOneAndStaysOnTheLast()
	{
		PlayerPrefs.SetInt("raceHourse1", 1);
		UnityPlayer.AddScene("scene10", () => { });
		Dialogs("scene9").nextClicked();
		UnityPlayer.Frame();
		Assert.Equal("scene10", Application.loadedLevelName);
		Assert.Equal("scene10", PlayerPrefs.GetString("Scene"));
		// scene30 has no next course: the scene reloads under the same name and the preference
		// stays scene30.
		DialoguesEventListener last = Dialogs("scene30");
		last.nextClicked();
		UnityPlayer.Frame();
		Assert.False(last);
		Assert.Equal("scene30", Application.loadedLevelName);
		Assert.Equal("scene30", PlayerPrefs.GetString("Scene"));
	}

	[Fact]
	public void WithoutRacesNextCourseOffersTheWayBackToTheStable()
	{
		UnityPlayer.AddScene("scene2", () => { });
		UnityPlayer.AddScene("HorseStable", () => { });
		// No races are set, so next stays on scene1 and shows the dialog; going back loads
		// HorseStable and saves it as the scene.
		DialoguesEventListener dialogs = Dialogs("scene1");
		dialogs.nextClicked();
		UnityPlayer.Frame();
		Assert.Equal("scene1", Application.loadedLevelName);
		Assert.True(dialogs.dontHaveRaces.activeSelf);
		dialogs.backToMainMenuOnSelect();
		Assert.False(dialogs.dontHaveRaces.activeSelf);
		UnityPlayer.Frame();
		Assert.Equal("HorseStable", Application.loadedLevelName);
		Assert.Equal("HorseStable", PlayerPrefs.GetString("Scene"));
	}
}
