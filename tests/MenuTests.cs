/*
 * Tests for the main menu: its tutorial, starter coins, rate-us dialog and loading bar. They also
 * cover the rate-us listener, purchases of ad removal and coin packs, the ad helper, the sound
 * helpers, the menu camera mover and the spinning props. Each test loads a scene on the simulated
 * Unity player and builds the objects the script finds or is given. It then drives frames with Run
 * or UnityPlayer.Frame and checks active objects, text, PlayerPrefs, opened URLs and what the ad,
 * store and sign-in services recorded. Launch stands for one start of the app, so calling it again
 * in a test is a relaunch with the saved preferences.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Soomla.Store;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainMenuTests : GameTest
{
	const string Welcome = "Welcome to the Horse Racing League 2016 !";

	// One start of the app on the main menu, built as the saved scene is, run to its first Update.
	static MainMenuScript Launch(Action more = null)
	{
		// The optional more action runs inside the scene setup, so any extra objects exist before
		// the menu's first frame.
		MainMenuScript menu = null;
		UnityPlayer.LoadScene("MainMenu", () => {
			Script<TextAnimation>("Guide");
			menu = Script<MainMenuScript>("UIEventListener");
			// These start hidden so the tests see which ones the menu turns on.
			foreach (GameObject hidden in new[] { menu.tutorialSheet, menu.tutorialGuider, menu.stableButtonSheet, menu.rateUsDialog })
				hidden.SetActive(false);
			menu.StableButton.GetComponent<Animation>().AddClip(new AnimationClip { name = "AnimateStableButton", wrapMode = WrapMode.Loop }, "AnimateStableButton");
			Program.Loading(menu.loading);
			if (more != null)
				more();
		});
		UnityPlayer.Frame();
		return menu;
	}

	/// <summary>
	/// The five menu buttons, which the rate-us dialog hides and the dialog's answers bring back
	/// together.
	/// </summary>
	static GameObject[] Buttons(MainMenuScript menu)
	{
		return new[] { menu.PlayButton, menu.StableButton, menu.MoreButton, menu.RateButton, menu.RemoveAdsButton };
	}

	[Fact]
	public void FirstLaunchShowsTheTutorialGrantsCoinsAndTypesTheWelcome()
	{
		// After three seconds the welcome is fully typed, 1500 starter coins are granted, and
		// music stays off while the tutorial shows.
		MainMenuScript menu = Launch();
		Run(3);
		Assert.True(menu.tutorialSheet.activeSelf);
		Assert.Equal(1500, PlayerPrefs.GetInt("MyTotalCoins"));
		Assert.Equal(Welcome, TextAnimation.instance.MyText.text);
		Assert.False(menu.MMSound.isPlaying);
	}

	[Fact]
	public void StarterCoinsComeOnceAndLaterLaunchesPlayTheMusicWithoutTutorial()
	{
		// The second launch keeps the 700 coins and still shows the tutorial until it is skipped.
		// Skipping sets coins to 0, so the third launch shows 0, plays music at full volume and
		// types no welcome.
		Launch();
		PlayerPrefs.SetInt("MyTotalCoins", 700);
		MainMenuScript menu = Launch();
		Assert.True(menu.tutorialSheet.activeSelf);
		Assert.Equal(700, PlayerPrefs.GetInt("MyTotalCoins"));
		menu.skipButtonClick();
		menu = Launch();
		Run(3);
		Assert.False(menu.tutorialSheet.activeSelf);
		Assert.True(menu.MMSound.isPlaying);
		Assert.Equal(1f, menu.MMSound.volume);
		Assert.Null(TextAnimation.instance.MyText.text);
		Assert.Equal(0, PlayerPrefs.GetInt("MyTotalCoins"));
	}

	[Fact]
	public void RateUsDialogComesEveryThirdLaunchAfterTheTutorialUntilRated()
	{
		// The tutorial is skipped during launch 3, so launches 4 to 6 are the first three after it
		// and the dialog comes at 6. Not now brings it back at 9, and feedback there stops it, so
		// launches 10 to 12 ask nothing.
		List<int> asked = new List<int>();
		for (int launch = 1; launch <= 12; launch++)
		{
			MainMenuScript menu = Launch();
			if (launch == 3)
				menu.skipButtonClick();
			if (!menu.rateUsDialog.activeSelf)
				continue;
			asked.Add(launch);
			Assert.All(Buttons(menu), b => Assert.False(b.activeSelf));
			// Not now asks again three launches on; feedback counts as rated.
			if (launch == 6)
				menu.notnowButtonClicked();
			else
				menu.feedBackButton_OnClickListener();
			Assert.False(menu.rateUsDialog.activeSelf);
			Assert.All(Buttons(menu), b => Assert.True(b.activeSelf));
		}
		Assert.Equal(new[] { 6, 9 }, asked);
		// Only the feedback answer opened a URL; not now opened none.
		Assert.Equal(new[] { "mailto:support@studio.example?subject=Horse%20Racing%202016%203D%20V1.3&body=Please%20Type%20Your%20Feedback%20Below" }, UnityPlayer.openedURLs);
	}

	[Fact]
	public void SkippingTheTutorialGivesTheStarterHorseAndGear()
	{
		// Skipping takes back the 1500 starter coins and grants the first horse, helmet and cloth.
		// Horse 1 gets 8 races, speed 11 and stamina 2, with the first speed and stamina upgrades
		// at level 1.
		MainMenuScript menu = Launch();
		menu.skipButtonClick();
		Assert.False(menu.tutorialSheet.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("TutorialGuide"));
		foreach (string owned in new[] { "HorseBought0", "HelmetBought0", "ClothBought0" })
			Assert.Equal(1, PlayerPrefs.GetInt(owned));
		Assert.Equal(8, PlayerPrefs.GetInt("raceHourse1"));
		Assert.Equal(11f, PlayerPrefs.GetFloat("horseSpeed1"));
		Assert.Equal(2f, PlayerPrefs.GetFloat("staminaHourse1"));
		Assert.Equal(1, GameConstants.speedUpdate[0]);
		Assert.Equal(1, GameConstants.staminaUpdate[0]);
		Assert.Equal(0, PlayerPrefs.GetInt("MyTotalCoins"));
	}

	[Fact]
	public void TutorialPointsToTheStableButtonUnlessSkipped()
	{
		// Without a skip, after eight seconds the guide points to the stable button and its
		// animation runs.
		MainMenuScript menu = Launch();
		Run(8);
		Assert.Equal("Press The Stable Button To Go To The Stable !", TextAnimation.instance.MyText.text);
		Assert.False(menu.stableButtonSheet.activeSelf);
		Assert.True(menu.StableButton.GetComponent<Animation>().IsPlaying("AnimateStableButton"));

		// Still a tutorial launch, since nothing was skipped. Skipping at one second stops the
		// guide at the welcome, so no sound and no button animation follow.
		menu = Launch();
		Run(1);
		menu.skipButtonClick();
		Run(8);
		Assert.Equal(Welcome, TextAnimation.instance.MyText.text);
		Assert.False(menu.pressStableButtonSound.isPlaying);
		Assert.False(menu.StableButton.GetComponent<Animation>().IsPlaying("AnimateStableButton"));
	}

	[Fact]
	public void PlayShowsTheLoadingBarAndLoadsLevelSelection()
	{
		UnityPlayer.AddScene("LevelSelection", () => { });
		MainMenuScript menu = Launch();
		menu.playButtonClick();
		Assert.True(menu.loading.activeSelf);
		Run(6);
		Assert.Equal("LevelSelection", Application.loadedLevelName);
	}

	[Fact]
	public void StableAndShopLoadTheirScenesTwoAndAHalfSecondsAfterTheBarPasses38Percent()
	{
		foreach (string scene in new[] { "HorseStable", "HorseShop" })
		{
			UnityPlayer.AddScene(scene, () => { });
			MainMenuScript menu = Launch();
			if (scene == "HorseStable")
				menu.stableButtonClick();
			else
				menu.shopButtonClick();
			// Four seconds are too few and five are enough, so the scene loads between the two.
			Run(4);
			Assert.Equal("MainMenu", Application.loadedLevelName);
			Run(1);
			Assert.Equal(scene, Application.loadedLevelName);
		}
	}

	[Fact]
	public void LoadingFromLevelSelectionFillsSlowerAndWaitsFiveSeconds()
	{
		UnityPlayer.AddScene("scene1", () => { });
		PlayerPrefs.SetString("Scene", "scene1");
		Image bar = null;
		// A LevelSelection scene holding only a runAnimation bar; the Scene preference picks
		// scene1 as the target.
		UnityPlayer.LoadScene("LevelSelection", () => {
			GameObject loading = UnityPlayer.Blank("loading");
			bar = loading.GetComponent<Image>();
			bar.fillAmount = 0;
			loading.AddComponent<runAnimation>().fillImage = bar;
		});
		Run(9.5f);
		Assert.Equal("LevelSelection", Application.loadedLevelName);
		// Nine ticks of one frame's time at speed 5 (the menu's 15 would have passed 2).
		Assert.Equal(0.75f, bar.fillAmount, 3);
		Run(1);
		Assert.Equal("scene1", Application.loadedLevelName);
		Assert.Equal(1f, bar.fillAmount);
	}

	[Fact]
	public void LikeOnTheRateDialogOpensTheStorePageAndBringsTheMenuBack()
	{
		PlayerPrefs.SetInt("TutorialGuide", 1);
		// With the tutorial done and ShowRateDialog already 3, the dialog comes on this very
		// launch.
		PlayerPrefs.SetInt("ShowRateDialog", 3);
		MainMenuScript menu = Launch();
		Assert.True(menu.rateUsDialog.activeSelf);
		menu.LikeItButton_OnClickListener();
		Assert.Equal(new[] { "market://details?id=" + AdNetworkID_Android.PACKAGE_NAME }, UnityPlayer.openedURLs);
		Assert.Equal(1, PlayerPrefs.GetInt("AlreadyRated"));
		Assert.False(menu.rateUsDialog.activeSelf);
		Assert.All(Buttons(menu), b => Assert.True(b.activeSelf));
	}

	[Fact]
	public void RateMenuButtonsBringTheMainMenuBackAndOnlyLikeStopsTheRateUsDialog()
	{
		PlayerPrefs.SetInt("TutorialGuide", 1);
		foreach (string answer in new[] { "feedbackClicked", "notNowClicked", "likeItClicked" })
		{
			GameObject rateMenu = null;
			RateUsEventListener rate = null;
			// Each answer starts from the same count. RateMenu starts hidden, and the menu buttons
			// are hidden by hand so the message has to bring them back.
			PlayerPrefs.SetInt("ShowRateDialog", 1);
			MainMenuScript menu = Launch(() => {
				// Created before the listener, which finds these objects by name.
				UnityPlayer.Blank("Click");
				rateMenu = UnityPlayer.Blank("RateMenu");
				rate = Script<RateUsEventListener>("RateUs");
			});
			Assert.False(rateMenu.activeSelf);
			foreach (GameObject button in Buttons(menu))
				button.SetActive(false);
			rate.SendMessage(answer);
			Assert.All(Buttons(menu), b => Assert.True(b.activeSelf));
			// The main menu's own rate-us dialog comes on the third launch unless the player liked.
			Launch();
			Assert.Equal(answer != "likeItClicked", Launch().rateUsDialog.activeSelf);
		}
		// Only likeItClicked opened a store page; feedback and not now opened none.
		Assert.Equal(new[] { "https://play.google.com/store/apps/details?id=com.example.simulator.horserace" }, UnityPlayer.openedURLs);
	}

	static void Catalogue(ProductType type, params string[] suffixes)
	{
		// Builds one SKU per suffix, each with the package name in front and all of the same
		// product type.
		Script<PELDERIXInAppPurchases>("InAppPurchases").SKUS = suffixes
			.Select(s => new SKU { ID = AdNetworkID_Android.PACKAGE_NAME + s, productType = type }).ToList();
	}

	[Fact]
	public void PaidRemoveAdsHidesTheButtonForGoodAndStopsAds()
	{
		// Paying for the remove-ads product hides its button, hides all ads and drops later ads.
		// The next launch keeps the button hidden, so the purchase is saved.
		MainMenuScript menu = Launch(() => Catalogue(ProductType.NonConsumable, ".removeads"));
		SoomlaStore.paid = true;
		menu.RemoveAdsButtonClicked();
		Assert.False(menu.RemoveAdsButton.activeSelf);
		Assert.True(ConsoliAds.Instance.allAdsHidden);
		ConsoliPELDERIXUtills.showAd(1);
		Assert.Empty(ConsoliAds.Instance.adsShown);
		Assert.False(Launch().RemoveAdsButton.activeSelf);
	}

	[Fact]
	public void UnpaidPurchaseOrRestoreChangesNothingWhileAPaidRestoreRemovesAds()
	{
		// Neither an unpaid purchase nor an unpaid restore changes the Ads preference, the button
		// or the ads. A paid restore then sets Ads and RemoveAds and hides the button on the menu
		// already open.
		MainMenuScript menu = Launch(() => Catalogue(ProductType.NonConsumable, ".removeads"));
		menu.RemoveAdsButtonClicked();
		PELDERIXInAppPurchases.restorePurchases();
		Assert.Equal(0, PlayerPrefs.GetInt("Ads"));
		Assert.True(menu.RemoveAdsButton.activeSelf);
		Assert.False(ConsoliAds.Instance.allAdsHidden);
		ConsoliPELDERIXUtills.showAd(1);
		Assert.Equal(new[] { 1 }, ConsoliAds.Instance.adsShown);

		SoomlaStore.paid = true;
		PELDERIXInAppPurchases.restorePurchases();
		Assert.Equal(1, PlayerPrefs.GetInt("Ads"));
		Assert.Equal(1, PlayerPrefs.GetInt("RemoveAds"));
		Assert.False(menu.RemoveAdsButton.activeSelf);
	}

	[Fact]
	public void AdsBannerRewardedVideoAndTheExitAdOnEscape()
	{
		Launch();
		// adsShown records 1 for the ad, 4 for the rewarded video and 0 for the ad that comes with
		// Escape's exit dialog.
		ConsoliPELDERIXUtills.showAd(1);
		ConsoliPELDERIXUtills.showBanner();
		Assert.True(ConsoliAds.Instance.bannerShown);
		ConsoliPELDERIXUtills.hideBanner();
		Assert.False(ConsoliAds.Instance.bannerShown);
		ConsoliPELDERIXUtills.showRewardedVideo();
		UnityPlayer.Press(KeyCode.Escape);
		UnityPlayer.Frame();
		Assert.Equal(new[] { "com.pelderix.consoligssutils.Utills.showExitDialog" }, UnityPlayer.androidCalls);
		Assert.Equal(new[] { 1, 4, 0 }, ConsoliAds.Instance.adsShown);
	}

	[Fact]
	public void RemovedAdsStopAdsAndBannerButNotTheRewardedVideoOrTheExitAd()
	{
		Launch();
		// After removeAds, the ad and the banner are dropped, but the rewarded video's 4 and the
		// exit ad's 0 are still recorded.
		ConsoliPELDERIXUtills.removeAds();
		ConsoliPELDERIXUtills.showAd(2);
		ConsoliPELDERIXUtills.showBanner();
		Assert.False(ConsoliAds.Instance.bannerShown);
		ConsoliPELDERIXUtills.showRewardedVideo();
		UnityPlayer.Press(KeyCode.Escape);
		UnityPlayer.Frame();
		Assert.Equal(new[] { 4, 0 }, ConsoliAds.Instance.adsShown);
	}

	[Fact]
	public void MoreAppsPrivacyPolicyAndAchievementsSignIn()
	{
		MainMenuScript menu = Launch();
		menu.MoreButton_OnClickListener();
		menu.PrivacyPolicyButtonClicked();
		Assert.Equal(new[] { AdNetworkID_Android.MORE_APPS_URL, "http://www.studio.example/privacy-policy" }, UnityPlayer.openedURLs);
		Assert.Contains("More Button click", ConsoliAds.Instance.screensLogged);
		menu.clickOnAchiementButton();
		Assert.True(GooglePlayCenterWrapper.isSignedIn());
	}

	/// <summary>
	/// Each suffix holds the four digits of its coins after the dot, which the test below reads
	/// back.
	/// </summary>
	static readonly string[] Packs = { ".1000coins", ".2500coins", ".4000coins", ".5500coins", ".7000coins" };

	static InAppsHandlerAScript CoinShop()
	{
		InAppsHandlerAScript shop = null;
		UnityPlayer.LoadScene("HorseShop", () => {
			shop = Script<InAppsHandlerAScript>("InApps");
			// The catalogue is built in the same scene setup, so the shop finds it on its first
			// frame.
			Catalogue(ProductType.Consumable, Packs);
		});
		UnityPlayer.Frame();
		return shop;
	}

	[Fact]
	public void CoinPackDialogsAndABoughtPackCreditsItsCoins()
	{
		InAppsHandlerAScript shop = CoinShop();
		// Both dialogs start hidden. The jockey dialog opens without the no-more image and text,
		// and the horse dialog also closes nocash.
		Assert.False(shop.inAppDialogue.activeSelf);
		Assert.False(shop.nocash.activeSelf);
		shop.showDialogueJockey();
		Assert.True(shop.inAppDialogue.activeSelf);
		Assert.False(shop.noMoreElements.enabled);
		Assert.False(shop.noMoreText.gameObject.activeSelf);
		shop.hideDialogue();
		Assert.False(shop.inAppDialogue.activeSelf);
		shop.nocash.SetActive(true);
		shop.showDialogueHorse();
		Assert.True(shop.inAppDialogue.activeSelf);
		Assert.False(shop.nocash.activeSelf);

		PlayerPrefs.SetInt("MyTotalCoins", 500);
		SoomlaStore.paid = true;
		shop.handlerIAPItem(AdNetworkID_Android.PACKAGE_NAME + ".1000coins");
		Assert.Equal(1500, PlayerPrefs.GetInt("MyTotalCoins"));
		// The paid 1000-coin pack adds to 500 for 1500. The expected text uses the same n0 format,
		// so the test holds under any culture's group separator.
		Assert.Equal(1500.ToString("n0"), shop.XPText.text);
	}

	[Fact]
	public void EachCoinPackCreditsItsOwnCoinsOnlyWhenPaid()
	{
		InAppsHandlerAScript shop = CoinShop();
		// Unpaid, even the biggest pack credits nothing.
		shop.handlerIAPItem(AdNetworkID_Android.PACKAGE_NAME + ".7000coins");
		Assert.Equal(0, PlayerPrefs.GetInt("MyTotalCoins"));
		SoomlaStore.paid = true;
		int total = 0;
		foreach (string pack in Packs)
		{
			shop.handlerIAPItem(AdNetworkID_Android.PACKAGE_NAME + pack);
			// Substring(1, 4) of .2500coins is 2500, so the running total goes 1000, 3500, 7500,
			// 13000 and 20000.
			total += int.Parse(pack.Substring(1, 4));
			Assert.Equal(total, PlayerPrefs.GetInt("MyTotalCoins"));
		}
	}

	static AudioSource[] Sounds(params string[] names)
	{
		AudioSource[] sounds = null;
		// LoadScene runs the setup before it returns, so the array is filled without a frame.
		UnityPlayer.LoadScene("scene1", () => sounds = names.Select(n => UnityPlayer.Blank(n).audio).ToArray());
		return sounds;
	}

	[Fact]
	public void AllSoundsPauseAndStartAgain()
	{
		AudioSource[] sounds = Sounds("Music", "Crowd", "Whistle");
		sounds[0].Play();
		sounds[1].Play();
		// Pausing stops every source, and resuming restarts only the two that were playing;
		// Whistle stays stopped.
		Music.disableAllSounds();
		Assert.All(sounds, s => Assert.False(s.isPlaying));
		Music.enableAllSounds();
		Assert.Equal(new[] { true, true, false }, sounds.Select(s => s.isPlaying));
	}

	[Fact]
	public void MuteFlagSilencesEverySoundCall()
	{
		AudioSource[] sounds = Sounds("Music", "Click", "GunSound", "Crowd");
		Action playThree = () => {
			Music.playBackgroundMusic(sounds[0].gameObject);
			Music.playButtonSound(sounds[1].gameObject);
			Music.playSound(sounds[2].gameObject);
		};
		// A true music flag mutes. The three play helpers start nothing, enableAllSounds does not
		// start Crowd, and disableAllSounds leaves Crowd, started by hand, playing.
		PlayerPrefsX.SetBool("music", true);
		playThree();
		Assert.All(sounds, s => Assert.False(s.isPlaying));
		Music.enableAllSounds();
		Assert.False(sounds[3].isPlaying);
		sounds[3].Play();
		Music.disableAllSounds();
		Assert.True(sounds[3].isPlaying);

		// Crowd is still playing from before, so once the three helpers play, all four sources are
		// playing.
		PlayerPrefsX.SetBool("music", false);
		playThree();
		Assert.All(sounds, s => Assert.True(s.isPlaying));
	}

	// The menu's camera and its seven viewpoints: training, home, then the five stables.
	static MoveTowardsHome MenuCamera(out Transform camera, out GameObject[] points)
	{
		MoveTowardsHome mover = null;
		GameObject main = null;
		UnityPlayer.LoadScene("MainMenu", () => {
			main = UnityPlayer.Blank("Main Camera");
			// Tagged MainCamera, so Camera.main finds it.
			main.tag = "MainCamera";
			main.AddComponent<Camera>();
			main.transform.position = new Vector3(0, 5, -20);
			mover = Script<MoveTowardsHome>("CameraMover");
			mover.speed = 90;
			mover.moveSpeed = mover.currentSpeed = 2;
		});
		points = new[] { mover.training, mover.home, mover.stable, mover.secondStable, mover.thirdStable, mover.fourthStable, mover.fiveStable };
		for (int i = 0; i < points.Length; i++)
		{
			// Viewpoint i stands at x = 5i − 15 with a yaw of 30i degrees, so every viewpoint has
			// its own place and angle: training at x −15 and yaw 0, the fifth stable at x 15 and
			// yaw 180.
			points[i].transform.position = new Vector3(5 * i - 15, 2, 8);
			points[i].transform.rotation = Quaternion.Euler(new Vector3(0, 30 * i, 0));
		}
		camera = main.transform;
		return mover;
	}

	[Fact]
	public void MenuCameraGlidesToTrainingHomeAndStable()
	{
		Transform camera;
		GameObject[] points;
		MoveTowardsHome mover = MenuCamera(out camera, out points);
		foreach (int i in new[] { 0, 1, 2 })
		{
			// After one second the camera is still more than 0.5 away; after six it is on the
			// viewpoint in both place and angle.
			new Action[] { mover.trainingMovement, mover.homeMovement, mover.stableMovement }[i]();
			Run(1);
			Assert.True(Vector3.Distance(camera.position, points[i].transform.position) > 0.5f);
			Run(5);
			Assert.True(Vector3.Distance(camera.position, points[i].transform.position) < 0.01f);
			Assert.True(Quaternion.Angle(camera.rotation, points[i].transform.rotation) < 0.1f);
		}
	}

	[Fact]
	public void StableStepsGlideToTheirViewpointsUntilAnotherMoveClearsThem()
	{
		Transform camera;
		GameObject[] points;
		MoveTowardsHome mover = MenuCamera(out camera, out points);
		Vector3 start = camera.position;
		// Only 0 to 4 name a stable, so 5 leaves the camera where it was.
		mover.nextMovement(5);
		Run(1);
		Assert.Equal(start, camera.position);
		for (int val = 0; val < 5; val++)
		{
			// Step val goes to points[2 + val]: 0 is the first stable and 4 the fifth.
			mover.nextMovement(val);
			Run(6);
			Assert.True(Vector3.Distance(camera.position, points[2 + val].transform.position) < 0.01f);
		}
		// backMovement(1) lands on the second stable, points[3].
		mover.backMovement(1);
		Run(6);
		Assert.True(Vector3.Distance(camera.position, points[3].transform.position) < 0.01f);
		mover.homeMovement();
		Run(6);
		Assert.True(Vector3.Distance(camera.position, points[1].transform.position) < 0.01f);
		// nextMovement(3) right after stableMovement wins, so the camera ends on points[5], not on
		// the first stable.
		mover.stableMovement();
		mover.nextMovement(3);
		Run(6);
		Assert.True(Vector3.Distance(camera.position, points[5].transform.position) < 0.01f);
	}

	[Fact]
	public void PropsSpinAtTheirRates()
	{
		Transform coin = null, prop = null, helper = null;
		UnityPlayer.LoadScene("scene1", () => {
			coin = UnityPlayer.Blank("HudCoin").AddComponent<HudRotateCoin>().transform;
			prop = UnityPlayer.Blank("Prop").AddComponent<rotateIt>().transform;
			prop.GetComponent<rotateIt>().speed = 1;
			RotationHelper spinner = UnityPlayer.Blank("Helper").AddComponent<RotationHelper>();
			spinner.multiplier = 3;
			helper = spinner.transform;
		});
		// Two frames of different lengths: the coin and the helper follow time, rotateIt the frames.
		UnityPlayer.Frame(0.1f);
		UnityPlayer.Frame(0.05f);
		Assert.True(Quaternion.Angle(coin.rotation, Quaternion.Euler(new Vector3(0, -45, 0))) < 0.1f);
		Assert.True(Quaternion.Angle(prop.rotation, Quaternion.Euler(new Vector3(0, 90, 0))) < 0.1f);
		Assert.True(Quaternion.Angle(helper.rotation, Quaternion.Euler(new Vector3(4.5f, 0, 0))) < 0.1f);
	}
}
