/*
 * Runs the rate-us menu. Each button plays the click sound and returns to the main menu through
 * MainMenuScript.ShowAll on the UIEventListener object.
 */
using UnityEngine;
using UnityEngine.UI;

public class RateUsEventListener : MonoBehaviour {
	private GameObject rateUsMenu;
	private GameObject clickSound;

	GameObject UIEventListener;

	/// <summary>
	/// GameObject.Find finds only active objects, so RateMenu must be active when the scene loads;
	/// it stays hidden from here until showRateUs.
	/// </summary>
	void Awake()
	{
		clickSound = GameObject.Find("Click");
		rateUsMenu = GameObject.Find("RateMenu");
		UIEventListener = GameObject.Find("UIEventListener");
		rateUsMenu.SetActive(false);
	}


	public void showRateUs()
	{
		rateUsMenu.SetActive(true);


	}

	public void hideRateUs()
	{
		rateUsMenu.SetActive(false);
	}

	public void likeItClicked()
	{
		Music.playButtonSound(clickSound);
        Application.OpenURL ( "https://play.google.com/store/apps/details?id=com.example.simulator.horserace" );
		// Only this path sets AlreadyRated, which stops the main menu's rate-us dialog; feedback and not-now just return to the main menu.
		PlayerPrefsX.SetBool("AlreadyRated",true);
        UIEventListener.GetComponent<MainMenuScript>().ShowAll();
	}

	public void feedbackClicked()
	{
		Music.playButtonSound(clickSound);
        UIEventListener.GetComponent<MainMenuScript>().ShowAll();
	}

	public void notNowClicked()
	{
		Music.playButtonSound(clickSound);
        UIEventListener.GetComponent<MainMenuScript>().ShowAll();
	}
}
