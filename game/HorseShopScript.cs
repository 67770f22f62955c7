/*
 * Runs the horse carousel that both the shop and the stable scenes use, and tells the two apart by
 * the loaded scene name. updateHorseData reads each horse's bought and sold flags from PlayerPrefs
 * into three lists kept in step by position: horse objects, horse ids and costs. selectedHorseNum
 * points into all three, and navigation, showStats, buying, selling and upgrading read or shrink
 * them together. Coins live in PlayerPrefs under MyTotalCoins and are read again before each
 * spend, while horse stats come from static GameConstants fields that upgrades raise and save back
 * with one-based keys. While the TutorialGuide pref is 0, several handlers also move
 * tutorialScript steps forward.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;


/// <summary>
/// Implements IGSSInAppPurchases so that handlerIAPItem can pass this component to the purchase
/// call as the receiver of its results.
/// </summary>
public class HorseShopScript : MonoBehaviour, IGSSInAppPurchases
{	
	/// <summary>
	/// Position i is the horse id: it pairs with cost[i], with the PlayerPrefs flags that end in i,
	/// and with the ids 0 to 9 that showStats maps to GameConstants horse 1 to 10.
	/// </summary>
	public GameObject[] horses; //Array of horse game objects
	public int[] cost; //Array of horse cost
	public GameObject horseData; //Data of horse that contains animations and code
	public GameObject horseData2; //Data of horse that contains animations
	public GameObject horseData3; //Data of horse that contains code
	public GameObject jockeyData; //Data of jockey
	public GameObject coinCanvas; //Coin Canvas
	public Image jockeyButton; //Button to show jockey data
	public Text jockeyButtonText; //Jockey button text
	public GameObject rightButton; //Button to go rught
	public GameObject leftButton; //Button to go left
	public GameObject backButton; //Button to go back
	public GameObject unlockAllButton; 
    public GameObject watchVideoButton;
    public GameObject buyButton; //Button to purchase the horse
    public GameObject speedImageEmpty; //Speed bar
    public GameObject speedImageFull; //Speed bar filled
    public GameObject staminaImageEmpty; //Stamina bar
    public GameObject staminaImageFull; //Stamina bar filled
    /// <summary>
    /// This field hides the inherited name property, so inside this class name means this
    /// GameObject, while toBeUpdate.name still reads an object's name.
    /// </summary>
    public GameObject name; //Name of the horse
    public Text nameText; //Name text
    public GameObject statusAndraces; //States and races box
    public Text statusText; //Status text
    public Text raceText; //Race text
    public Image noMoreHorses; //No more horses in your player profile image
    public GameObject noMoreText; //No more horses in your player profile text
    public GameObject lockedImg; //Race locked image
    public GameObject NoCash; //No cash text
    public GameObject purchasedDialogue; //To display dialogue when purchased
    public Text XPText;
    public Text costText;
    public GameObject boostButton;
    public GameObject sellDialogue;
    public Text sellText;
    public GameObject upgradeButton;
    public GameObject upgradeStatsDialogue;
    public GameObject upgradeDialogue;
    public GameObject dontHaveRaceCareerDialogue;
    public GameObject speedUpgradeButton;
    public GameObject staminaUpgradeButton;
    public GameObject videoDialogue;
    public GameObject podiumHorses;
    public GameObject podiumJockey;
    /// <summary>
    /// Every call into this handler sits behind a check that the TutorialGuide pref is 0.
    /// </summary>
    public tutorialScript tutorialScriptHandler;
    /// <summary>
    /// Activated only after a target scene name has been saved under the Scene key.
    /// </summary>
    public GameObject loading;
	
	/// <summary>
	/// horsesData, stats and costData run in parallel: entry k of each describes the same horse, so
	/// every removal below happens on all of them at the same index.
	/// </summary>
	public List<GameObject> horsesData = new List<GameObject>();//List containing horses data
	public List<int> costData = new List<int>();//List containing horses cost data
	/// <summary>
	/// Holds horse ids (indexes into horses and cost), not stat values.
	/// </summary>
	public List<int> stats = new List<int>();//List containing horses stats data
	/// <summary>
	/// A position in the three lists, not a horse id; stats[selectedHorseNum] gives the id. It can
	/// drop to -1 after the only listed horse is bought or sold.
	/// </summary>
	private int selectedHorseNum;//Id of the selected horse
    private int currentLevel;//For testing purpose
    private int totalLevelsUnlocked;//For testing purpose
    /// <summary>
    /// Set by upgradeSpeedStaminaRaceButtonClicked to the pressed button. upgradeYesButtonClicked
    /// chooses the stat by this object's name, so it must be set first.
    /// </summary>
    private GameObject toBeUpdate;//For upgradeing speed, stamina and races
	
	void Awake()
	{
        // A finished rewarded video pays out through incentivizeUsers. OnDestroy removes the
        // handler so that it stops reaching this component once it is destroyed.
        ConsoliAds.onRewardedVideoAdCompletedEvent += incentivizeUsers;

        int totalCoin = PlayerPrefs.GetInt("MyTotalCoins", 0);
        // The n0 format adds group separators and no decimals, so 12500 shows as 12,500 in an
        // English culture.
        XPText.text =  totalCoin.ToString("n0"); //Show total bottlecaps

        // The lists must be built before the counts below are checked.
        updateHorseData();
		// The selection starts at the first horse, so there is nothing to its left.
		leftButton.GetComponent<Image>().enabled = false;
        if (horsesData.Count <= 1)
        {
            rightButton.GetComponent<Image>().enabled = false;
        }
		// With horses to show, the stat widgets appear, and so do either the stable's boost and
		// upgrade buttons or the shop's lock image and price, by scene.
		if (horsesData.Count > 0)
		{
            name.SetActive(true);
            statusAndraces.SetActive(true);
            speedImageEmpty.SetActive(true);
            speedImageFull.SetActive(true);
            staminaImageEmpty.SetActive(true);
            staminaImageFull.SetActive(true);
            noMoreHorses.enabled = false;
            noMoreText.SetActive(false);
            buyButton.SetActive(true);
            unlockAllButton.SetActive(true);
            // Scenes are told apart by the loaded scene name; only HorseStable gets the boost and
            // upgrade buttons.
            if (Application.loadedLevelName.Equals("HorseStable")) {
                boostButton.SetActive(true);
                upgradeButton.SetActive(true);
            }
            else{
                lockedImg.SetActive(true);
                // On a first Awake selectedHorseNum still holds the field's default of 0, so this
                // shows the first horse's price.
                costText.text = costData[selectedHorseNum].ToString();
            }
            selectedHorseNum = 0;
            // Only the selected horse object is active; the navigation handlers swap which one it
            // is.
            horsesData[selectedHorseNum].SetActive(true);
			podiumHorses.SetActive(true);
		}
		else{
            name.SetActive(false);
            statusAndraces.SetActive(false);
            speedImageEmpty.SetActive(false);
            speedImageFull.SetActive(false);
            staminaImageEmpty.SetActive(false);
            staminaImageFull.SetActive(false);
            noMoreHorses.enabled = true;
            noMoreText.SetActive(true);
            buyButton.SetActive(false);
            unlockAllButton.SetActive(false);
            if (Application.loadedLevelName.Equals("HorseStable")) {
                boostButton.SetActive(false);
                upgradeButton.SetActive(false);
            }
            else{
                lockedImg.SetActive(false);
                coinCanvas.SetActive(false);
            }
			podiumHorses.SetActive(false);
		}
	}

    void OnDestroy()
    {
        ConsoliAds.onRewardedVideoAdCompletedEvent -= incentivizeUsers;
    }

    //Called from tutorial script when a horse is purchased from the tutorial
	public void horseTask()
	{
        if (horsesData.Count > 0 && !jockeyData.activeInHierarchy)//The horse shown now gives way to the first one, shown below
        {
            horsesData[selectedHorseNum].SetActive(false);
        }
        // Reset before the rebuild so that the code below refers to the first entry.
        selectedHorseNum = 0;
		// The rebuild appends to the current lists and then drops duplicates, so horses already
		// listed keep their positions, newly flagged ones follow them, and horses flagged away are
		// removed.
		updateHorseData();
		leftButton.GetComponent<Image>().enabled = false;
        if (horsesData.Count <= 1)
        {
            rightButton.GetComponent<Image>().enabled = false;
        }
		if (horsesData.Count > 0)
		{
            name.SetActive(true);
            statusAndraces.SetActive(true);
            speedImageEmpty.SetActive(true);
            speedImageFull.SetActive(true);
            staminaImageEmpty.SetActive(true);
            staminaImageFull.SetActive(true);
            noMoreHorses.enabled = false;
            noMoreText.SetActive(false);
            buyButton.SetActive(true);
            unlockAllButton.SetActive(true);
            if (Application.loadedLevelName.Equals("HorseStable")) {
                boostButton.SetActive(true);
                upgradeButton.SetActive(true);
            }
            else{
                lockedImg.SetActive(true);
                costText.text = costData[selectedHorseNum].ToString();
            }
            selectedHorseNum = 0;
            // While the jockey view is open, the horse object and the podium stay hidden.
            if(!jockeyData.activeInHierarchy){
                horsesData[selectedHorseNum].SetActive(true);
                podiumHorses.SetActive(true);
            }
            // Unlike Awake, this fills in the name, the bars and the race count at once.
            showStats();
		}

        // The tutorial purchase has just changed the coin total, so the display is read again.
        int totalCoin = PlayerPrefs.GetInt("MyTotalCoins", 0);
        XPText.text =  totalCoin.ToString("n0"); //Show total bottlecaps
	}

    //For controlling horse on the home screen
    public void hideFirstHorse(){
        // Assumes at least one horse is listed. It hides entry 0, not the selected horse.
        horsesData[0].SetActive(false);
    }
	
	// Use this for initialization
	void Start () {
        // Unity runs Awake before Start, so the lists are built by now; showStats needs a list
        // that is not empty.
        if (horsesData.Count > 0) {
            showStats();
        }

        currentLevel = PlayerPrefs.GetInt("CurrentLevel", 1);
        totalLevelsUnlocked = PlayerPrefs.GetInt("TotalLevelsUnlocked", 1);
	}
	
	// Update is called once per frame
	void Update () {
	    // Checked every frame: with zero or one horse both arrows are hidden, which also covers
	    // list changes from buying or selling.
	    if(horsesData.Count <= 1){
            leftButton.GetComponent<Image>().enabled = false;
            rightButton.GetComponent<Image>().enabled = false;
        }
        // The right arrow is also hidden whenever the selection sits on the last horse, for
        // example after a buy or a sale moved it there.
        if (selectedHorseNum == (horsesData.Count -1) && horsesData.Count > 1){//if it is last horse
            rightButton.GetComponent<Image>().enabled = false;
        }
        // Stable only: speedUpdate and staminaUpdate count upgrades per horse id. Each stat allows
        // two, and the main upgrade button disappears once both reach two.
        if (Application.loadedLevelName.Equals("HorseStable") && horsesData.Count > 0) {
            // Example: a speed count of 2 and a stamina count of 1 keep the upgrade button, and
            // only the stamina upgrade button shows inside it.
            if (GameConstants.speedUpdate[stats[selectedHorseNum]] >= 2 && GameConstants.staminaUpdate[stats[selectedHorseNum]] >= 2) {
                upgradeButton.SetActive(false);
            }
            else{
                upgradeButton.SetActive(true);
            }

            if (GameConstants.speedUpdate[stats[selectedHorseNum]] < 2) {
                speedUpgradeButton.SetActive(true);
            }
            else{
                speedUpgradeButton.SetActive(false);
            }

            if (GameConstants.staminaUpdate[stats[selectedHorseNum]] < 2) {
                staminaUpgradeButton.SetActive(true);
            }
            else{
                staminaUpgradeButton.SetActive(false);
            }
        }
	}

    //Update the horse dada such as list containg horse game objects, list containing stats and list containing cost
	private void updateHorseData(){
		// Walks every horse id, and the scene decides whether each flag adds the horse or removes
		// it. Entries already in the lists stay unless removed here.
		for (int i = 0; i < horses.Length; i++) {
            // Bought horses belong in the stable and are taken out of the shop list.
            if (PlayerPrefs.GetInt("HorseBought" + i, 0) == 1){
                if (Application.loadedLevelName.Equals("HorseStable"))
                {
                    horsesData.Add(horses[i]);
                    stats.Add(i);
                }
                else{
                    horsesData.Remove(horses[i]);
                    stats.Remove(i);
                }
            }

            // Sold horses go back on sale in the shop and leave the stable list. The buy and sell
            // handlers always set these two flags to opposite values.
            if (PlayerPrefs.GetInt("HorseSold" + i, 0) == 1) {
                if (Application.loadedLevelName.Equals("HorseShop"))
                {
                    horsesData.Add(horses[i]);
                    stats.Add(i);
                }
                else
                {
                    horsesData.Remove(horses[i]);
                    stats.Remove(i);
                }
            }

		}
        // Adds can repeat when horseTask rebuilds into the same lists, so duplicates are dropped
        // and first occurrences keep their order. Objects and ids are added and removed in pairs,
        // so the lists stay aligned as long as no object appears twice in horses.
        horsesData = horsesData.Distinct().ToList();
        stats = stats.Distinct().ToList();
        // Example: stats [3, 7] gives costData [cost[3], cost[7]], so costData[k] is always the
        // price of the horse at position k.
        costData = stats.Select(i => cost[i]).ToList();//Costs follow the horses, as two horses may share a price
	}
	
	//Show previous horse or go left(for home screen)
	public void LeftNavButton_OnClick () {
        // audio is the AudioSource on this object; each button handler plays it first.
        audio.Play();
        // Assumes selectedHorseNum is above 0, since the left arrow is hidden at the first horse.
        // The decrement comes first, so +1 is the horse being left.
        selectedHorseNum--;
        horsesData[selectedHorseNum + 1].SetActive(false);
		horsesData[selectedHorseNum].SetActive(true);
        // Only the shop shows prices.
        if (Application.loadedLevelName.Equals("HorseShop"))
        {
            costText.text = costData[selectedHorseNum].ToString();
        }

        showStats();
        
        // At the first horse, hide left and show right. Otherwise, if the selection just stepped
        // off the last horse (index Count-2, for example 2 of 4), the right arrow comes back.
        if (selectedHorseNum == 0){
            leftButton.GetComponent<Image>().enabled = false;
            rightButton.GetComponent<Image>().enabled = true;
        }
        else if (selectedHorseNum == (horsesData.Count - 2)){//for last horse
            rightButton.GetComponent<Image>().enabled = true;
        }
	}
	
    //Show next horse or go right(for home screen)
	public void RightNavButton_OnClick () {
        audio.Play();
        // The mirror of the left button: after the increment, -1 is the horse being left.
        selectedHorseNum++;
        horsesData[selectedHorseNum - 1].SetActive(false);
        horsesData[selectedHorseNum].SetActive(true);
        if (Application.loadedLevelName.Equals("HorseShop"))
        {
            costText.text = costData[selectedHorseNum].ToString();
        }
        showStats();
        // At the last horse the right arrow is hidden. On reaching index 1 the left arrow returns,
        // having been hidden at index 0.
        if (selectedHorseNum == (horsesData.Count - 1))
        {//if it last horse
            rightButton.GetComponent<Image>().enabled = false;
            leftButton.GetComponent<Image>().enabled = true;
        }
        else if (selectedHorseNum == 1)
        {
            leftButton.GetComponent<Image>().enabled = true;
        }
	
	}

    //Displaying the stats of the horse
	private void showStats()
	{
		// Picks the GameConstants fields for the horse id stats[selectedHorseNum]: ids 0 to 9 map
		// to horse 1 to 10, and any other id leaves the texts and bars as they were. Needs
		// selectedHorseNum to be a valid position.
		if (stats[selectedHorseNum] == 0)
		{
            Debug.Log(GameConstants.racesHorse1 + " " + GameConstants.speedUpgradeHorse1 + " " + GameConstants.staminaUpgradeHorse1);
			nameText.text = GameConstants.nameHorse1;
			speedImageFull.GetComponent<Image>().fillAmount = 0.5f + (GameConstants.speedUpgradeHorse1 / 100f);//Display the speed bar based on the speed upgrade value
			staminaImageFull.GetComponent<Image>().fillAmount = 0.5f + (GameConstants.staminaUpgradeHorse1 / 100f);//Display the stamina bar based on the stamina upgrade value
			if (GameConstants.statusHorse1)//If the horse is an established horse then display the status accordingly
			{
				statusText.text = "Established";
			}
			else
			{
                // Outside the shop the label is padded with two leading spaces.
                if (Application.loadedLevelName.Equals("HorseShop"))
                {
                    statusText.text = "Debutant";
                }
                else{
                    statusText.text = "  Debutant";
                }
			}
			// A negative race count is set to 0 in the shared GameConstants value itself, not only
			// in the text shown.
			if (GameConstants.racesHorse1 < 1)
			{
				GameConstants.racesHorse1 = 0;
			}

			raceText.text = GameConstants.racesHorse1.ToString();

		}
		else if (stats[selectedHorseNum] == 1)
		{
			nameText.text = GameConstants.nameHorse2;
			// Each bar starts half full and each upgrade point adds 0.01, so an upgrade value of 3
			// fills 0.53.
			speedImageFull.GetComponent<Image>().fillAmount = 0.5f + (GameConstants.speedUpgradeHorse2 / 100f);  
			staminaImageFull.GetComponent<Image>().fillAmount = 0.5f + (GameConstants.staminaUpgradeHorse2 / 100f);
			if (GameConstants.statusHorse2)
			{
				statusText.text = "Established";
			}
			else
			{
				if (Application.loadedLevelName.Equals("HorseShop"))
                {
                    statusText.text = "Debutant";
                }
                else{
                    statusText.text = "  Debutant";
                }
			}
			if (GameConstants.racesHorse2 < 1)
			{
				GameConstants.racesHorse2 = 0;
			}

			raceText.text = GameConstants.racesHorse2.ToString();
		}
		else if (stats[selectedHorseNum] == 2)
		{
            // The remaining ids follow the same pattern; only the GameConstants field names
            // change.
            nameText.text = GameConstants.nameHorse3;
			speedImageFull.GetComponent<Image>().fillAmount = 0.5f + (GameConstants.speedUpgradeHorse3 / 100f);
			staminaImageFull.GetComponent<Image>().fillAmount = 0.5f + (GameConstants.staminaUpgradeHorse3 / 100f);
			if (GameConstants.statusHorse3)
			{
				statusText.text = "Established";
			}
			else
			{
				if (Application.loadedLevelName.Equals("HorseShop"))
                {
                    statusText.text = "Debutant";
                }
                else{
                    statusText.text = "  Debutant";
                }
			}
			if (GameConstants.racesHorse3 < 1)
			{
				GameConstants.racesHorse3 = 0;
			}

			raceText.text = GameConstants.racesHorse3.ToString();

		}
		else if (stats[selectedHorseNum] == 3)
		{
            nameText.text = GameConstants.nameHorse4;
			speedImageFull.GetComponent<Image>().fillAmount = 0.5f + (GameConstants.speedUpgradeHorse4 / 100f);
			staminaImageFull.GetComponent<Image>().fillAmount = 0.5f + (GameConstants.staminaUpgradeHorse4 / 100f);
			if (GameConstants.statusHorse4)
			{
				statusText.text = "Established";
			}
			else
			{
				if (Application.loadedLevelName.Equals("HorseShop"))
                {
                    statusText.text = "Debutant";
                }
                else{
                    statusText.text = "  Debutant";
                }
			}
			if (GameConstants.racesHorse4 < 1)
			{
				GameConstants.racesHorse4 = 0;
			}

			raceText.text = GameConstants.racesHorse4.ToString();

		}
		else if (stats[selectedHorseNum] == 4)
		{
            nameText.text = GameConstants.nameHorse5;
			speedImageFull.GetComponent<Image>().fillAmount = 0.5f + (GameConstants.speedUpgradeHorse5 / 100f);
			staminaImageFull.GetComponent<Image>().fillAmount = 0.5f + (GameConstants.staminaUpgradeHorse5 / 100f);
			if (GameConstants.statusHorse5)
			{
				statusText.text = "Established";
			}
			else
			{
				if (Application.loadedLevelName.Equals("HorseShop"))
                {
                    statusText.text = "Debutant";
                }
                else{
                    statusText.text = "  Debutant";
                }
			}
			if (GameConstants.racesHorse5 < 1)
			{
				GameConstants.racesHorse5 = 0;
			}

			raceText.text = GameConstants.racesHorse5.ToString();

		}
		else if (stats[selectedHorseNum] == 5)
		{
            nameText.text = GameConstants.nameHorse6;
			speedImageFull.GetComponent<Image>().fillAmount = 0.5f + (GameConstants.speedUpgradeHorse6 / 100f);
			staminaImageFull.GetComponent<Image>().fillAmount = 0.5f + (GameConstants.staminaUpgradeHorse6 / 100f);
			if (GameConstants.statusHorse6)
			{
				statusText.text = "Established";
			}
			else
			{
				if (Application.loadedLevelName.Equals("HorseShop"))
                {
                    statusText.text = "Debutant";
                }
                else{
                    statusText.text = "  Debutant";
                }
			}
			if (GameConstants.racesHorse6 < 1)
			{
				GameConstants.racesHorse6 = 0;
			}

			raceText.text = GameConstants.racesHorse6.ToString();

		}
		else if (stats[selectedHorseNum] == 6)
		{
            nameText.text = GameConstants.nameHorse7;
			speedImageFull.GetComponent<Image>().fillAmount = 0.5f + (GameConstants.speedUpgradeHorse7 / 100f);
			staminaImageFull.GetComponent<Image>().fillAmount = 0.5f + (GameConstants.staminaUpgradeHorse7 / 100f);
			if (GameConstants.statusHorse7)
			{
				statusText.text = "Established";
			}
			else
			{
				if (Application.loadedLevelName.Equals("HorseShop"))
                {
                    statusText.text = "Debutant";
                }
                else{
                    statusText.text = "  Debutant";
                }
			}
			if (GameConstants.racesHorse7 < 1)
			{
				GameConstants.racesHorse7 = 0;
			}

			raceText.text = GameConstants.racesHorse7.ToString();

		}
		else if (stats[selectedHorseNum] == 7)
		{
            nameText.text = GameConstants.nameHorse8;
			speedImageFull.GetComponent<Image>().fillAmount = 0.5f + (GameConstants.speedUpgradeHorse8 / 100f);
			staminaImageFull.GetComponent<Image>().fillAmount = 0.5f + (GameConstants.staminaUpgradeHorse8 / 100f);
			if (GameConstants.statusHorse8)
			{
				statusText.text = "Established";
			}
			else
			{
				if (Application.loadedLevelName.Equals("HorseShop"))
                {
                    statusText.text = "Debutant";
                }
                else{
                    statusText.text = "  Debutant";
                }
			}
			if (GameConstants.racesHorse8 < 1)
			{
				GameConstants.racesHorse8 = 0;
			}

			raceText.text = GameConstants.racesHorse8.ToString();

		}
		else if (stats[selectedHorseNum] == 8)
		{
            nameText.text = GameConstants.nameHorse9;
			speedImageFull.GetComponent<Image>().fillAmount = 0.5f + (GameConstants.speedUpgradeHorse9 / 100f);
			staminaImageFull.GetComponent<Image>().fillAmount = 0.5f + (GameConstants.staminaUpgradeHorse9 / 100f);
			if (GameConstants.statusHorse9)
			{
				statusText.text = "Established";
			}
			else
			{
				if (Application.loadedLevelName.Equals("HorseShop"))
                {
                    statusText.text = "Debutant";
                }
                else{
                    statusText.text = "  Debutant";
                }
			}
			if (GameConstants.racesHorse9 < 1)
			{
				GameConstants.racesHorse9 = 0;
			}

			raceText.text = GameConstants.racesHorse9.ToString();

		}
		else if (stats[selectedHorseNum] == 9)
		{
            nameText.text = GameConstants.nameHorse10;
			speedImageFull.GetComponent<Image>().fillAmount = 0.5f + (GameConstants.speedUpgradeHorse10 / 100f);
			staminaImageFull.GetComponent<Image>().fillAmount = 0.5f + (GameConstants.staminaUpgradeHorse10 / 100f);
			if (GameConstants.statusHorse10)
			{
				statusText.text = "Established";
			}
			else
			{
				if (Application.loadedLevelName.Equals("HorseShop"))
                {
                    statusText.text = "Debutant";
                }
                else{
                    statusText.text = "  Debutant";
                }
			}
			if (GameConstants.racesHorse10 < 1)
			{
				GameConstants.racesHorse10 = 0;
			}

			raceText.text = GameConstants.racesHorse10.ToString();
		}
	} //showStats

    //Go back to the respective screen when clicked go back
	public void BackButtonClicked(int destination){
        audio.Play();
        // destination comes from the button setup: 0 is the shop, 1 the stable and anything else
        // the main menu. The target is saved under Scene, then the loading object is shown.
        if (destination == 0){
            PlayerPrefs.SetString("Scene", "HorseShop"); 
        }
        else if (destination == 1){
            PlayerPrefs.SetString("Scene", "HorseStable"); 
            // Trips to the stable also set the TutorialGuideStable flag to 1.
            PlayerPrefs.SetInt("TutorialGuideStable", 1);
        }
        else{
            PlayerPrefs.SetString("Scene", "MainMenu");
        }
        loading.SetActive(true);
	}

    //When the horse is selected then save that value
    public void SelectButtonClicked()
    {
        audio.Play();
        print("Horse Selected: " + stats[selectedHorseNum]);
        // The Horse pref is saved one-based, so horse id 0 is stored as 1.
        PlayerPrefs.SetInt("Horse", (stats[selectedHorseNum] + 1));
        int horseNum = stats[selectedHorseNum] + 1;
        // raceHourse keys are one-based too, matching updateRaceStats. A horse with no saved key
        // counts as having 2 races.
        string key = "raceHourse" + horseNum;
        print(key);
        int races = PlayerPrefs.GetInt(key, 2);
        print("player pref " + races);
        // Only a horse with races left can move on to level selection. Otherwise the dialog
        // appears and hideRace closes it two seconds later.
        if (races > 0)
        {
            print("yes it is worrking ");
            PlayerPrefs.SetString("Scene", "LevelSelection");
            loading.SetActive(true);
        }
        else
        {
            dontHaveRaceCareerDialogue.SetActive(true);
            // Invoke finds the method by its name, so renaming hideRace breaks this call.
            Invoke("hideRace", 2f);
            print("horse cant be selected ");
        }
    }

    public void hideRace(){
        dontHaveRaceCareerDialogue.SetActive(false);
    }

    //Show jockey data
    public void JockeyButtonClick()
    {
        audio.Play();
        // The open view is read from horseData's active state, so each click toggles between the
        // horse view and the jockey view.
        if (horseData.activeInHierarchy)
        {
            // In the stable the horse content is spread over three objects; the shop uses only
            // horseData.
            if(Application.loadedLevelName.Equals("HorseStable")){
                horseData2.SetActive(false);
                horseData3.SetActive(false);
            }
            horseData.SetActive(false);
            jockeyData.SetActive(true);
            jockeyButtonText.text = "Horses";
            // The horse podium changes only when horses exist, so an empty list keeps it hidden.
            if (horsesData.Count > 0){
                podiumHorses.SetActive(false);
            }
            podiumJockey.SetActive(true);
            if (Application.loadedLevelName.Equals("HorseShop"))
            {
                coinCanvas.SetActive(false);
            }

            // A TutorialGuide value of 0 means the tutorial is running; if its helmet step is
            // showing, the tutorial moves on to the clothing step.
            if (PlayerPrefs.GetInt("TutorialGuide", 0) == 0)
            {
                if (tutorialScriptHandler.buyHelmetButtonSheet.activeInHierarchy)
                {
                    tutorialScriptHandler.buyClothText();
                    tutorialScriptHandler.jockeyButtonSheet.SetActive(true);
                }
            }
        }
        else
        {
            jockeyData.SetActive(false);
            if (Application.loadedLevelName.Equals("HorseStable"))
            {
                horseData2.SetActive(true);
                horseData3.SetActive(true);
            }
            horseData.SetActive(true);
            jockeyButtonText.text = "Jockey";
            if (horsesData.Count > 0)
            {
                podiumHorses.SetActive(true);
            }
            podiumJockey.SetActive(false);
            // The coin canvas comes back in the shop only when there are horses to buy, as in
            // Awake.
            if (Application.loadedLevelName.Equals("HorseShop") && horsesData.Count > 0)
            {
                coinCanvas.SetActive(true);
            }
        }

        // During the tutorial the jockey button's animation stops on each click, in either
        // direction.
        if (PlayerPrefs.GetInt("TutorialGuide", 0) == 0)
        {

            jockeyButton.GetComponent<Animation>().Stop();
            tutorialScriptHandler.animateHelmetClothesButton();
        }
	}

    public void UnlockAllButtonClick()
    {
        audio.Play();
        // The product id is the package name followed by .unlockall.
        handlerIAPItem(AdNetworkID_Android.PACKAGE_NAME + ".unlockall");
    }

    public void VideoButtonClicked()
    {
        audio.Play();
        // The reward arrives later through incentivizeUsers, when the rewarded-video completion
        // event fires.
        ConsoliPELDERIXUtills.showAd(4);
    }

    public void incentivizeUsers()
    {
        // Each finished video adds 200 coins; a missing coin key reads as 0.
        PlayerPrefs.SetInt("MyTotalCoins", PlayerPrefs.GetInt("MyTotalCoins") + 200);
        XPText.text = PlayerPrefs.GetInt("MyTotalCoins", 0).ToString("n0");
        videoDialogue.SetActive(true);
    }

    public void okButtonVideoClicked()
    {
        videoDialogue.SetActive(false);
    }

	
	//Buying the horse
	public void BuyButtonClicked()
	{
        audio.Play();
		int totalCoin = PlayerPrefs.GetInt("MyTotalCoins", 0);//Check how much bottlecaps of the user
		// Coins are read again from PlayerPrefs each time, so amounts spent elsewhere are counted.
		if (totalCoin >= costData[selectedHorseNum]) {//If suffcient then
			totalCoin -= costData[selectedHorseNum];//Update the Xp
			PlayerPrefs.SetInt("MyTotalCoins", totalCoin);
            XPText.text =  totalCoin.ToString();
            print("Bought " + stats[selectedHorseNum]);
			// Both flags change together so that updateHorseData lists this horse in the stable
			// and leaves it out of the shop.
			PlayerPrefs.SetInt("HorseBought" + stats[selectedHorseNum], 1);//Yes purchased that horse
			PlayerPrefs.SetInt("HorseSold" + stats[selectedHorseNum], 0);
            if (PlayerPrefs.GetInt("TutorialGuide", 0) == 1)//If tutorial has finished then show below dialgue
            {
                purchasedDialogue.SetActive(true);
            }
			// The bought horse is hidden and then removed from all three lists at the same index,
			// which keeps them aligned.
			horsesData[selectedHorseNum].SetActive(false);
			horsesData.RemoveAt(selectedHorseNum);//Update all the lists
			costData.RemoveAt(selectedHorseNum);
            stats.RemoveAt(selectedHorseNum);
			// If the bought horse was last, the selection steps back: with 3 horses and selection
			// 2 the list drops to 2 and the selection becomes 1. Buying the only horse leaves -1,
			// which only the empty branch below sees.
			if (selectedHorseNum == horsesData.Count)//Update the position in the list
			{
				selectedHorseNum--;
			}
            if (horsesData.Count <= 0)//If list is 0
			{
                leftButton.GetComponent<Image>().enabled = false;
                rightButton.GetComponent<Image>().enabled = false;
                name.SetActive(false);
                statusAndraces.SetActive(false);
                speedImageEmpty.SetActive(false);
                speedImageFull.SetActive(false);
                staminaImageEmpty.SetActive(false);
                staminaImageFull.SetActive(false);
                lockedImg.SetActive(false);
                buyButton.SetActive(false);
                unlockAllButton.SetActive(false);
                noMoreHorses.enabled = true;
                noMoreText.SetActive(true);
                podiumHorses.SetActive(false);

                if (Application.loadedLevelName.Equals("HorseShop"))
                {
                    coinCanvas.SetActive(false);
                }
			}
			else
			{
				// The horse that moved into this index, or the previous one, becomes visible with
				// its price and stats.
				horsesData[selectedHorseNum].SetActive(true);//Enable the stats
                costText.text = costData[selectedHorseNum].ToString();
                showStats();
			}
		}
		else{
            // NoCash stays up until hideNoCash is called.
            NoCash.SetActive(true);
		}

        // The tutorial moves on even when the purchase failed for lack of coins.
        if (PlayerPrefs.GetInt("TutorialGuide", 0) == 0) {
            buyButton.GetComponent<Animation>().Stop();
            tutorialScriptHandler.instructAboutHorse();
        }
	}

    //Sell the horse
    public void SellButtonClicked(){
        audio.Play();
        // The refund shown is the cost minus 300, so a horse costing 1000 shows 700.
        sellText.text = (costData[selectedHorseNum] - 300).ToString();
        sellDialogue.SetActive(true);
    }

    //Yes to selling dialogue
    public void SellButtonYesCLicked(){
        audio.Play();
        int totalCoin = PlayerPrefs.GetInt("MyTotalCoins", 0);//Get coin of user
        totalCoin += costData[selectedHorseNum] - 300;//Add the cost - 300 (300 bottlecaps are lost everytime horse is sold)
        PlayerPrefs.SetInt("MyTotalCoins", totalCoin);//Save to player prefs
        XPText.text = totalCoin.ToString();
        print("Sold " + stats[selectedHorseNum]);
        // These flags reverse a purchase: the shop lists the horse again and the stable drops it.
        PlayerPrefs.SetInt("HorseBought" + stats[selectedHorseNum], 0);//Update the player prefs
        PlayerPrefs.SetInt("HorseSold" + stats[selectedHorseNum], 1);
        sellDialogue.SetActive(false);

        //Update all the lists
        horsesData[selectedHorseNum].SetActive(false);
        horsesData.RemoveAt(selectedHorseNum);
        costData.RemoveAt(selectedHorseNum);
        stats.RemoveAt(selectedHorseNum);
        // The selection steps back in the same way as in BuyButtonClicked.
        if (selectedHorseNum == horsesData.Count)
        {
            selectedHorseNum--;
        }

        // With the stable empty, the stat widgets are hidden, and so is either the upgrade button
        // or the lock image, by scene.
        if (horsesData.Count <= 0)
        {
            leftButton.GetComponent<Image>().enabled = false;
            rightButton.GetComponent<Image>().enabled = false;
            name.SetActive(false);
            statusAndraces.SetActive(false);
            speedImageEmpty.SetActive(false);
            speedImageFull.SetActive(false);
            staminaImageEmpty.SetActive(false);
            staminaImageFull.SetActive(false);
            boostButton.SetActive(false);
            buyButton.SetActive(false);
            unlockAllButton.SetActive(false);
            noMoreHorses.enabled = true;
            noMoreText.SetActive(true);
            podiumHorses.SetActive(false);
            if (Application.loadedLevelName.Equals("HorseStable"))
            {
                upgradeButton.SetActive(false);
            }
            else{
                lockedImg.SetActive(false);
            }
        }
        else
        {
            horsesData[selectedHorseNum].SetActive(true);//Enable the data

            // Only the shop shows a price, so the stable skips it.
            if (Application.loadedLevelName.Equals("HorseShop"))
            {
                costText.text = costData[selectedHorseNum].ToString();
            }

            showStats();
        }

    }

    public void SellButtonNoClicked()
    {
        audio.Play();
        sellDialogue.SetActive(false);
    }

    //Open dialogue for upgradeing races, speed and stamina
    public void openUpgradeDialogueButtonCLicked(){
        audio.Play();
        upgradeStatsDialogue.SetActive(true);

        // While the tutorial runs, opening the dialog stops the button animation and moves the
        // tutorial guide.
        if (PlayerPrefs.GetInt("TutorialGuide", 0) == 0)
        {
            upgradeButton.GetComponent<Animation>().Stop();
            tutorialScriptHandler.upgradeButtonClicked();
            tutorialScriptHandler.changeTutorialGuiderPos();
        }
    }

    public void closeUpgradeDialogueButtonCLicked()
    {
        audio.Play();
        upgradeStatsDialogue.SetActive(false);
        // While the tutorial runs, closing the dialog moves the guide on and points at the select
        // button.
        if (PlayerPrefs.GetInt("TutorialGuide", 0) == 0)
        {
            tutorialScriptHandler.changeTutorialGuiderPos2();
            tutorialScriptHandler.enableSelectButtonText();
        }
    }

    //Open a dialogue to upgradeing speed, stamina or races
    public void upgradeSpeedStaminaRaceButtonClicked(GameObject obj){
        audio.Play();
        toBeUpdate = obj;//Update speed or stamina or races
        // After the tutorial a confirm dialog appears and the upgrade waits for confirmation;
        // during the tutorial the upgrade is applied at once.
        if (PlayerPrefs.GetInt("TutorialGuide", 0) == 1)//If tutorial has finished
        {
            upgradeDialogue.SetActive(true);
        }
        else//If tutorial is running
        {
            upgradeYesButtonClicked();
        }

        //Teaching tutorial on how to upgrade speed, stamina and races
        if (PlayerPrefs.GetInt("TutorialGuide", 0) == 0 && toBeUpdate.name.Equals("UpgradeSpeed"))
        {
            tutorialScriptHandler.enableUpgradeStamina();
            tutorialScriptHandler.disableUpgradeSpeed();
        }
        else if (PlayerPrefs.GetInt("TutorialGuide", 0) == 0 && toBeUpdate.name.Equals("UpgradeStamina"))
        {
            tutorialScriptHandler.enableUpgradeClose();
            tutorialScriptHandler.disableUpgradeStamina();
        }
        else if (PlayerPrefs.GetInt("TutorialGuide", 0) == 0 && toBeUpdate.name.Equals("Boost"))
        {
            tutorialScriptHandler.teachHowToUpgrade();
        }
    }

    //Upgrade speed, stamina or race acording to the button clicked
    public void upgradeYesButtonClicked(){
        audio.Play();
        int totalCoin = PlayerPrefs.GetInt("MyTotalCoins", 0);//Check if user have sufficent bottle caps
        // Every upgrade costs 200 coins; with fewer coins nothing changes and NoCash shows.
        if (totalCoin >= 200) {
            // The pressed button's object name picks the stat, and any name other than
            // UpgradeSpeed or UpgradeStamina upgrades races. The limit of two comes only from
            // Update hiding the buttons, not from this method.
            if (toBeUpdate.name.Equals("UpgradeSpeed"))//If the upgrade speed button clicked then add speed
            {
                print("Upgrade Speed");
                // speedUpdate counts upgrades for the limits in Update, while updateSpeedStats
                // raises the value the bar shows; both are kept.
                GameConstants.speedUpdate[stats[selectedHorseNum]]++;
                updateSpeedStats();
            }
            else if (toBeUpdate.name.Equals("UpgradeStamina"))//If upgrade stamina button clicked then update stamina
            {
                print("Upgrade Stamina");
                GameConstants.staminaUpdate[stats[selectedHorseNum]]++;
                updateStaminaStats();
            }
            else//Else update races
            {
                print("Upgrade Race");
                updateRaceStats();
            }
            totalCoin -= 200;//If an upgrade was done then BC was lossed
            PlayerPrefs.SetInt("MyTotalCoins", totalCoin);
            XPText.text = totalCoin.ToString();
            // Refreshes the bars and the race text with the new values.
            showStats();
        }
        else{
            NoCash.SetActive(true);
        }
        // The dialog closes in every case, including the tutorial's direct call.
        upgradeDialogue.SetActive(false);
    }

    //Update speed of horse
    private void updateSpeedStats(){
        // Ids 0 to 9 map to horse 1 to 10. The raised value is saved as a float under horseSpeed
        // plus the one-based number, so id 0 writes horseSpeed1.
        if (stats[selectedHorseNum] == 0) {
            GameConstants.speedUpgradeHorse1++;
            PlayerPrefs.SetFloat("horseSpeed1", GameConstants.speedUpgradeHorse1);
        }
        else if (stats[selectedHorseNum] == 1) {
            GameConstants.speedUpgradeHorse2++;
            PlayerPrefs.SetFloat("horseSpeed2", GameConstants.speedUpgradeHorse2);
        }
        else if (stats[selectedHorseNum] == 2) {
            GameConstants.speedUpgradeHorse3++;
            PlayerPrefs.SetFloat("horseSpeed3", GameConstants.speedUpgradeHorse3);
        }
        else if (stats[selectedHorseNum] == 3) {
            GameConstants.speedUpgradeHorse4++;
            PlayerPrefs.SetFloat("horseSpeed4", GameConstants.speedUpgradeHorse4);
        }
        else if (stats[selectedHorseNum] == 4) {
            GameConstants.speedUpgradeHorse5++;
            PlayerPrefs.SetFloat("horseSpeed5", GameConstants.speedUpgradeHorse5);
        }
        else if (stats[selectedHorseNum] == 5) {
            GameConstants.speedUpgradeHorse6++;
            PlayerPrefs.SetFloat("horseSpeed6", GameConstants.speedUpgradeHorse6);
        }
        else if (stats[selectedHorseNum] == 6) {
            GameConstants.speedUpgradeHorse7++;
            PlayerPrefs.SetFloat("horseSpeed7", GameConstants.speedUpgradeHorse7);
        }
        else if (stats[selectedHorseNum] == 7) {
            GameConstants.speedUpgradeHorse8++;
            PlayerPrefs.SetFloat("horseSpeed8", GameConstants.speedUpgradeHorse8);
        }
        else if (stats[selectedHorseNum] == 8) {
            GameConstants.speedUpgradeHorse9++;
            PlayerPrefs.SetFloat("horseSpeed9", GameConstants.speedUpgradeHorse9);
        }
        else if (stats[selectedHorseNum] == 9) {
            GameConstants.speedUpgradeHorse10++;
            PlayerPrefs.SetFloat("horseSpeed10", GameConstants.speedUpgradeHorse10);
        }
    }

    //Update stamina of horse
    private void updateStaminaStats(){
        // Stamina is saved under staminaHourse keys, one-based like speed.
        if (stats[selectedHorseNum] == 0) {
            GameConstants.staminaUpgradeHorse1++;
            PlayerPrefs.SetFloat("staminaHourse1", GameConstants.staminaUpgradeHorse1);
        }
        else if (stats[selectedHorseNum] == 1) {
            GameConstants.staminaUpgradeHorse2++;
            PlayerPrefs.SetFloat("staminaHourse2", GameConstants.staminaUpgradeHorse2);
        }
        else if (stats[selectedHorseNum] == 2) {
            GameConstants.staminaUpgradeHorse3++;
            PlayerPrefs.SetFloat("staminaHourse3", GameConstants.staminaUpgradeHorse3);
        }
        else if (stats[selectedHorseNum] == 3) {
            GameConstants.staminaUpgradeHorse4++;
            PlayerPrefs.SetFloat("staminaHourse4", GameConstants.staminaUpgradeHorse4);
        }
        else if (stats[selectedHorseNum] == 4) {
            GameConstants.staminaUpgradeHorse5++;
            PlayerPrefs.SetFloat("staminaHourse5", GameConstants.staminaUpgradeHorse5);
        }
        else if (stats[selectedHorseNum] == 5) {
            GameConstants.staminaUpgradeHorse6++;
            PlayerPrefs.SetFloat("staminaHourse6", GameConstants.staminaUpgradeHorse6);
        }
        else if (stats[selectedHorseNum] == 6) {
            GameConstants.staminaUpgradeHorse7++;
            PlayerPrefs.SetFloat("staminaHourse7", GameConstants.staminaUpgradeHorse7);
        }
        else if (stats[selectedHorseNum] == 7) {
            GameConstants.staminaUpgradeHorse8++;
            PlayerPrefs.SetFloat("staminaHourse8", GameConstants.staminaUpgradeHorse8);
        }
        else if (stats[selectedHorseNum] == 8) {
            GameConstants.staminaUpgradeHorse9++;
            PlayerPrefs.SetFloat("staminaHourse9", GameConstants.staminaUpgradeHorse9);
        }
        else if (stats[selectedHorseNum] == 9) {
            GameConstants.staminaUpgradeHorse10++;
            PlayerPrefs.SetFloat("staminaHourse10", GameConstants.staminaUpgradeHorse10);
        }
    }

    //Updating races of horse
    private void updateRaceStats(){
        // Races are saved as ints under raceHourse plus the one-based number, the same key
        // SelectButtonClicked reads; each upgrade adds one race.
        if (stats[selectedHorseNum] == 0) {
            GameConstants.racesHorse1++;
            PlayerPrefs.SetInt("raceHourse1", GameConstants.racesHorse1);
        }
        else if (stats[selectedHorseNum] == 1) {
            GameConstants.racesHorse2++;
            PlayerPrefs.SetInt("raceHourse2", GameConstants.racesHorse2);
        }
        else if (stats[selectedHorseNum] == 2) {
            GameConstants.racesHorse3++;
            PlayerPrefs.SetInt("raceHourse3", GameConstants.racesHorse3);
        }
        else if (stats[selectedHorseNum] == 3) {
            GameConstants.racesHorse4++;
            PlayerPrefs.SetInt("raceHourse4", GameConstants.racesHorse4);
        }
        else if (stats[selectedHorseNum] == 4) {
            GameConstants.racesHorse5++;
            PlayerPrefs.SetInt("raceHourse5", GameConstants.racesHorse5);
        }
        else if (stats[selectedHorseNum] == 5) {
            GameConstants.racesHorse6++;
            PlayerPrefs.SetInt("raceHourse6", GameConstants.racesHorse6);
        }
        else if (stats[selectedHorseNum] == 6) {
            GameConstants.racesHorse7++;
            PlayerPrefs.SetInt("raceHourse7", GameConstants.racesHorse7);
        }
        else if (stats[selectedHorseNum] == 7) {
            GameConstants.racesHorse8++;
            PlayerPrefs.SetInt("raceHourse8", GameConstants.racesHorse8);
        }
        else if (stats[selectedHorseNum] == 8) {
            GameConstants.racesHorse9++;
            PlayerPrefs.SetInt("raceHourse9", GameConstants.racesHorse9);
        }
        else if (stats[selectedHorseNum] == 9) {
            GameConstants.racesHorse10++;
            PlayerPrefs.SetInt("raceHourse10", GameConstants.racesHorse10);
        }
    }

    //Cancel upgrade
    public void cancelUpgrade(){
        audio.Play();
        upgradeDialogue.SetActive(false);
    }

    public void hideNoCash(){
        NoCash.SetActive(false);
    }

    //Hide purchased dialogue when ok is clicked
    public void okPurchasedClicked(){
        purchasedDialogue.SetActive(false);
    }

    /// <summary>
    /// Runs the unlock-all handling directly, without going through the store.
    /// </summary>
    public void test()
    {
        PurchaseSuccessful("Id");
    }

	//If purchased all packages
	public void PurchaseSuccessful(string Id)
	{
		// Needs a list that is not empty, since it indexes the selected horse.
		horsesData[selectedHorseNum].SetActive(false);
		// Marks every horse as bought, so the stable lists all of them and the shop lists none.
		for (int i = 0; i < horses.Length; i++)
		{
			PlayerPrefs.SetInt("HorseBought" + i, 1);
		}

        // Empties the horse objects and the costs, and the display below switches to the
        // no-more-horses state.
        while (horsesData.Count > 0)
		{
			horsesData.RemoveAt(0);
			costData.RemoveAt(0);
		}
        leftButton.GetComponent<Image>().enabled = false;
        rightButton.GetComponent<Image>().enabled = false;
        statusAndraces.SetActive(false);
        speedImageEmpty.SetActive(false);
        speedImageFull.SetActive(false);
        staminaImageEmpty.SetActive(false);
        staminaImageFull.SetActive(false);
        lockedImg.SetActive(false);
        buyButton.SetActive(false);
        unlockAllButton.SetActive(false);
        noMoreHorses.enabled = true;
        noMoreText.SetActive(true);
	}
		
	//Iniate IAP handler
		public void handlerIAPItem(string id){
		// Passes this component as the IGSSInAppPurchases receiver of the purchase result.
		PELDERIXInAppPurchases.PurchaseItem(id, this);
	}

    /// <summary>
    /// A canceled purchase leaves the coins, the lists and the UI unchanged.
    /// </summary>
    public void PurchaseCanceled(string id){

    }
}
