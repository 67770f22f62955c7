/*
 * Exercises the horse shop, the stable, the jockey gear screens and the tutorials that walk a new
 * player through them, by loading scenes with hand-wired scripts and calling their button handlers
 * directly. HorseScript and JockeyScript fill each script with blank horses, textures and prices
 * and hide every dialog, so a test can see which one a handler opens; Horses, Jockey and Tutorial
 * load a scene, wire it and run one frame before returning. Purchases, sales, upgrades and
 * selections are checked through PlayerPrefs keys such as MyTotalCoins, HorseBought and Scene.
 * These persist between the loads of one test, so a later load sees what an earlier one bought.
 * Store and SoomlaStore.paid decide whether an unlock-all purchase goes through.
 */
using System.Collections.Generic;
using System.Linq;
using Soomla.Store;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : GameTest
{
	/// <summary>
	/// One new Texture per item, so tests can tell items apart by reference with Assert.Same.
	/// </summary>
	static Texture[] Textures(int count)
	{
		return Enumerable.Range(0, count).Select(i => new Texture()).ToArray();
	}

	static int Coins()
	{
		return PlayerPrefs.GetInt("MyTotalCoins");
	}

	/// <summary>
	/// An arrow or button counts as shown when its Image is enabled, whatever its object's active
	/// state.
	/// </summary>
	static bool Shown(GameObject button)
	{
		return button.GetComponent<Image>().enabled;
	}

	// A player past the tutorial with the given coins.
	static void Player(int coins)
	{
		// Marks the shop tutorial as done, so the screens behave as for a returning player.
		PlayerPrefs.SetInt("TutorialGuide", 1);
		PlayerPrefs.SetInt("MyTotalCoins", coins);
	}

	// The store object, kept through loads, selling the one product.
	static void Store(string sku)
	{
		UnityPlayer.LoadScene("Boot", () => Script<PELDERIXInAppPurchases>("Store").SKUS = new List<SKU> { new SKU { ID = sku } });
		// One frame after the load runs the store object before any shop scene is loaded.
		UnityPlayer.Frame();
	}

	static HorseShopScript HorseScript(string scene, int[] cost)
	{
		HorseShopScript horses = Script<HorseShopScript>("Horses");
		// cost[i] is the price of horses[i].
		horses.horses = Blanks("Horse", cost.Length, false);
		horses.cost = cost;
		// In the shop scene the data lists start as the whole catalogue, with stats holding plain
		// indices 0..n-1; ShopListsHorsesNotOwnedAndStableListsOwnedOnes shows only unowned
		// entries remaining. In the stable scene the lists are left to the script.
		if (scene == "HorseShop")
		{
			horses.horsesData = horses.horses.ToList();
			horses.costData = cost.ToList();
			horses.stats = Enumerable.Range(0, cost.Length).ToList();
		}
		// upgradeSpeedStaminaRaceButtonClicked is handed these objects in the tests, so each gets
		// its own name before the first frame.
		horses.speedUpgradeButton.name = "UpgradeSpeed";
		horses.staminaUpgradeButton.name = "UpgradeStamina";
		horses.boostButton.name = "Boost";
		// Every dialog starts hidden, so an assertion that one is active shows that a handler
		// opened it.
		foreach (GameObject o in new[] { horses.NoCash, horses.purchasedDialogue, horses.videoDialogue, horses.sellDialogue, horses.upgradeDialogue, horses.dontHaveRaceCareerDialogue, horses.loading, horses.jockeyData })
			o.SetActive(false);
		return horses;
	}

	static JockeyShopScript JockeyScript(string scene, int count)
	{
		JockeyShopScript jockey = Script<JockeyShopScript>("Jockey");
		jockey.helmets = Textures(count);
		jockey.clothes = Textures(count);
		// One sprite per helmet and per cloth, so the image lists match the texture lists in
		// length.
		jockey.helmetImagesData = jockey.helmets.Select(t => new Sprite()).ToList();
		jockey.clothesImagesData = jockey.clothes.Select(t => new Sprite()).ToList();
		// As for horses, the shop starts with all gear listed and stats 0..count-1.
		if (scene == "HorseShop")
		{
			jockey.helmetData = jockey.helmets.ToList();
			jockey.clothesData = jockey.clothes.ToList();
			jockey.statsHelmets = Enumerable.Range(0, count).ToList();
			jockey.statsClothes = Enumerable.Range(0, count).ToList();
		}
		jockey.loading.SetActive(false);
		jockey.purchasedDialogue.SetActive(false);
		jockey.noMoreText.gameObject.SetActive(false);
		return jockey;
	}

	static HorseShopScript Horses(string scene, params int[] cost)
	{
		HorseShopScript horses = null;
		// The load callback wires the script, and one frame runs before it is returned, so the
		// test reads state after that frame.
		UnityPlayer.LoadScene(scene, () => horses = HorseScript(scene, cost));
		UnityPlayer.Frame();
		return horses;
	}

	static JockeyShopScript Jockey(string scene)
	{
		JockeyShopScript jockey = null;
		// Three helmets and three clothes.
		UnityPlayer.LoadScene(scene, () => jockey = JockeyScript(scene, 3));
		UnityPlayer.Frame();
		return jockey;
	}

	// The shop or stable with its horse and jockey panels and the tutorial that guides through them.
	static tutorialScript Tutorial(string scene, params int[] cost)
	{
		tutorialScript tutorial = null;
		UnityPlayer.LoadScene(scene, () => {
			Script<TextAnimation>("Guide");
			tutorial = Script<tutorialScript>("Tutorial");
			// The tutorial and both shops point at each other, and the tutorial's button fields
			// reuse the shop's own buttons, so a shop handler and the tutorial act on the same
			// objects. Each blinking button gets both clips, AnimateStableButton and
			// AnimateBoostButton, while Animated checks only the first.
			HorseShopScript horses = tutorial.HorseShopScriptHandler = HorseScript(scene, cost);
			// Two items each here, where Jockey uses three.
			tutorial.JockeyShopScriptHandler = JockeyScript(scene, 2);
			horses.tutorialScriptHandler = tutorial.JockeyShopScriptHandler.tutorialScriptHandler = tutorial;
			tutorial.buyHorseButton = horses.buyButton;
			tutorial.jockeyButton = horses.jockeyButton.gameObject;
			tutorial.upgradeSpeedButton = horses.speedUpgradeButton;
			tutorial.upgradeStaminaButton = horses.staminaUpgradeButton;
			// The buttons blink until the tutorial stops them.
			foreach (GameObject button in new[] { tutorial.buyHorseButton, tutorial.jockeyButton, tutorial.clothesBuyButton, tutorial.helmetBuyButton, tutorial.shopButton, tutorial.boostButton, tutorial.upgradeSpeedButton, tutorial.selectButton })
				foreach (string clip in new[] { "AnimateStableButton", "AnimateBoostButton" })
					button.GetComponent<Animation>().AddClip(new AnimationClip { name = clip, wrapMode = WrapMode.Loop }, clip);
		});
		UnityPlayer.Frame();
		return tutorial;
	}

	static string Guide()
	{
		// The whole guide line the TextAnimation instance holds, which the tutorial tests compare
		// exactly.
		return TextAnimation.instance.arr;
	}

	static bool Animated(GameObject button)
	{
		return button.GetComponent<Animation>().IsPlaying("AnimateStableButton");
	}

	[Fact]
	public void HorseShopBrowsesAndSellsHorsesForCoins()
	{
		Player(1500);
		HorseShopScript shop = Horses("HorseShop", 1000, 2000, 3000);
		// The first horse shows at 1000 with no left arrow, since nothing lies before it.
		Assert.Equal("1000", shop.costText.text);
		Assert.False(Shown(shop.leftButton));
		shop.RightNavButton_OnClick();
		Assert.Equal(new[] { false, true }, new[] { shop.horses[0].activeSelf, shop.horses[1].activeSelf });
		Assert.Equal("2000", shop.costText.text);
		Assert.Equal("Horse 2", shop.nameText.text);
		Assert.True(Shown(shop.leftButton) && Shown(shop.rightButton));
		// 1500 coins cannot buy the 2000 horse, so NoCash opens and the coins stay.
		shop.BuyButtonClicked();
		Assert.True(shop.NoCash.activeSelf);
		Assert.Equal(1500, Coins());
		shop.LeftNavButton_OnClick();
		// Buying the 1000 horse leaves 500, marks HorseBought0, drops the horse from the list and
		// shows the next one at 2000.
		shop.BuyButtonClicked();
		Assert.Equal(500, Coins());
		Assert.Equal(1, PlayerPrefs.GetInt("HorseBought0"));
		Assert.True(shop.purchasedDialogue.activeSelf);
		Assert.Equal(new[] { shop.horses[1], shop.horses[2] }, shop.horsesData);
		Assert.Equal("2000", shop.costText.text);
		// Back with 1 goes to the stable and sets its tutorial step; back with 2 goes to the main
		// menu.
		shop.BackButtonClicked(1);
		Assert.Equal("HorseStable", PlayerPrefs.GetString("Scene"));
		Assert.Equal(1, PlayerPrefs.GetInt("TutorialGuideStable"));
		Assert.True(shop.loading.activeSelf);
		shop.BackButtonClicked(2);
		Assert.Equal("MainMenu", PlayerPrefs.GetString("Scene"));
	}

	[Fact]
	public void HorseShopVideoGives200CoinsAndUnlockAllNeedsPayment()
	{
		Player(0);
		Store(AdNetworkID_Android.PACKAGE_NAME + ".unlockall");
		HorseShopScript shop = Horses("HorseShop", 1000, 2000);
		// The video plays ad 4 and pays 200.
		shop.VideoButtonClicked();
		Assert.Equal(new[] { 4 }, ConsoliAds.Instance.adsShown);
		Assert.Equal(200, Coins());
		Assert.True(shop.videoDialogue.activeSelf);
		// Without a paid purchase, unlock all changes nothing; once SoomlaStore.paid is set it
		// marks both horses bought, empties the list and hides the buy button.
		shop.UnlockAllButtonClick();
		Assert.Equal(2, shop.horsesData.Count);
		Assert.Equal(0, PlayerPrefs.GetInt("HorseBought1"));
		SoomlaStore.paid = true;
		shop.UnlockAllButtonClick();
		Assert.Equal(new[] { 1, 1 }, new[] { PlayerPrefs.GetInt("HorseBought0"), PlayerPrefs.GetInt("HorseBought1") });
		Assert.Empty(shop.horsesData);
		Assert.True(shop.noMoreText.activeSelf);
		Assert.False(shop.buyButton.activeSelf);
		// The shop left and opened again pays a video once.
		Horses("HorseShop", 1000, 2000).VideoButtonClicked();
		Assert.Equal(400, Coins());
	}

	[Fact]
	public void ShopListsHorsesNotOwnedAndStableListsOwnedOnes()
	{
		// With horse index 1 owned, the shop keeps indices 0 and 2 with their prices and stats,
		// and the stable lists only index 1.
		PlayerPrefs.SetInt("HorseBought1", 1);
		HorseShopScript shop = Horses("HorseShop", 1000, 2000, 3000);
		Assert.Equal(new[] { shop.horses[0], shop.horses[2] }, shop.horsesData);
		Assert.Equal(new[] { 1000, 3000 }, shop.costData);
		Assert.Equal(new[] { 0, 2 }, shop.stats);
		HorseShopScript stable = Horses("HorseStable", 1000, 2000, 3000);
		Assert.Equal(new[] { stable.horses[1] }, stable.horsesData);
		Assert.Equal(new[] { 2000 }, stable.costData);
		Assert.Equal(new[] { 1 }, stable.stats);
		// Each horse keeps its own price when two share one.
		Assert.Equal(new[] { 2000, 2000 }, Horses("HorseShop", 2000, 1000, 2000).costData);
	}

	[Fact]
	public void StableShowsOwnedHorsesUpgradesAndSelectsOne()
	{
		Player(1000);
		PlayerPrefs.SetInt("HorseBought1", 1);
		// With only horse index 1 owned, the stable opens on it: 8 races, status "  Debutant" and
		// a speed bar of 0.62.
		HorseShopScript stable = Horses("HorseStable", 1000, 2000, 3000);
		Assert.True(stable.horses[1].activeSelf);
		Assert.Equal("Horse 2", stable.nameText.text);
		Assert.Equal("  Debutant", stable.statusText.text);
		Assert.Equal("8", stable.raceText.text);
		Assert.Equal(0.62f, stable.speedImageFull.GetComponent<Image>().fillAmount, 3);
		stable.upgradeSpeedStaminaRaceButtonClicked(stable.speedUpgradeButton);
		Assert.True(stable.upgradeDialogue.activeSelf);
		// A confirmed speed upgrade costs 200 (1000 to 800), stores 13 as horseSpeed2 and raises
		// the bar to 0.63.
		stable.upgradeYesButtonClicked();
		Assert.Equal(800, Coins());
		Assert.Equal(13f, PlayerPrefs.GetFloat("horseSpeed2"));
		Assert.Equal(0.63f, stable.speedImageFull.GetComponent<Image>().fillAmount, 3);
		// Select stores the one-based horse number, 2 for index 1, and heads to level selection.
		stable.SelectButtonClicked();
		Assert.Equal(2, PlayerPrefs.GetInt("Horse"));
		Assert.Equal("LevelSelection", PlayerPrefs.GetString("Scene"));
		Assert.True(stable.loading.activeSelf);
	}

	[Fact]
	public void StableSellsForCostLess300AndEmptiesAfterTheLast()
	{
		Player(0);
		PlayerPrefs.SetInt("HorseBought0", 1);
		PlayerPrefs.SetInt("HorseBought1", 1);
		HorseShopScript stable = Horses("HorseStable", 1000, 2000);
		stable.RightNavButton_OnClick();
		// Horse index 1 sells for 2000 - 300 = 1700; the sale clears HorseBought1, sets HorseSold1
		// and moves the view to Horse 1.
		stable.SellButtonClicked();
		Assert.Equal("1700", stable.sellText.text);
		stable.SellButtonYesCLicked();
		Assert.Equal(1700, Coins());
		Assert.Equal(new[] { 0, 1 }, new[] { PlayerPrefs.GetInt("HorseBought1"), PlayerPrefs.GetInt("HorseSold1") });
		Assert.Equal("Horse 1", stable.nameText.text);
		// Horse 1 then sells for 1000 - 300 = 700, making 2400; with the stable empty, the no-more
		// text shows and the upgrade, boost and podium objects hide.
		stable.SellButtonYesCLicked();
		Assert.Equal(2400, Coins());
		Assert.True(stable.noMoreText.activeSelf);
		Assert.False(stable.upgradeButton.activeSelf || stable.boostButton.activeSelf || stable.podiumHorses.activeSelf);
	}

	[Fact]
	public void StableSelectWithoutRacesShowsTheNoRacesDialogForTwoSeconds()
	{
		PlayerPrefs.SetInt("HorseBought0", 1);
		PlayerPrefs.SetInt("raceHourse1", 0);
		HorseShopScript stable = Horses("HorseStable", 1000);
		// raceHourse1 at 0 means no races are left, so select opens the dialog instead of loading
		// and never writes Scene.
		stable.SelectButtonClicked();
		Assert.True(stable.dontHaveRaceCareerDialogue.activeSelf);
		Assert.False(stable.loading.activeSelf);
		Assert.Equal("", PlayerPrefs.GetString("Scene"));
		// The dialog hides again after two seconds.
		Run(2.1f);
		Assert.False(stable.dontHaveRaceCareerDialogue.activeSelf);
	}

	// The stable's Update hides each upgrade button after two upgrades of the shown horse.
	[Fact]
	public void UpgradesCost200AndStopAtTwoEachPerHorse()
	{
		Player(1000);
		PlayerPrefs.SetInt("HorseBought0", 1);
		PlayerPrefs.SetInt("HorseBought1", 1);
		HorseShopScript stable = Horses("HorseStable", 1000, 2000);
		GameObject speed = stable.speedUpgradeButton, stamina = stable.staminaUpgradeButton;
		// Two speed upgrades and one stamina upgrade cost 600, leaving 400; speed is then at its
		// limit of two, so its button hides while stamina and the upgrade button stay.
		foreach (GameObject button in new[] { speed, speed, stamina })
		{
			stable.upgradeSpeedStaminaRaceButtonClicked(button);
			stable.upgradeYesButtonClicked();
		}
		UnityPlayer.Frame();
		Assert.Equal(new[] { false, true, true }, new[] { speed.activeSelf, stamina.activeSelf, stable.upgradeButton.activeSelf });
		Assert.Equal(13f, GameConstants.speedUpgradeHorse1);
		stable.upgradeSpeedStaminaRaceButtonClicked(stamina);
		stable.upgradeYesButtonClicked();
		UnityPlayer.Frame();
		// A second stamina upgrade reaches that limit too, so the stamina and upgrade buttons both
		// hide; stamina for horse 1 reaches 4.
		Assert.False(stamina.activeSelf || stable.upgradeButton.activeSelf);
		Assert.Equal(4f, PlayerPrefs.GetFloat("staminaHourse1"));
		stable.RightNavButton_OnClick();
		UnityPlayer.Frame();
		// Horse 2 has no upgrades yet, so all three buttons return.
		Assert.True(speed.activeSelf && stamina.activeSelf && stable.upgradeButton.activeSelf);
		stable.upgradeSpeedStaminaRaceButtonClicked(stable.boostButton);
		stable.upgradeYesButtonClicked();
		// A boost adds one race, 8 to 9, for the last 200 coins; the next boost finds no cash and
		// leaves 9.
		Assert.Equal(9, PlayerPrefs.GetInt("raceHourse2"));
		Assert.Equal("9", stable.raceText.text);
		Assert.Equal(0, Coins());
		stable.upgradeSpeedStaminaRaceButtonClicked(stable.boostButton);
		stable.upgradeYesButtonClicked();
		Assert.True(stable.NoCash.activeSelf);
		Assert.Equal(9, GameConstants.racesHorse2);
	}

	[Fact]
	public void JockeyGearBoughtInShopIsSelectedInStableAndWornInTheRace()
	{
		Player(500);
		JockeyShopScript shop = Jockey("HorseShop");
		// Helmet index 1 is shown and bought for 200; cloth index 2 is reached by two right moves,
		// the last leaving no right arrow, and bought too: 500 - 400 = 100.
		shop.helmetRightNavButton_OnClick();
		Assert.Same(shop.helmets[1], shop.helmet.mainTexture);
		shop.HelmetBuyButtonClicked();
		shop.clothRightNavButton_OnClick();
		shop.clothRightNavButton_OnClick();
		Assert.False(Shown(shop.rightButtonCloth));
		shop.ClothBuyButtonClicked();
		Assert.Equal(100, Coins());
		// Bought items leave the shop lists, so helmets 0 and 2 remain, and clothes 0 and 1.
		Assert.Equal(new[] { 0, 2 }, shop.statsHelmets);
		Assert.Equal(new[] { 0, 1 }, shop.statsClothes);
		JockeyShopScript stable = Jockey("HorseStable");
		// The stable lists only the owned helmet 1 and cloth 2.
		Assert.Equal(new[] { stable.helmets[1] }, stable.helmetData);
		Assert.Equal(new[] { stable.clothes[2] }, stable.clothesData);
		stable.helmetClothSelectButtonClicked();
		Assert.Equal("LevelSelection", PlayerPrefs.GetString("Scene"));
		Assert.True(stable.loading.activeSelf);
		PlayerPrefs.SetInt("Horse", 3);
		ThirdPersonController rider = null;
		UnityPlayer.LoadScene("scene1", () => {
			// Gives the race scene a camera tagged MainCamera, which Camera.main returns.
			GameObject camera = UnityPlayer.Blank("Main Camera");
			camera.tag = "MainCamera";
			camera.AddComponent<Camera>();
			rider = Script<ThirdPersonController>("Player");
			rider.helmets = Textures(3);
			rider.shirt = Textures(3);
			rider.horseTexures = Textures(3);
		});
		UnityPlayer.Frame();
		// The rider wears the bought helmet 1 and cloth 2, and Horse 3 picks horse texture 2.
		Assert.Same(rider.helmets[1], rider.helmetMatrial.mainTexture);
		Assert.Same(rider.shirt[2], rider.shirtMatrial.mainTexture);
		Assert.Same(rider.horseTexures[2], rider.horseMaterial.mainTexture);
	}

	[Fact]
	public void StableSelectsAHelmetWhenNoClothIsOwned()
	{
		PlayerPrefs.SetInt("HelmetBought2", 1);
		JockeyShopScript stable = Jockey("HorseStable");
		// Owning only helmet 2 is enough for select to show; the selection stores Helmet 2 and
		// Cloth 0.
		Assert.True(stable.selectButton.activeSelf);
		stable.helmetClothSelectButtonClicked();
		Assert.Equal(new[] { 2, 0 }, new[] { PlayerPrefs.GetInt("Helmet"), PlayerPrefs.GetInt("Cloth") });
		Assert.Equal("LevelSelection", PlayerPrefs.GetString("Scene"));
	}

	[Fact]
	public void JockeyShopBuysFor200UntilEmptyAndNeverWithoutCoins()
	{
		Player(300);
		JockeyShopScript shop = Jockey("HorseShop");
		// 300 coins buy one 200 helmet; the second try, with 100 left, shows the not-enough text
		// and does not mark helmet index 1.
		shop.HelmetBuyButtonClicked();
		shop.HelmetBuyButtonClicked();
		Assert.Equal("Do not have Enough Coins !", shop.noMoreText.text);
		Assert.Equal(100, Coins());
		Assert.Equal(0, PlayerPrefs.GetInt("HelmetBought1"));
		Player(1000);
		// With 1000 coins the two remaining helmets sell; the buy and unlock buttons then hide and
		// the preview shows the none texture.
		shop.HelmetBuyButtonClicked();
		shop.HelmetBuyButtonClicked();
		Assert.Equal("All Helmets Currently Sold !", shop.noMoreText.text);
		Assert.False(shop.buyHelmetButton.activeSelf || shop.unlockAllButton.activeSelf);
		Assert.Same(shop.none.mainTexture, shop.helmet.mainTexture);
	}

	[Fact]
	public void JockeyShopShowsOnlyArrowsWithANeighbourAfterAPurchase()
	{
		Player(1000);
		JockeyShopScript shop = Jockey("HorseShop");
		// Buying helmet 1 leaves helmets 0 and 2 with the view on the last of them, so only the
		// left arrow shows; buying two of the three clothes leaves one, with no arrows.
		shop.helmetRightNavButton_OnClick();
		shop.HelmetBuyButtonClicked();
		shop.ClothBuyButtonClicked();
		shop.clothRightNavButton_OnClick();
		shop.ClothBuyButtonClicked();
		UnityPlayer.Frame();
		Assert.Equal(new[] { true, false, false, false }, new[] { shop.leftButtonHelmet, shop.rightButtonHelmet, shop.leftButtonCloth, shop.rightButtonCloth }.Select(Shown));
	}

	[Fact]
	public void JockeyShopVideoGives200CoinsAndUnlockAllNeedsPayment()
	{
		Player(0);
		Store(AdNetworkID_Android.PACKAGE_NAME + ".unlockacc");
		JockeyShopScript shop = Jockey("HorseShop");
		// As for horses, the video pays 200, and a paid unlock-all marks every helmet and cloth,
		// empties both lists and hides both buy buttons.
		shop.VideoButtonClicked();
		Assert.Equal(200, Coins());
		shop.UnlockAllButtonClick();
		Assert.Equal(3, shop.helmetData.Count);
		SoomlaStore.paid = true;
		shop.UnlockAllButtonClick();
		Assert.Equal(new[] { 1, 1 }, new[] { PlayerPrefs.GetInt("HelmetBought2"), PlayerPrefs.GetInt("ClothBought2") });
		Assert.Empty(shop.helmetData.Concat(shop.clothesData));
		Assert.False(shop.buyHelmetButton.activeSelf || shop.buyClothButton.activeSelf);
		Assert.Equal("All Goods Currently Sold !", shop.noMoreText.text);
		Jockey("HorseShop").VideoButtonClicked();
		Assert.Equal(400, Coins());
	}

	[Fact]
	public void ShopTutorialGuidesToBuyAHorseAndThenToTheJockey()
	{
		// The 1000 horse and the 200 cloth and 200 helmet bought during the tutorial leave 100 of
		// the 1500 coins.
		PlayerPrefs.SetInt("MyTotalCoins", 1500);
		tutorialScript tutorial = Tutorial("HorseShop", 1000);
		HorseShopScript horses = tutorial.HorseShopScriptHandler;
		// Music plays at 0.1 while the tutorial runs, and skipping restores it to 1.
		Assert.Equal(0.1f, tutorial.MMSound.volume);
		Assert.Equal("To Race You Will Need To Purchase The Horse !", Guide());
		// Each step shows its text and a few seconds later starts the matching button blinking;
		// pressing that button stops the blink and moves to the next step.
		Run(5);
		Assert.Equal("Press The Buy Button To Purchase This Horse !", Guide());
		Run(3);
		Assert.True(Animated(horses.buyButton));
		horses.BuyButtonClicked();
		Assert.False(Animated(horses.buyButton));
		// During the tutorial a purchase opens no dialog.
		Assert.False(horses.purchasedDialogue.activeSelf);
		Assert.Equal("When you Buy The Horse will appear at your Stable !", Guide());
		Run(4);
		Assert.Equal("Press The Jockey Button to go to The Jockey Selection Sceen !", Guide());
		Run(4);
		Assert.True(Animated(tutorial.jockeyButton));
		horses.JockeyButtonClick();
		Assert.Equal("Press The Buy Button To Purchase These Clothes !", Guide());
		Run(3);
		Assert.True(Animated(tutorial.clothesBuyButton));
		tutorial.JockeyShopScriptHandler.ClothBuyButtonClicked();
		Assert.Equal("Press The Buy Button To Purchase This Helmet !", Guide());
		Run(3);
		Assert.True(Animated(tutorial.helmetBuyButton));
		tutorial.JockeyShopScriptHandler.HelmetBuyButtonClicked();
		Assert.Equal("Press The Stable Button To Go To The Stable !", Guide());
		Run(3);
		Assert.True(Animated(tutorial.shopButton));
		Assert.Equal(100, Coins());
	}

	[Fact]
	public void SkippingTheShopTutorialGivesTheStarterSetAndStopsTheSteps()
	{
		PlayerPrefs.SetInt("MyTotalCoins", 1500);
		tutorialScript tutorial = Tutorial("HorseShop", 1000, 2000);
		// Skipping gives the first horse, helmet and cloth and takes all 1500 coins; it stores 8
		// races, speed 11 and stamina 2 for horse 1 and sets speedUpdate[0] and staminaUpdate[0]
		// to 1.
		tutorial.skipButtonClickShop();
		Assert.Equal(1, PlayerPrefs.GetInt("TutorialGuide"));
		Assert.Equal(new[] { 1, 1, 1, 0 }, new[] { "HorseBought0", "HelmetBought0", "ClothBought0", "MyTotalCoins" }.Select(PlayerPrefs.GetInt));
		Assert.Equal(8, PlayerPrefs.GetInt("raceHourse1"));
		Assert.Equal(new[] { 11f, 2f }, new[] { PlayerPrefs.GetFloat("horseSpeed1"), PlayerPrefs.GetFloat("staminaHourse1") });
		Assert.Equal(new[] { 1, 1 }, new[] { GameConstants.speedUpdate[0], GameConstants.staminaUpdate[0] });
		HorseShopScript horses = tutorial.HorseShopScriptHandler;
		// The shop then lists and shows only the other horse.
		Assert.Equal(new[] { horses.horses[1] }, horses.horsesData);
		Assert.Equal("Horse 2", horses.nameText.text);
		Assert.Equal(new[] { 1 }, tutorial.JockeyShopScriptHandler.statsHelmets);
		Assert.False(tutorial.tutorialSheet.activeSelf || tutorial.tutorialGuider.activeSelf);
		Assert.Equal(1f, tutorial.MMSound.volume);
		// Ten seconds on, the guide text and the buy button are unchanged, so the steps have
		// stopped.
		Run(10);
		Assert.Equal("To Race You Will Need To Purchase The Horse !", Guide());
		Assert.False(Animated(horses.buyButton));
	}

	[Fact]
	public void EmptyStableTutorialPointsToTheShopAndSkipFillsTheStable()
	{
		tutorialScript tutorial = Tutorial("HorseStable", 1000, 2000);
		HorseShopScript horses = tutorial.HorseShopScriptHandler;
		// With no horse owned the stable shows its no-more text, while the tutorial's noMoreHorses
		// object stays hidden.
		Assert.True(horses.noMoreText.activeSelf);
		Assert.False(tutorial.noMoreHorses.activeSelf);
		Assert.Equal("As Your Stable is Empty You Will Need to go to the Shop !", Guide());
		Run(4);
		Assert.True(Animated(tutorial.shopButton));
		// Skipping from the stable gives the same starter horse, which the stable then lists and
		// shows with 8 races.
		tutorial.skipButtonClickStable();
		Assert.Equal(1, PlayerPrefs.GetInt("TutorialGuide"));
		Assert.False(Animated(tutorial.shopButton));
		Assert.Equal(new[] { horses.horses[0] }, horses.horsesData);
		Assert.True(horses.horses[0].activeSelf);
		Assert.Equal("Horse 1", horses.nameText.text);
		Assert.Equal("8", horses.raceText.text);
		Assert.Equal(new[] { 0 }, tutorial.JockeyShopScriptHandler.statsClothes);
	}

	// Back in the stable with a horse, the tutorial walks through boosting and upgrading; during it
	// an upgrade needs no confirmation.
	[Fact]
	public void StableTutorialWalksThroughBoostUpgradeAndSelect()
	{
		PlayerPrefs.SetInt("MyTotalCoins", 1000);
		PlayerPrefs.SetInt("TutorialGuideStable", 1);
		PlayerPrefs.SetInt("HorseBought0", 1);
		tutorialScript tutorial = Tutorial("HorseStable", 1000);
		HorseShopScript horses = tutorial.HorseShopScriptHandler;
		Assert.Equal("If Race is Less Equals To Zero(0), your Horse will not be able to Race !", Guide());
		// The boost takes horse 1 from 8 to 9 races, and the speed and stamina upgrades apply at
		// once, 11 to 12 and 2 to 3; the three together cost 600 of the 1000 coins.
		Run(6);
		Assert.Equal("You Boost(+) to increase your Horses Race Career !", Guide());
		Run(3);
		Assert.True(tutorial.boostButton.GetComponent<Animation>().IsPlaying("AnimateBoostButton"));
		horses.upgradeSpeedStaminaRaceButtonClicked(horses.boostButton);
		Assert.Equal("Press The Upgrade Button To Upgrade Horse Speed/Stamina !", Guide());
		horses.openUpgradeDialogueButtonCLicked();
		Assert.Equal("Press The Upgrade Button To Upgrade Horse Speed !", Guide());
		Run(3);
		Assert.True(Animated(horses.speedUpgradeButton));
		horses.upgradeSpeedStaminaRaceButtonClicked(horses.speedUpgradeButton);
		Assert.False(Animated(horses.speedUpgradeButton));
		Assert.Equal("Press The Upgrade Button To Upgrade Horse Stamina !", Guide());
		horses.upgradeSpeedStaminaRaceButtonClicked(horses.staminaUpgradeButton);
		Assert.Equal("Press The Close Upgrade Dialogue Button !", Guide());
		// After the stamina step the upgrade dialog is already closed.
		Assert.False(horses.upgradeDialogue.activeSelf);
		Assert.Equal(new[] { 9f, 12f, 3f }, new[] { GameConstants.racesHorse1, GameConstants.speedUpgradeHorse1, GameConstants.staminaUpgradeHorse1 });
		Assert.Equal(400, Coins());
		horses.closeUpgradeDialogueButtonCLicked();
		Assert.Equal("Press The Select Button to go to Level Selection !", Guide());
		Run(4);
		Assert.True(Animated(tutorial.selectButton));
	}
}
