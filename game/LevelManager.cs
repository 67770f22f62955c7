/*
 * Switches between a main league panel and three league panels, keeping the board title and the
 * leagues button in step. showLeague stores the choice in PlayerPrefs "leagueNumber" and shows one
 * panel; showLeagueScreen returns to the main panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour {
	public GameObject league1;
	public GameObject league2;
	public GameObject league3;
	public GameObject mainLeague;
	public Text boardText;
	public GameObject HomeButton;
	public GameObject StableButton;
	public GameObject LeaguesButton;

	void Start(){
		boardText.text = "Leagues Selection";
		LeaguesButton.SetActive (false);
	}

	public void showLeague(int leagueNum){
		PlayerPrefs.SetInt ("leagueNumber", leagueNum);
		// A number other than 1 to 3 is still stored and still changes the title and button, but
		// leaves every panel as it was.
		if(leagueNum == 1){
			league1.SetActive(true);
			league2.SetActive(false);
			league3.SetActive(false);
			mainLeague.SetActive(false);
		}else if(leagueNum == 2){
			league1.SetActive(false);
			league2.SetActive(true);
			league3.SetActive(false);
			mainLeague.SetActive(false);
		}else if(leagueNum == 3){
			league1.SetActive(false);
			league2.SetActive(false);
			league3.SetActive(true);
			mainLeague.SetActive(false);
		}
			boardText.text = "Level Selection";
			LeaguesButton.SetActive (true);
	}

	public void showLeagueScreen(){
		league1.SetActive (false);
		league2.SetActive (false);
		league3.SetActive (false);
		mainLeague.SetActive (true);
		boardText.text = "Leagues Selection";
		LeaguesButton.SetActive (false);
	}

	void Update(){}
}
