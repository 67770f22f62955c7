using UnityEngine;

public class MainMenuScript : MonoBehaviour, IGSSInAppPurchases
{

	public GameObject PlayButton, StableButton, MoreButton, RateButton, RemoveAdsButton;
	public GameObject rateUsDialog;
	public GameObject tutorialSheet,tutorialGuider,stableButtonSheet;
	public AudioSource MMSound,welcomeSound,pressStableButtonSound;
	public GameObject loading;
	private bool isTutorial;

	void Awake()
	{
		if (PlayerPrefs.GetInt("Ads", 0) == 1) {
			RemoveAdsButton.SetActive (false);
		}

		if (PlayerPrefs.GetInt ("TutorialGuide", 0) == 0) {
			isTutorial = true;
			tutorialSheet.SetActive(true);
			tutorialGuider.SetActive(true);
			stableButtonSheet.SetActive(true);

			MMSound.volume = 0.1f;
			if(PlayerPrefs.GetInt("InitialCoins",0) == 0)
			{
				PlayerPrefs.SetInt("InitialCoins",1);
				PlayerPrefs.SetInt("MyTotalCoins", 1500);
			}
		} else {

			MMSound.volume = 1f;
			MMSound.Play();	
		}	
	}

	// Use this for initialization
	void Start ()
	{
		#if UNITY_IPHONE
		iPhoneSettings.screenCanDarken = false;
		#endif

		Application.targetFrameRate = 60;
		int showdialog = PlayerPrefs.GetInt ("ShowRateDialog", 1);
		int alreadyrated = PlayerPrefs.GetInt ("AlreadyRated");

		if (alreadyrated == 0 && PlayerPrefs.GetInt("TutorialGuide",0) == 1 && showdialog % 3 == 0) {
			rateUsDialog.SetActive (true);
			PlayButton.SetActive (false);		
			RateButton.SetActive (false);				
			MoreButton.SetActive (false);
			RemoveAdsButton.SetActive(false);
			StableButton.SetActive(false);
		}

		showdialog++;
		PlayerPrefs.SetInt ("ShowRateDialog", showdialog);

		if(PlayerPrefs.GetInt ("Ads", 0) == 1)
		{
			RemoveAdsButton.SetActive(false);
			return;
		}
	}

	public void clickOnAchiementButton()
	{
		if(GooglePlayCenterWrapper.isSignedIn())
		{
			Debug.Log("Achivement Shown");
			GooglePlayCenterWrapper.showAcievements();
		}
		else
		{
			Debug.Log("Sign in call sent");
			GooglePlayCenterWrapper.beginSignIn();
			
		}
	}

	public void skipButtonClick()
	{		
		PlayerPrefs.SetInt ("TutorialGuide", 1);
		tutorialSheet.SetActive(false);
		tutorialGuider.SetActive(false);
		stableButtonSheet.SetActive(false);

		welcomeSound.Stop();
		pressStableButtonSound.Stop();
		MMSound.volume = 1f;

		StableButton.GetComponent<Animation> ().Stop ();
		StableButton.transform.localScale = new Vector3(1f,1f,1f);

		PlayerPrefs.SetInt("HorseBought0", 1);
		PlayerPrefs.SetInt("HorseSold0", 0);
		PlayerPrefs.SetInt("HelmetBought0", 1);
		PlayerPrefs.SetInt("HelmetSold0", 0);
		PlayerPrefs.SetInt("ClothBought0", 1);
		PlayerPrefs.SetInt("ClothSold0", 0);
		PlayerPrefs.SetInt("MyTotalCoins", 0);

		GameConstants.racesHorse1 = 8;
		PlayerPrefs.SetInt("raceHourse1", GameConstants.racesHorse1);

		GameConstants.speedUpgradeHorse1 = 11f;
		PlayerPrefs.SetFloat("horseSpeed1", GameConstants.speedUpgradeHorse1);

		GameConstants.staminaUpgradeHorse1 = 2f;
		PlayerPrefs.SetFloat("staminaHourse1", GameConstants.staminaUpgradeHorse1);

		GameConstants.speedUpdate [0] = 1;
		GameConstants.staminaUpdate [0] = 1;

		CancelInvoke("clickStableButton");
		CancelInvoke ("stableButtonEnable");

	}

	void clickStableButton()
	{
		playSoundAndDisplayText (pressStableButtonSound, "Press The Stable Button To Go To The Stable !");
		Invoke ("stableButtonEnable", 3f);
	}

	void stableButtonEnable()
	{
		stableButtonSheet.SetActive (false);		
		StableButton.GetComponent<Animation> ().Play ("AnimateStableButton");
	}
	
	void playSoundAndDisplayText(AudioSource sound,string str)
	{	
		sound.Play ();
		TextAnimation.instance.arr = str;
		TextAnimation.instance.typeText();
	}

	public void ShowAll()
	{
		PlayButton.SetActive(true);
		RateButton.SetActive(true);
		MoreButton.SetActive(true);
		StableButton.SetActive(true);
		RemoveAdsButton.SetActive(PlayerPrefs.GetInt("Ads", 0) == 0);
	}

	// Update is called once per frame
	void Update ()
	{
			
		if (Input.GetKeyDown (KeyCode.Escape)) {
			ConsoliPELDERIXUtills.showExitAd();
		}

		if (PlayerPrefs.GetInt ("TutorialGuide", 0) == 0 && isTutorial) {
			isTutorial = false;
			playSoundAndDisplayText(welcomeSound,"Welcome to the Horse Racing League 2016 !");
			Invoke("clickStableButton",4f);
		}
	}

	void ShowRateUsDialog ()
	{
		if (PlayerPrefs.GetInt ("rateus", 0) == 0) {
			rateUsDialog.SetActive (true);
		}
	}

	public void playButtonClick ()
	{
		audio.Play ();
		PlayerPrefs.SetString ("Scene", "LevelSelection");
		loading.SetActive (true);
	}

	public void stableButtonClick ()
	{
		audio.Play ();
		PlayerPrefs.SetString ("Scene", "HorseStable");
		loading.SetActive (true);
	}

	public void shopButtonClick ()
	{
		audio.Play ();
		PlayerPrefs.SetString ("Scene", "HorseShop");
		loading.SetActive (true);
	}

	public void InviteFriendsButtonClick ()
	{
		audio.Play ();
	}

	public void LikeItButton_OnClickListener ()
	{					
		audio.Play ();
		PlayerPrefs.SetInt("rateus",1);					
		PlayerPrefs.Save();
		PlayerPrefs.SetInt ("AlreadyRated", 1);

		if (Application.platform == RuntimePlatform.Android) {
			Application.OpenURL ("market://details?id=" + AdNetworkID_Android.PACKAGE_NAME);						
		} else {						
		}							
		
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
			ConsoliAds.Instance.LogScreen ("Like It Button Click");
		}
		ShowAll ();
		rateUsDialog.SetActive (false);
	}

	public void notnowButtonClicked ()
	{
		audio.Play ();						
		PlayerPrefs.SetInt ("rateus", 0);								
		PlayerPrefs.Save ();
		ShowAll ();
		rateUsDialog.SetActive (false);
	}

	public void feedBackButton_OnClickListener ()
	{					
		PlayerPrefs.SetInt ("rateus", 1);
		PlayerPrefs.SetInt ("AlreadyRated", 1);		
		PlayerPrefs.Save ();
		audio.Play ();
		SendFeedbackMail ();
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
			ConsoliAds.Instance.LogScreen ("FeedBAck Button Click ");
		}
		ShowAll ();
		rateUsDialog.SetActive (false);
	}

	public void SendFeedbackMail ()
	{
		ConsoliPELDERIXUtills.SendEmail ("Horse Racing 2016 3D V1.3");		
	}

	public void MoreButton_OnClickListener ()
	{
		audio.Play ();
		Application.OpenURL (AdNetworkID_Android.MORE_APPS_URL);
		ConsoliAds.Instance.LogScreen ("More Button click");
	}


	public void RemoveAdsButtonClicked ()
	{
		audio.Play ();
		handlerIAPItem (AdNetworkID_Android.PACKAGE_NAME + ".removeads");
	}

	public void handlerIAPItem (string id)
	{
		PELDERIXInAppPurchases.PurchaseItem (id, this);
	}

	public void PurchaseSuccessful (string Id)
	{
		PlayerPrefs.SetInt ("Ads", 1);
		RemoveAdsButton.SetActive (false);
		ConsoliPELDERIXUtills.removeAds ();
	}

	public void PurchaseCanceled (string id)
	{
	}

	public void PrivacyPolicyButtonClicked ()
	{
		Application.OpenURL ("http://www.studio.example/privacy-policy");
	}
}
