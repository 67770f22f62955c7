/*
 * Runs the jockey gear screen used by both the stable and the shop scenes: it builds lists of
 * helmet and cloth textures from saved PlayerPrefs flags, lets the player step through them with
 * arrow buttons, and either equips the shown items or buys them for coins. updateHelmetData and
 * updateClothData fill each texture list together with a parallel list of catalog indices. The
 * arrow handlers, Update, the buy handlers and the select handler all read those lists through the
 * shared selected positions. Update redraws the preview icons and hides buttons every frame from
 * the current list sizes. Buying removes the entry from both lists and writes the Bought and Sold
 * flags that decide what each scene lists the next time it is built.
 */
using System.Linq;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;

/// <summary>
/// Implements IGSSInAppPurchases so this object can be handed to the store purchase call in
/// handlerIAPItem and receive PurchaseSuccessful and PurchaseCanceled.
/// </summary>
public class JockeyShopScript : MonoBehaviour, IGSSInAppPurchases
{
    /// <summary>
    /// Full catalogs: an item's index here is its ID in the HelmetBought/HelmetSold and
    /// ClothBought/ClothSold keys and the value saved as the chosen Helmet or Cloth.
    /// </summary>
    public Texture[] helmets;
    public Texture[] clothes;
    /// <summary>
    /// Icon sprites indexed by catalog index, not by position in helmetData or clothesData.
    /// </summary>
    public List<Sprite> helmetImagesData;
    public List<Sprite> clothesImagesData;
    public GameObject clothPic;
    public GameObject helmetPic;
    public GameObject jockey;
    public Material cloth;
    public Material helmet;
    public Material none;
    public GameObject horseData;
    public GameObject jockeyData;
    public GameObject coinCanvas;
    public Image jockeyButton;
    public Sprite horsesSprite;
    public Sprite jockeySprite;
    /// <summary>
    /// helmetData and statsHelmets are parallel, as are clothesData and statsClothes: entry k holds
    /// a texture and its catalog index, so every add or remove must touch both lists at the same
    /// position.
    /// </summary>
    public List<Texture> helmetData = new List<Texture>();
    public List<Texture> clothesData = new List<Texture>();
    public List<int> statsHelmets = new List<int>();
    public List<int> statsClothes = new List<int>();

    public GameObject rightButtonCloth;
    public GameObject leftButtonCloth;
    public GameObject rightButtonHelmet;
    public GameObject leftButtonHelmet;
    public GameObject backButton;
    public GameObject unlockAllButton;
    public GameObject watchVideoButton;
    public GameObject buyHelmetButton;
    public GameObject buyClothButton;

    public GameObject speedImageEmpty;
    public GameObject speedImageFull;

    public GameObject staminaImageEmpty;
    public GameObject staminaImageFull;

    public GameObject name;
    public Text nameText;

    public GameObject statusAndraces;

    public Image statusImage;
    public Sprite established;
    public Sprite debutant;
    public Text raceText;
    public Image noMoreElements;
    public Text noMoreText;

    public GameObject lockedImg;
    public GameObject NoCash;
    public GameObject purchasedDialogue;
    public Text subjectText;
    public Text explainatoryText;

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

    public GameObject selectButton;

    public GameObject podium;

    public tutorialScript tutorialScriptHandler;

    public GameObject loading;

    /// <summary>
    /// Positions into helmetData and clothesData, not catalog indices.
    /// </summary>
    private int selectedHorseNum;
    private int selectedClothNum;
    private int selectedHelmetNum;

    private int currentLevel;
    private int totalLevelsUnlocked;
    private GameObject toBeUpdate;

    /// <summary>
    /// Set to 0 by a helmet purchase and 1 by a cloth purchase, so okPurchasedClicked knows which
    /// list's empty message to show.
    /// </summary>
    private int status;


    void Awake()
    {



        // Subscribes to the rewarded video event so each completed ad adds coins while this screen
        // exists; OnDestroy unsubscribes.
        ConsoliAds.onRewardedVideoAdCompletedEvent += incentivizeUsers;

        // The n0 format adds group separators and no decimals, e.g. 12500 shows as 12,500 in an
        // English culture.
        int coins = PlayerPrefs.GetInt("MyTotalCoins", 0);
        XPText.text = coins.ToString("n0");

      

        // Positions must start at 0 before the update calls, which read the entry at the selected
        // position.
        selectedHorseNum = 0;
        selectedHelmetNum = 0;
        selectedClothNum = 0;



        updateHelmetData();
        updateClothData();

        // At position 0 there is nothing to the left, and with one item or none there is nothing
        // to the right either.
        leftButtonHelmet.GetComponent<Image>().enabled = false;
        leftButtonCloth.GetComponent<Image>().enabled = false;

        if (helmetData.Count <= 1)
        {
            rightButtonHelmet.GetComponent<Image>().enabled = false;
        }

        if (clothesData.Count <= 1)
        {
            rightButtonCloth.GetComponent<Image>().enabled = false;
        }
    }

    void OnDestroy()
    {
        ConsoliAds.onRewardedVideoAdCompletedEvent -= incentivizeUsers;
    }

    void Start()
    {

        currentLevel = PlayerPrefs.GetInt("CurrentLevel", 1);
        totalLevelsUnlocked = PlayerPrefs.GetInt("TotalLevelsUnlocked", 1);




    }

    /// <summary>
    /// Repeats the list building and arrow setup done in Awake, without resetting the selected
    /// positions.
    /// </summary>
    public void jockeyTask()
    {

        updateHelmetData();
        updateClothData();

        leftButtonHelmet.GetComponent<Image>().enabled = false;
        leftButtonCloth.GetComponent<Image>().enabled = false;

        if (helmetData.Count <= 1)
        {
            rightButtonHelmet.GetComponent<Image>().enabled = false;
        }

        if (clothesData.Count <= 1)
        {
            rightButtonCloth.GetComponent<Image>().enabled = false;
        }


    }

    // Update is called once per frame
    void Update()
    {

        // The select button's visibility is only managed in the stable scene; it shows if either
        // list has something to equip.
        if (Application.loadedLevelName.Equals("HorseStable"))
        {

            if ((helmetData.Count != 0) || (clothesData.Count != 0))
            {
                selectButton.SetActive(true);
            }
            else
            {
                selectButton.SetActive(false);
            }

        }

        // Catches a one-item list, where position 0 is also the last entry and the right arrow
        // must stay hidden.
        if (selectedHelmetNum == helmetData.Count - 1 && helmetData.Count <= 1)
        {
            rightButtonHelmet.GetComponent<Image>().enabled = false;
        }


        if (selectedClothNum == clothesData.Count - 1 && clothesData.Count <= 1)
        {
            rightButtonCloth.GetComponent<Image>().enabled = false;
        }

        if (helmetData.Count < 1)
        {
            leftButtonHelmet.GetComponent<Image>().enabled = false;
            rightButtonHelmet.GetComponent<Image>().enabled = false;
            helmetPic.SetActive(false);


            if (Application.loadedLevelName.Equals("HorseShop"))
            {
                buyHelmetButton.SetActive(false);
            }

        }
        else
        {
            // The icon goes through the catalog index: if the list holds catalog items 2 and 5,
            // position 1 shows helmetImagesData[5].
            helmetPic.GetComponent<Image>().sprite = helmetImagesData[statsHelmets[selectedHelmetNum]];
            helmetPic.SetActive(true);


        }

        if (clothesData.Count < 1)
        {
            leftButtonCloth.GetComponent<Image>().enabled = false;
            rightButtonCloth.GetComponent<Image>().enabled = false;
            clothPic.SetActive(false);

            if (Application.loadedLevelName.Equals("HorseShop"))
            {
                buyClothButton.SetActive(false);
            }
        }
        else
        {
            clothPic.GetComponent<Image>().sprite = clothesImagesData[statsClothes[selectedClothNum]];
            clothPic.SetActive(true);

        }

        // With both lists empty there is nothing left to unlock.
        if ((helmetData.Count < 1) && (clothesData.Count < 1))
        {
            unlockAllButton.SetActive(false);
        }

    }


    void updateHelmetData()
    {


        // The bought check runs before the sold check, so when both flags are 1 the shop ends with
        // the item listed, while the stable adds and then removes it. In any other scene both
        // branches remove.
        for (int i = 0; i < helmets.Length; i++)
        {
            if (PlayerPrefs.GetInt("HelmetBought" + i, 0) == 1)
            {
                if (Application.loadedLevelName.Equals("HorseStable"))
                {
                    helmetData.Add(helmets[i]);
                    statsHelmets.Add(i);
                }
                else
                {
                    helmetData.Remove(helmets[i]);
                    statsHelmets.Remove(i);
                }
            }

            // Only the shop adds items whose Sold flag is 1.
            if (PlayerPrefs.GetInt("HelmetSold" + i, 0) == 1)
            {
                if (Application.loadedLevelName.Equals("HorseShop"))
                {
                    helmetData.Add(helmets[i]);
                    statsHelmets.Add(i);
                }

                else
                {
                    helmetData.Remove(helmets[i]);
                    statsHelmets.Remove(i);
                }

            }
        }


        // Each call adds every flagged index again, so Distinct stops a second call, such as
        // jockeyTask after Awake, from listing an entry twice.
        helmetData = helmetData.Distinct().ToList();
        statsHelmets = statsHelmets.Distinct().ToList();

        // With nothing listed, the jockey's helmet material shows the none texture instead.
        if (helmetData.Count == 0)
        {
            helmet.mainTexture = none.mainTexture;
        }
        else
        {
            helmet.mainTexture = helmetData[selectedHelmetNum];
        }
    }


    void updateClothData()
    {

        for (int i = 0; i < clothes.Length; i++)
        {
            if (PlayerPrefs.GetInt("ClothBought" + i, 0) == 1)
            {
                if (Application.loadedLevelName.Equals("HorseStable"))
                {
                    clothesData.Add(clothes[i]);
                    statsClothes.Add(i);
                }


                else
                {
                    clothesData.Remove(clothes[i]);
                    statsClothes.Remove(i);
                }
            }

            if (PlayerPrefs.GetInt("ClothSold" + i, 0) == 1)
            {
                if (Application.loadedLevelName.Equals("HorseShop"))
                {
                    clothesData.Add(clothes[i]);
                    statsClothes.Add(i);
                }
                else
                {
                    clothesData.Remove(clothes[i]);
                    statsClothes.Remove(i);
                }
            }
        }


        clothesData = clothesData.Distinct().ToList();
        statsClothes = statsClothes.Distinct().ToList();



        if (clothesData.Count == 0)
        {
            cloth.mainTexture = none.mainTexture;

        }
        else
        {
            cloth.mainTexture = clothesData[selectedClothNum];
        }
    }

    public void helmetLeftNavButton_OnClick()
    {


        GetComponent<AudioSource>().Play();

        // Stays in range only because the left arrow is hidden at position 0. With 4 items,
        // stepping from 3 to 2 reaches Count-2 and brings the right arrow back.
        selectedHelmetNum--;
        helmet.mainTexture = helmetData[selectedHelmetNum];

        if (selectedHelmetNum == 0)
        {
            leftButtonHelmet.GetComponent<Image>().enabled = false;
            rightButtonHelmet.GetComponent<Image>().enabled = true;

        }
        else
        {
            if (selectedHelmetNum == helmetData.Count - 2)
            {
                rightButtonHelmet.GetComponent<Image>().enabled = true;
            }
        }

    }

    public void helmetRightNavButton_OnClick()
    {


        GetComponent<AudioSource>().Play();

        selectedHelmetNum++;
        helmet.mainTexture = helmetData[selectedHelmetNum];

        // Reaching the last entry hides the right arrow; leaving position 0 for 1 brings the left
        // arrow back.
        if (selectedHelmetNum == helmetData.Count - 1)
        {

            rightButtonHelmet.GetComponent<Image>().enabled = false;
            leftButtonHelmet.GetComponent<Image>().enabled = true;
        }
        else
        {
            if (selectedHelmetNum == 1)
            {
                leftButtonHelmet.GetComponent<Image>().enabled = true;
            }
        }
    }


    /// <summary>
    /// Same stepping and arrow rules as the helmet arrows, applied to the cloth list and material.
    /// </summary>
    public void clothLeftNavButton_OnClick()
    {

        GetComponent<AudioSource>().Play();

        selectedClothNum--;
        cloth.mainTexture = clothesData[selectedClothNum];

        if (selectedClothNum == 0)
        {
            leftButtonCloth.GetComponent<Image>().enabled = false;
            rightButtonCloth.GetComponent<Image>().enabled = true;
        }
        else
        {
            if (selectedClothNum == clothesData.Count - 2)
            {
                rightButtonCloth.GetComponent<Image>().enabled = true;
            }
        }
    }

    public void clothRightNavButton_OnClick()
    {

        GetComponent<AudioSource>().Play();

        selectedClothNum++;

        cloth.mainTexture = clothesData[selectedClothNum];

        if (selectedClothNum == clothesData.Count - 1)
        {
            rightButtonCloth.GetComponent<Image>().enabled = false;
            leftButtonCloth.GetComponent<Image>().enabled = true;
        }
        else
        {
            if (selectedClothNum == 1)
            {
                leftButtonCloth.GetComponent<Image>().enabled = true;
            }
        }
    }



    public void BackButtonClicked()
    {

        GetComponent<AudioSource>().Play();

        // An ad is shown before leaving the screen.
        ConsoliPELDERIXUtills.showAd(1);

        // Records the target scene under the Scene key, shows the loading overlay, then loads the
        // main menu.
        PlayerPrefs.SetString("Scene", "MainMenu");
        loading.SetActive(true);
        Application.LoadLevel("MainMenu");
    }

    public void JockeyButtonClick()
    {

        GetComponent<AudioSource>().Play();

        // The active panel serves as the toggle state: the button's sprite always offers the view
        // not shown, and the podium and coin display only appear with the horse panel.
        if (horseData.activeInHierarchy)
        {
            horseData.SetActive(false);
            jockeyData.SetActive(true);
            jockeyButton.sprite = horsesSprite;
            podium.SetActive(false);
            coinCanvas.SetActive(false);


        }
        else
        {
            jockeyData.SetActive(false);
            horseData.SetActive(true);
            jockeyButton.sprite = jockeySprite;
            podium.SetActive(true);
            coinCanvas.SetActive(true);

        }
    }


    public void UnlockAllButtonClick()
    {

        GetComponent<AudioSource>().Play();

        // The store item ID is the app package name followed by .unlockacc; a completed purchase
        // comes back through PurchaseSuccessful.
        handlerIAPItem(AdNetworkID_Android.PACKAGE_NAME + ".unlockacc");
    }


    public void VideoButtonClicked()
    {
        GetComponent<AudioSource>().Play();
        ConsoliPELDERIXUtills.showAd(4);
    }

    /// <summary>
    /// Runs once per completed rewarded video while this screen exists, adding 200 coins and
    /// refreshing the display.
    /// </summary>
    public void incentivizeUsers()
    {
        // GetInt without a default returns 0 for a missing key, so the first reward gives 200.
        PlayerPrefs.SetInt("MyTotalCoins", PlayerPrefs.GetInt("MyTotalCoins") + 200);
        XPText.text = PlayerPrefs.GetInt("MyTotalCoins", 0).ToString("n0");
    }

    public void helmetClothSelectButtonClicked()
    {

        GetComponent<AudioSource>().Play();


        // Stores the original item indices, not list positions, so the race scene can map them
        // back to textures; the button shows with either list, so only a list with items is read.
        if (helmetData.Count != 0)
        {
            print("Helmet Selected: " + statsHelmets[selectedHelmetNum]);
            PlayerPrefs.SetInt("Helmet", statsHelmets[selectedHelmetNum]);
        }
        if (clothesData.Count != 0)
        {
            print("Cloth Selected: " + statsClothes[selectedClothNum]);
            PlayerPrefs.SetInt("Cloth", statsClothes[selectedClothNum]);
        }

        // Unlike the back button, this loads no scene itself; it only records the target under the
        // Scene key and shows the overlay.
        PlayerPrefs.SetString("Scene", "LevelSelection");
        loading.SetActive(true);
    }

    public void helmetSelectButtonClicked()
    {

    }

 

    /// <summary>
    /// Saves no cloth choice; it only sets the Scene key and shows the overlay.
    /// </summary>
    public void clothSelectButtonClicked()
    {

        GetComponent<AudioSource>().Play();

        PlayerPrefs.SetString("Scene", "LevelSelection");

        loading.SetActive(true);
    }



    public void HelmetBuyButtonClicked()
    {
        GetComponent<AudioSource>().Play();
        int coins = PlayerPrefs.GetInt("MyTotalCoins", 0);
        // Every item costs 200 coins: with 350 the purchase goes through and leaves 150; with 150
        // only the not-enough-coins message appears.
        if (coins >= 200)
        {
            coins = coins - 200;

            PlayerPrefs.SetInt("MyTotalCoins", coins);
            XPText.text = coins.ToString();
            print("Helmet Bought " + statsHelmets[selectedHelmetNum]);
            // Flags are written under the catalog index. Bought 1 makes the stable list the item,
            // and Sold 0 stops the shop from adding it again on its next build.
            PlayerPrefs.SetInt("HelmetBought" + statsHelmets[selectedHelmetNum], 1);
            PlayerPrefs.SetInt("HelmetSold" + statsHelmets[selectedHelmetNum], 0);
            subjectText.text = "Purchased";
            explainatoryText.text = "You have successfully Purchased this Helmet for 200 Coins!";

            // The purchased dialogue only appears once TutorialGuide is 1; during the tutorial the
            // handler at the end of this method takes over instead.
            if (PlayerPrefs.GetInt("TutorialGuide", 0) == 1)
            {
                purchasedDialogue.SetActive(true);
            }

            status = 0;
            // Drops the bought entry from both parallel lists. With 3 items and position 2, the
            // count becomes 2 and the position steps back to 1, leaving the left arrow on and the
            // right arrow off.
            helmetData.RemoveAt(selectedHelmetNum);
            statsHelmets.RemoveAt(selectedHelmetNum);
            if (selectedHelmetNum == helmetData.Count)
            {
                selectedHelmetNum--;
            }
            // As when browsing, an arrow is only shown when a neighbour exists in the shortened list.
            leftButtonHelmet.GetComponent<Image>().enabled = selectedHelmetNum > 0;
            rightButtonHelmet.GetComponent<Image>().enabled = selectedHelmetNum < helmetData.Count - 1;

            // Buying the last item moves the position to -1; this branch and Update's empty checks
            // keep it from being used as an index.
            if (helmetData.Count <= 0)
            {
                leftButtonHelmet.GetComponent<Image>().enabled = false;
                rightButtonHelmet.GetComponent<Image>().enabled = false;
                buyHelmetButton.SetActive(false);
                unlockAllButton.SetActive(false);
                helmet.mainTexture = none.mainTexture;
                noMoreText.text = "All Helmets Currently Sold !";
                noMoreLeft();

            }
            else
            {
                helmet.mainTexture = helmetData[selectedHelmetNum];
            }
        }
        else
        {
            noMoreText.text = "Do not have Enough Coins !";
            noMoreLeft();
        }

        // While the tutorial is on, stops the buy button's animation and lets the tutorial handler
        // hide the button.
        if (PlayerPrefs.GetInt("TutorialGuide", 0) == 0)
        {

            buyHelmetButton.GetComponent<Animation>().Stop();
            tutorialScriptHandler.hideBuyHelmetButton();
        }


    }

    public void ClothBuyButtonClicked()
    {

        GetComponent<AudioSource>().Play();
        int coins = PlayerPrefs.GetInt("MyTotalCoins", 0);
        if (coins >= 200)
        {
            coins = coins - 200;
            PlayerPrefs.SetInt("MyTotalCoins", coins);
            XPText.text = coins.ToString();
            print("Clothes Bought " + statsClothes[selectedClothNum]);
            PlayerPrefs.SetInt("ClothBought" + statsClothes[selectedClothNum], 1);
            PlayerPrefs.SetInt("ClothSold" + statsClothes[selectedClothNum], 0);
            subjectText.text = "Purchased";
            explainatoryText.text = "You have successfully Purchased this Cloth for 200 Coins!";

            if (PlayerPrefs.GetInt("TutorialGuide", 0) == 1)
            {
                purchasedDialogue.SetActive(true);
            }

            // Same flow as the helmet purchase, with status 1 so the dialogue's OK handler checks
            // the cloth list.
            status = 1;
            clothesData.RemoveAt(selectedClothNum);
            statsClothes.RemoveAt(selectedClothNum);
            if (selectedClothNum == clothesData.Count)
            {
                selectedClothNum--;
            }
            leftButtonCloth.GetComponent<Image>().enabled = selectedClothNum > 0;
            rightButtonCloth.GetComponent<Image>().enabled = selectedClothNum < clothesData.Count - 1;

            if (clothesData.Count <= 0)
            {
                leftButtonCloth.GetComponent<Image>().enabled = false;
                rightButtonCloth.GetComponent<Image>().enabled = false;
                buyClothButton.SetActive(false);
                unlockAllButton.SetActive(false);
                cloth.mainTexture = none.mainTexture;
                noMoreText.text = "All Clothes Currently Sold !";
                noMoreLeft();

            }
            else
            {
                cloth.mainTexture = clothesData[selectedClothNum];
            }
        }
        else
        {
            noMoreText.text = "Do not have Enough Coins !";
            noMoreLeft();
        }

        if (PlayerPrefs.GetInt("TutorialGuide", 0) == 0)
        {
            buyClothButton.GetComponent<Animation>().Stop();
            tutorialScriptHandler.hideBuyClothButton();
        }
    }


    /// <summary>
    /// Closing the dialogue repeats the empty message for whichever list the last purchase emptied.
    /// </summary>
    public void okPurchasedClicked()
    {
        purchasedDialogue.SetActive(false);


        if (status == 0 && helmetData.Count <= 0)
        {

            noMoreText.text = "All Helmets Currently Sold !";
            noMoreLeft();
        }
        if (status == 1 && clothesData.Count <= 0)
        {

            noMoreText.text = "All Clothes Currently Sold !";
            noMoreLeft();
        }

    }

    /// <summary>
    /// noMoreLeft and hideNoMore switch the message text and its background image on and off
    /// together.
    /// </summary>
    public void noMoreLeft()
    {
        noMoreText.gameObject.SetActive(true);
        noMoreElements.enabled = true;
    }

    public void hideNoMore()
    {
        noMoreElements.enabled = false;
        noMoreText.gameObject.SetActive(false);
    }

    /// <summary>
    /// Runs the successful-purchase path without going through the store.
    /// </summary>
    public void test()
    {
        PurchaseSuccessful("Id");
    }

    /// <summary>
    /// Called after the unlock-all purchase: every catalog index in both categories is marked
    /// bought, so the stable lists them all and the shop lists none.
    /// </summary>
    public void PurchaseSuccessful(string Id)
    {
        for (int i = 0; i < helmets.Length; i++)
        {

            PlayerPrefs.SetInt("HelmetBought" + i, 1);
        }


        for (int i = 0; i < clothes.Length; i++)
        {

            PlayerPrefs.SetInt("ClothBought" + i, 1);
        }

        // Both parallel lists are emptied entry by entry, so they stay the same length.
        while (helmetData.Count > 0)
        {
            helmetData.RemoveAt(0);
            statsHelmets.RemoveAt(0);
        }
        while (clothesData.Count > 0)
        {
            clothesData.RemoveAt(0);
            statsClothes.RemoveAt(0);
        }

        helmet.mainTexture = none.mainTexture;


        cloth.mainTexture = none.mainTexture;

        rightButtonCloth.GetComponent<Image>().enabled = false;
        leftButtonCloth.GetComponent<Image>().enabled = false;
        rightButtonHelmet.GetComponent<Image>().enabled = false;
        leftButtonHelmet.GetComponent<Image>().enabled = false;

        buyHelmetButton.SetActive(false);
        buyClothButton.SetActive(false);
        unlockAllButton.SetActive(false);
        noMoreText.text = "All Goods Currently Sold !";
        noMoreText.gameObject.SetActive(true);
        noMoreElements.enabled = true;

    }

    /// <summary>
    /// Passes this object as the callback receiver, so the result arrives through the
    /// IGSSInAppPurchases methods below.
    /// </summary>
    public void handlerIAPItem(string id)
    {
        // Calls a store item already assigned
        // Takes the item storebuy id as paramater and the call back
        PELDERIXInAppPurchases.PurchaseItem(id, this);

    }

    public void PurchaseCanceled(string id)
    {
    }

}
