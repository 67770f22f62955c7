/*
 * Plays the gameplay voice hints on timers started in Awake, and exposes the most recently
 * awakened component through the static instance.
 */
using UnityEngine;

public class tutorialScriptGamePlay : MonoBehaviour {

	public static tutorialScriptGamePlay instance;

	public AudioSource CongratzSound;
	public AudioSource WinSound;
	public AudioSource JumpOverObstaclesSound;
	public AudioSource KeepOnTapingSound;
	public AudioSource OhhBetterLuckSound;
	public AudioSource TiltSound;

	private int countTiltPlay;

	// Use this for initialization
	void Awake () {
		instance = this;
		countTiltPlay = 0;
		// The tilt clip first plays at 3 s and then every 10 s. playTiltSound cancels the repeat
		// after its fifth play, so the clip plays at 3, 13, 23, 33 and 43 s.
		InvokeRepeating("playTiltSound",3f,10f);
		Invoke("playKeepOnTapingSound",10f);
	}

	private void playTiltSound(){
		TiltSound.Play();
		countTiltPlay++;
		print (countTiltPlay);
		if (countTiltPlay == 5) {
			CancelInvoke ("playTiltSound");
		}
	}

	private void playKeepOnTapingSound(){
		KeepOnTapingSound.Play ();
		print ("Taping Sound");
	}
}
