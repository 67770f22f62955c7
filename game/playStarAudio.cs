using UnityEngine;

public class playStarAudio : MonoBehaviour {
	int numPlay;
	// Use this for initialization
	void Start () {
		numPlay = 0;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void playAudio()
	{
		// Plays once per call up to the saved "Stars" count; later calls are silent but still
		// counted.
		if(numPlay<PlayerPrefs.GetInt("Stars"))
		audio.Play ();
		numPlay ++;
	}
}
