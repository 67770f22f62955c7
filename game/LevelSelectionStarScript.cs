/*
 * Fills the level cards with earned stars and shows per-league star totals, reading the
 * PlayerPrefs keys "sceneNStars" for levels 1 to 30. Missing keys read as 0. Leagues 2 and 3
 * unlock at 20 and 25 stars in the previous league.
 */
using UnityEngine;

public class LevelSelectionStarScript : MonoBehaviour {
	public GameObject[] Stars;
	public UnityEngine.UI.Text[] leagueStars;
	public GameObject[] leagueLocks;
	private int UnlockedLevels;
	private int league1Stars = 0;
	private int league2Stars = 0;
	private int league3Stars = 0;
	// Use this for initialization
	void Start () {
		UnlockedLevels = PlayerPrefs.GetInt ("Levels Unlocked", 1);
		// Hides the cards of locked levels. Example: with 4 unlocked, cards 4 to 9 (levels 5 to
		// 10) are hidden; with 10 or more, none are.
		for(int i=UnlockedLevels;i<10;i++)
		{
			Stars[i].SetActive(false);
		}

		// Stars ends with league 1, so a later unlocked level has no card here.
		for(int i=0;i<UnlockedLevels && i<Stars.Length;i++)
		{
			
			DisplayGottedStars("scene"+(i+1)+"Stars",i);
			print("" + UnlockedLevels + " " + PlayerPrefs.GetInt("scene"+(i+1)+"Stars"));
		}

		for (int i=0; i<10; i++) {
			league1Stars+=PlayerPrefs.GetInt("scene"+(i+1)+"Stars");
		}
		for (int i=10; i<20; i++) {
			league2Stars+=PlayerPrefs.GetInt("scene"+(i+1)+"Stars");
		}
		for (int i=20; i<30; i++) {
			league3Stars+=PlayerPrefs.GetInt("scene"+(i+1)+"Stars");
		}

		// The "n0" format shows the count with no decimals and with group separators.
		leagueStars [0].text = league1Stars.ToString ("n0");
		leagueStars [1].text = league2Stars.ToString ("n0");
		leagueStars [2].text = league3Stars.ToString ("n0");

		if (league1Stars > 19) {
			leagueLocks[0].SetActive(false);
		}
		if (league2Stars > 24) {
			leagueLocks[1].SetActive(false);
		}
	}

	/// <summary>
	/// Enables star images on children 1 to 3 according to the saved count. Child 0 is left alone,
	/// and any value other than 1 to 3 enables none.
	/// </summary>
	void DisplayGottedStars(string str, int index)
	{
		int stars = PlayerPrefs.GetInt (str);
		
		if (stars == 3) {
			Stars [index].transform.GetChild (1).GetComponent<UnityEngine.UI.Image> ().enabled = true;
			Stars [index].transform.GetChild (2).GetComponent<UnityEngine.UI.Image> ().enabled = true;
			Stars [index].transform.GetChild (3).GetComponent<UnityEngine.UI.Image> ().enabled = true;

		} else if (stars == 2) {
			
			Stars [index].transform.GetChild (1).GetComponent<UnityEngine.UI.Image> ().enabled = true;
			Stars [index].transform.GetChild (2).GetComponent<UnityEngine.UI.Image> ().enabled = true;

		} else if (stars == 1) {
			
			Stars [index].transform.GetChild (1).GetComponent<UnityEngine.UI.Image> ().enabled = true;

		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
