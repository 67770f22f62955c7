/*
 * Runs a first-play tutorial across the level selection, shop and stable scenes while the
 * PlayerPrefs flag "TutorialGuide" is 0. Awake sets up the overlay objects for the loaded scene,
 * and Update starts that scene's narration once. Each step plays a voice clip and types a line
 * through TextAnimation. After a fixed delay set with Invoke, the step deactivates a button's
 * sheet object and plays a pulse clip on that button. The public methods let other code advance
 * the chain. The skip methods set the flag to 1, stop every sound and animation, and cancel the
 * pending Invokes.
 */
using UnityEngine;

public class tutorialScript : MonoBehaviour {

	public GameObject noMoreHorses;

	public AudioSource MMSound;


	// stable horse
	public AudioSource stableIsEmptySound;

	// Shop Horse
	public AudioSource purchaseHorseSound;
	public AudioSource pressBuyButtonSound;
	public AudioSource pressJockeyButtonSound;

	// Shop Cloth
	public AudioSource pressBuyClothesButtonSound;

	// Shop Helmet
	public AudioSource pressBuyHelmetButtonSound;

	// Stable
	public AudioSource pressStableButtonSound;
	public AudioSource instructionAboutHorseSound;
	public AudioSource boostGuidanceSound;
	public AudioSource boostHorseSound;
	public AudioSource UpgradeButtonSound;
	public AudioSource UpgradeSpeedButtonSound;
	public AudioSource UpgradeStaminaButtonSound;
	public AudioSource CloseDialogueButtonSound;
	public AudioSource SelectButtonSound;

	// Level Selection
	public AudioSource pressLevelCardSound;
	public AudioSource pressLeagueCardSound;

	// Text or other GameObject
	public GameObject tutorialSheet;
	public GameObject tutorialGuider;
	public GameObject shopButton;
	public GameObject buyHorseButton;
	public GameObject helmetBuyButton;
	public GameObject clothesBuyButton;
	public GameObject boostButton;
	public GameObject upgradeButton;
	public GameObject closeUpgradeDialogueButton;
	public GameObject upgradeSpeedButton;
	public GameObject upgradeStaminaButton;
	public GameObject selectButton;
	public GameObject jockeyButton;

	public GameObject shopButtonSheet;
	public GameObject jockeyButtonSheet;
	public GameObject buyHorseButtonSheet;
	public GameObject buyHelmetButtonSheet;
	public GameObject buyClothButtonSheet;
	public GameObject horseUnlockAllButtonSheet;
	public GameObject jockeyUnlockAllButtonSheet;
	public GameObject boostButtonSheet;
	public GameObject upgradeButtonSheet;
	public GameObject closeUpgradeDialogueButtonSheet;
	public GameObject upgradeSpeedButtonSheet;
	public GameObject upgradeStaminaButtonSheet;
	public GameObject buyMoreButtonSheet;
	public GameObject selectButtonSheet;
	public GameObject levelCardSheet;
	public GameObject coinAddButtonSheet;
	public GameObject leagueButtonSheet;
	public GameObject homeButtonSheet;
	public GameObject stableButtonSheet;
	public GameObject rightButtonSheet;
	public GameObject updateStatsDialogue;
	public GameObject updateDialogue;

	public GameObject leagueCard;
	public GameObject levelCard;

	public HorseShopScript HorseShopScriptHandler;
	public JockeyShopScript JockeyShopScriptHandler;


	/// <summary>
	/// Set true only in Awake during the tutorial. Each Update branch clears it, so one scene load
	/// starts at most one narration chain.
	/// </summary>
	private bool isTutorial;
	private bool shouldGo;
	private int check;

	void Awake(){
		// The tutorial is active only while this is 0; every skip method sets it to 1, so later
		// loads take the else branch and play the music at full volume.
		if (PlayerPrefs.GetInt("TutorialGuide",0) == 0) {

			tutorialSheet.SetActive(true);
			tutorialGuider.SetActive(true);

			isTutorial = true;
			check = 0;

			// Music stays at 0.1 during the tutorial and is not started here; each skip method
			// puts the volume back to 1.
			MMSound.volume = 0.1f;

			// sort out the UI of the Horse Shop
			if(Application.loadedLevelName.Equals("HorseShop")){

				horseUnlockAllButtonSheet.SetActive(true);
				jockeyUnlockAllButtonSheet.SetActive(true);

				jockeyButtonSheet.SetActive(true);
				buyHorseButtonSheet.SetActive(true);
			}else if(!Application.loadedLevelName.Equals("LevelSelection")){
				shopButtonSheet.SetActive(true);
			}

		} else {
			MMSound.volume = 1f;
			MMSound.Play();
		}
	}

	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
		// Invoke and CancelInvoke find methods by their string names, so renaming any delayed step
		// breaks its scheduling and cancelling without a compile error.
		if (PlayerPrefs.GetInt("TutorialGuide",0) == 0) {
			// First stable visit (TutorialGuideStable 0): the shop button starts pulsing 4 s after
			// the narration begins.
			if(Application.loadedLevelName.Equals("HorseStable") && isTutorial && PlayerPrefs.GetInt("TutorialGuideStable",0) == 0){
				isTutorial = false;

				noMoreHorses.SetActive(false);

				upgradeButtonSheet.SetActive(true);
				boostButtonSheet.SetActive(true);

				playSoundAndDisplayText(stableIsEmptySound,"As Your Stable is Empty You Will Need to go to the Shop !");

				Invoke("clickShopButton", 4f);
			}

			// Later stable visit (TutorialGuideStable 1): the boost narration follows 6 s later,
			// and the boost button pulses 3 s after that, 9 s in total.
			if(Application.loadedLevelName.Equals("HorseStable") && isTutorial && PlayerPrefs.GetInt("TutorialGuideStable",0) == 1){
				isTutorial = false;

				boostButtonSheet.SetActive(true);
				upgradeButtonSheet.SetActive(true);

				selectButtonSheet.SetActive(true);
				buyMoreButtonSheet.SetActive(true);

				playSoundAndDisplayText(boostGuidanceSound,"If Race is Less Equals To Zero(0), your Horse will not be able to Race !");

				Invoke("playBoostSoundandDisplayText",6f);
			}

			// shows the text of the instructional guide
			if(Application.loadedLevelName.Equals("HorseShop") && isTutorial){
				isTutorial = false;

				buyMoreButtonSheet.SetActive(true);
				coinAddButtonSheet.SetActive(true);

				playSoundAndDisplayText(purchaseHorseSound,"To Race You Will Need To Purchase The Horse !");

				Invoke("BuyHorseButtonCode", 5f);
			}

			// The league card starts its animation 2.5 s after the prompt.
			if(Application.loadedLevelName.Equals("LevelSelection") && isTutorial && PlayerPrefs.GetInt("TutorialGuide",0) == 0){
				isTutorial = false;

				homeButtonSheet.SetActive(true);
				stableButtonSheet.SetActive(true);
				levelCardSheet.SetActive(true);

				playSoundAndDisplayText(pressLeagueCardSound,"Select The League Card !");
				Invoke("clickLeagueCard", 2.5f);
			}
		}
	}

	// Level Selection
	public void skipButtonClickLevelSelection() {

		PlayerPrefs.SetInt("TutorialGuide",1);
		tutorialSheet.SetActive(false);
		tutorialGuider.SetActive(false);

		homeButtonSheet.SetActive(false);
		stableButtonSheet.SetActive(false);
		rightButtonSheet.SetActive(false);

		pressLevelCardSound.Stop();

		MMSound.volume = 1f;

		levelCard.GetComponent<Animation>().Stop();
		levelCard.transform.localScale = new Vector3(1f,1f,1f);
		leagueCard.GetComponent<Animation>().Stop();
		leagueCard.transform.localScale = new Vector3(1f,1f,1f);

		CancelInvoke("clickLeagueCard");
		CancelInvoke("clickLevelCard");
	}

	//	Coin, BuyHorse Button, jockeyButton
	public void skipButtonClickShop(){

		PlayerPrefs.SetInt("TutorialGuide",1);
		tutorialSheet.SetActive(false);
		tutorialGuider.SetActive(false);

		shopButtonSheet.SetActive(false);
		jockeyButtonSheet.SetActive(false);
		buyHorseButtonSheet.SetActive(false);
		buyHelmetButtonSheet.SetActive(false);
		buyClothButtonSheet.SetActive(false);
		horseUnlockAllButtonSheet.SetActive(false);
		jockeyUnlockAllButtonSheet.SetActive(false);
		coinAddButtonSheet.SetActive(false);
		buyMoreButtonSheet.SetActive(false);

		stableIsEmptySound.Stop();
		purchaseHorseSound.Stop();
		pressBuyButtonSound.Stop();
		pressJockeyButtonSound.Stop();
		pressBuyClothesButtonSound.Stop();
		pressBuyHelmetButtonSound.Stop();
		pressStableButtonSound.Stop();
		instructionAboutHorseSound.Stop();

		MMSound.volume = 1f;

		shopButton.GetComponent<Animation>().Stop();
		shopButton.transform.localScale = new Vector3(1f,1f,1f);
		buyHorseButton.GetComponent<Animation>().Stop();
		buyHorseButton.transform.localScale = new Vector3(1f,1f,1f);
		helmetBuyButton.GetComponent<Animation>().Stop();
		helmetBuyButton.transform.localScale = new Vector3(1f,1f,1f);
		clothesBuyButton.GetComponent<Animation>().Stop();
		clothesBuyButton.transform.localScale = new Vector3(1f,1f,1f);
		jockeyButton.GetComponent<Animation>().Stop();
		jockeyButton.transform.localScale = new Vector3(1f,1f,1f);

		HorseShopScriptHandler.hideFirstHorse();
		skipDetails();

		CancelInvoke("BuyHorseButtonCode");
		CancelInvoke("clickBuyHorseButton");
		CancelInvoke("clickBuyClothButton");
		CancelInvoke("enableJockeyText");
		CancelInvoke("enableJockeyButton");
		CancelInvoke("clickBuyHelmetButton");
		CancelInvoke("clickShopButton");
	}

	// Stable
	public void skipButtonClickStable(){

		PlayerPrefs.SetInt("TutorialGuide",1);
		tutorialSheet.SetActive(false);
		tutorialGuider.SetActive(false);

		shopButtonSheet.SetActive(false);
		boostButtonSheet.SetActive(false);
		upgradeButtonSheet.SetActive(false);
		closeUpgradeDialogueButtonSheet.SetActive(false);
		upgradeSpeedButtonSheet.SetActive(false);
		upgradeStaminaButtonSheet.SetActive(false);
		selectButtonSheet.SetActive(false);
		buyMoreButtonSheet.SetActive(false);

		stableIsEmptySound.Stop();
		boostGuidanceSound.Stop();
		boostHorseSound.Stop();
		UpgradeButtonSound.Stop();
		UpgradeSpeedButtonSound.Stop();
		UpgradeStaminaButtonSound.Stop();
		CloseDialogueButtonSound.Stop();
		SelectButtonSound.Stop();

		MMSound.volume = 1f;

		shopButton.GetComponent<Animation>().Stop();
		shopButton.transform.localScale = new Vector3(1f,1f,1f);
		boostButton.GetComponent<Animation>().Stop();
		boostButton.transform.localScale = new Vector3(1.25f,1.25f,1.25f);
		upgradeButton.GetComponent<Animation>().Stop();
		upgradeButton.transform.localScale = new Vector3(1f,1f,1f);
		closeUpgradeDialogueButton.GetComponent<Animation>().Stop();
		closeUpgradeDialogueButton.transform.localScale = new Vector3(1f,1f,1f);
		upgradeSpeedButton.GetComponent<Animation>().Stop();
		upgradeSpeedButton.transform.localScale = new Vector3(1f,1f,1f);
		upgradeStaminaButton.GetComponent<Animation>().Stop();
		upgradeStaminaButton.transform.localScale = new Vector3(1f,1f,1f);
		selectButton.GetComponent<Animation>().Stop();
		selectButton.transform.localScale = new Vector3(1f,1f,1f);

		skipDetails();

		CancelInvoke("clickShopButton");
		CancelInvoke("playBoostSoundandDisplayText");
		CancelInvoke("enableUpgradeButton");
		CancelInvoke("enableBoostButton");
		CancelInvoke("enableUpgradeSpeedButton");
		CancelInvoke("enableUpgradeStaminaButton");
		CancelInvoke("enableCloseUpgradeDialogueButton");
		CancelInvoke("enableSelectButton");
	}

	/// <summary>
	/// Gives the player the items at index 0 and sets coins to 0. Horse 1 gets 8 races, speed 11
	/// and stamina 2, each written to both GameConstants and PlayerPrefs so the values in memory
	/// and in storage agree.
	/// </summary>
	private void skipDetails(){
		PlayerPrefs.SetInt("HorseBought0",1);
		PlayerPrefs.SetInt("HorseSold0",0);
		PlayerPrefs.SetInt("HelmetBought0",1);
		PlayerPrefs.SetInt("HelmetSold0",0);
		PlayerPrefs.SetInt("ClothBought0",1);
		PlayerPrefs.SetInt("ClothSold0",0);
		PlayerPrefs.SetInt("MyTotalCoins",0);
		GameConstants.racesHorse1 = 8;
		PlayerPrefs.SetInt("raceHourse1",GameConstants.racesHorse1);
		GameConstants.speedUpgradeHorse1 = 11.0f;
		PlayerPrefs.SetFloat("horseSpeed1",GameConstants.speedUpgradeHorse1);
		GameConstants.staminaUpgradeHorse1 = 2.0f;
		PlayerPrefs.SetFloat("staminaHourse1",GameConstants.staminaUpgradeHorse1);
		GameConstants.speedUpdate[0] = 1;
		GameConstants.staminaUpdate[0] = 1;

		HorseShopScriptHandler.horseTask();
		JockeyShopScriptHandler.jockeyTask();
	}

	// Level Selection
	// animateLeagueCard sheet
	private void clickLeagueCard(){
		tutorialSheet.SetActive(false);
		leagueCard.GetComponent<Animation>().Play("levelCardAnim");
	}

	/// <summary>
	/// Next level selection step for outside code to call: it shows two sheets, and 3 s after the
	/// prompt the level card starts animating.
	/// </summary>
	public void levelTextAndSound(){
		leagueButtonSheet.SetActive(true);
		rightButtonSheet.SetActive(true);
		playSoundAndDisplayText(pressLevelCardSound,"Press The Level Card To Play The Game!");
		Invoke("clickLevelCard", 3f);
	}

	// animateLevelCard sheet
	private void clickLevelCard(){
		levelCardSheet.SetActive(false);
		levelCard.GetComponent<Animation>().Play("levelCardAnim");
	}

	// Stable
	private void playBoostSoundandDisplayText(){
		playSoundAndDisplayText(boostHorseSound,"You Boost(+) to increase your Horses Race Career !");
		Invoke("enableBoostButton", 3f);
	}

	/// <summary>
	/// Moves the guider to x = -165, the stats dialogue to y = 40 and the update dialogue to y =
	/// 150, keeping their other coordinates. The Vector3 written to the 2D anchoredPosition loses
	/// its z.
	/// </summary>
	public void changeTutorialGuiderPos(){
		upgradeButtonSheet.SetActive(true);

		Vector3 pos = tutorialGuider.GetComponent<RectTransform>().anchoredPosition3D;
		tutorialGuider.GetComponent<RectTransform>().anchoredPosition = new Vector3(-165f,pos.y,pos.z);

		pos = updateStatsDialogue.GetComponent<RectTransform>().anchoredPosition3D;
		updateStatsDialogue.GetComponent<RectTransform>().anchoredPosition = new Vector3(pos.x,40,pos.z);

		pos = updateDialogue.GetComponent<RectTransform>().anchoredPosition3D;
		updateDialogue.GetComponent<RectTransform>().anchoredPosition = new Vector3(pos.x,150,pos.z);
	}

	/// <summary>
	/// Keeps the guider's x and sets its y to 118.
	/// </summary>
	public void changeTutorialGuiderPos2(){
		Vector3 pos = tutorialGuider.GetComponent<RectTransform>().anchoredPosition3D;
		tutorialGuider.GetComponent<RectTransform>().anchoredPosition = new Vector3(pos.x,118,pos.z);
	}

	/// <summary>
	/// Pairs a voice clip with a line for the shared TextAnimation instance. The later teach and
	/// enable methods do the same steps inline.
	/// </summary>
	private void playSoundAndDisplayText(AudioSource sound, string str){
		sound.Play ();
		TextAnimation.instance.arr = str;
		TextAnimation.instance.typeText();
	}

	// Horse Shop and Stable
	private void clickShopButton(){
		shopButtonSheet.SetActive(false);
		shopButton.GetComponent<Animation>().Play("AnimateStableButton");
	}

	// Horse Shop
	private void BuyHorseButtonCode(){
		playSoundAndDisplayText(pressBuyButtonSound,"Press The Buy Button To Purchase This Horse !");
		Invoke("clickBuyHorseButton", 3f);
	}

	// Horse shop buy horse button code
	private void clickBuyHorseButton(){
		// show button again
		buyHorseButtonSheet.SetActive(false);
		// Let it blink or anim again
		buyHorseButton.GetComponent<Animation>().Play("AnimateStableButton");
	}

	// Buy The Helmet
	public void animateHelmetClothesButton(){
		buyHelmetButtonSheet.SetActive(true);
		buyClothButtonSheet.SetActive(true);
	}

	// Shows the jockey button work.
	public void showJockeyButton(){
		jockeyButton.GetComponent<Animation>().Play("AnimateStableButton");
		jockeyButtonSheet.SetActive(false);
		buyHelmetButtonSheet.SetActive(true);
	}

	public void hideTutorialGuider(){
		tutorialGuider.SetActive (false);
	}

	public void showTutorialGuider(){
		tutorialGuider.SetActive (true);
	}

	/// <summary>
	/// Turns the helmet sheet on, then asks for the stable button; the shop button pulses 3 s
	/// later.
	/// </summary>
	public void hideBuyHelmetButton(){
		buyHelmetButtonSheet.SetActive (true);
		playSoundAndDisplayText(pressStableButtonSound,"Press The Stable Button To Go To The Stable !");
		Invoke("clickShopButton", 3f);
	}

	/// <summary>
	/// Moves the guider to x = 257, keeping y, then goes straight into the helmet narration.
	/// </summary>
	public void hideBuyClothButton(){
		// Changes the tutorial button position to update for the instructional guide of the game
		Vector3 pos = tutorialGuider.GetComponent<RectTransform>().anchoredPosition3D;
		tutorialGuider.GetComponent<RectTransform>().anchoredPosition = new Vector3(257f,pos.y,pos.z);

		buyClothButtonSheet.SetActive (true);
		buyHelmetText ();
	}

	public void buyClothText(){
		shopButtonSheet.SetActive(true);
		playSoundAndDisplayText(pressBuyClothesButtonSound,"Press The Buy Button To Purchase These Clothes !");
		Invoke("clickBuyClothButton", 3f);
	}

	// Horse Shop
	private void clickBuyClothButton(){
		buyClothButtonSheet.SetActive(false);
		clothesBuyButton.GetComponent<Animation>().Play("AnimateStableButton");
	}

	// Horse Shop
	public void buyHelmetText(){
		shouldGo = true;
		playSoundAndDisplayText(pressBuyHelmetButtonSound,"Press The Buy Button To Purchase This Helmet !");
		Invoke("clickBuyHelmetButton", 3f);
	}

	// Horse Shop
	private void clickBuyHelmetButton(){
		helmetBuyButton.GetComponent<Animation>().Play("AnimateStableButton");
		buyHelmetButtonSheet.SetActive(false);
	}

	/// <summary>
	/// Jockey chain: the jockey prompt plays 4 s after this, and the jockey button pulses 4 s after
	/// that, 8 s in total.
	/// </summary>
	public void instructAboutHorse() {
		playSoundAndDisplayText(instructionAboutHorseSound,"When you Buy The Horse will appear at your Stable !");
		buyHorseButtonSheet.SetActive(true);
		Invoke("enableJockeyText", 4f);
	}

	private void enableJockeyText(){
		playSoundAndDisplayText(pressJockeyButtonSound,"Press The Jockey Button to go to The Jockey Selection Sceen !");
		buyHorseButtonSheet.SetActive(true);
		Invoke ("enableJockeyButton", 4f);
	}

	// Horse Shop
	private void enableJockeyButton() {
		showJockeyButton ();
	}

	// Stable
	private void enableBoostButton(){
		boostButton.GetComponent<Animation>().Play("AnimateBoostButton");
		boostButtonSheet.SetActive (false);
	}

	/// <summary>
	/// Stops the boost pulse and restores its sheet, then starts the upgrade button pulse 4 s
	/// later.
	/// </summary>
	public void teachHowToUpgrade(){
		boostButtonSheet.SetActive (true);
		boostButton.GetComponent<Animation>().Stop();
		UpgradeButtonSound.Play();
		TextAnimation.instance.arr = "Press The Upgrade Button To Upgrade Horse Speed/Stamina !";
		TextAnimation.instance.typeText();
		Invoke("enableUpgradeButton", 4f);
	} 
	
	private void enableUpgradeButton(){
		upgradeButtonSheet.SetActive(false);
		upgradeButton.GetComponent<Animation>().Play("AnimateStableButton");
	}

	/// <summary>
	/// Turns on the sheets for the close, speed and stamina buttons, then frees only the speed
	/// button 3 s later.
	/// </summary>
	public void upgradeButtonClicked(){
		closeUpgradeDialogueButtonSheet.SetActive(true);
		upgradeSpeedButtonSheet.SetActive(true);
		upgradeStaminaButtonSheet.SetActive(true);
		UpgradeSpeedButtonSound.Play();
		TextAnimation.instance.arr = "Press The Upgrade Button To Upgrade Horse Speed !";
		TextAnimation.instance.typeText();
		Invoke ("enableUpgradeSpeedButton", 3f);
	}

	private void enableUpgradeSpeedButton(){
		upgradeSpeedButtonSheet.SetActive(false);
		upgradeSpeedButton.GetComponent<Animation>().Play("AnimateStableButton");
	}

	/// <summary>
	/// Puts the speed sheet back on and stops its pulse; disableUpgradeStamina below does the same
	/// for stamina.
	/// </summary>
	public void disableUpgradeSpeed(){		
		upgradeSpeedButtonSheet.SetActive(true);
		upgradeSpeedButton.GetComponent<Animation>().Stop();
	}

	public void disableUpgradeStamina(){		
		upgradeStaminaButtonSheet.SetActive(true);
		upgradeStaminaButton.GetComponent<Animation>().Stop();
	}

	/// <summary>
	/// The stamina button is freed 3 s after this prompt.
	/// </summary>
	public void enableUpgradeStamina(){		
		UpgradeStaminaButtonSound.Play();
		TextAnimation.instance.arr = "Press The Upgrade Button To Upgrade Horse Stamina !";
		TextAnimation.instance.typeText();
		Invoke ("enableUpgradeStaminaButton", 3f);
	}

	private void enableUpgradeStaminaButton(){
		upgradeStaminaButtonSheet.SetActive(false);
		upgradeStaminaButton.GetComponent<Animation>().Play("AnimateStableButton");
	}

	/// <summary>
	/// The close button is freed 3 s after this prompt.
	/// </summary>
	public void enableUpgradeClose(){
		CloseDialogueButtonSound.Play();
		TextAnimation.instance.arr = "Press The Close Upgrade Dialogue Button !";
		TextAnimation.instance.typeText();
		Invoke ("enableCloseUpgradeDialogueButton", 3f);
	}

	private void enableCloseUpgradeDialogueButton(){
		closeUpgradeDialogueButtonSheet.SetActive(false);
		closeUpgradeDialogueButton.GetComponent<Animation>().Play("AnimateStableButton");
	}

	/// <summary>
	/// Last stable step: the select button pulses 4 s after this prompt.
	/// </summary>
	public void enableSelectButtonText(){
		SelectButtonSound.Play();
		TextAnimation.instance.arr = "Press The Select Button to go to Level Selection !";
		TextAnimation.instance.typeText();
		Invoke ("enableSelectButton", 4f);
	}

	private void enableSelectButton() {		
		selectButtonSheet.SetActive (false);
		selectButton.GetComponent<Animation>().Play("AnimateStableButton");
	}

}
