/*
 * Runs a finish-line sequence, timed by Invoke calls, once the player touches this trigger. It
 * switches on a second camera, lowers the audio, sets a PlayerPrefs flag for the opponents and
 * slows time. It then hides the game UI, hands the player to the hoMove path mover and restores
 * time. Later it stops the smoke and sets a flag that Update uses to silence the trot sound.
 */
using UnityEngine;


public class CameraAnimationAtFinishPoint : MonoBehaviour {

	public GameObject camera1;
	public GameObject mainUI;
	public GameObject newCanvas;
	public GameObject runningAudio;

	public GameObject player;
	public GameObject gameUI;

	public GameObject trootSound;
	public GameObject smokeOfPlayer;
	public GameObject GPSound;
	public GameObject whipSound;
	private bool reduceSpeed=true;
	private bool smoke=true;
	void Awake()
	{

	}

	void Start(){

		// PlayerPrefs persists between races, so the finish flags are cleared here; otherwise the
		// opponents would stop and the trot sound go quiet as after an earlier finish.
		PlayerPrefs.SetInt("stopOpponents",0);
		PlayerPrefs.SetInt("disableThirdPersonController",0);

	}
	
	// Update is called once per frame
	void Update () {
		if(reduceSpeed==false)
		{
			// Once followPath clears reduceSpeed, speed drops by 0.5 per scaled second, so a speed
			// of 5 reaches zero after about 10 seconds.
			if(player.GetComponent<hoMove>().speed>0)
			{
				player.GetComponent<hoMove>().speed-=Time.deltaTime*0.5f;
			}
		}
		if(smoke==false)
		{
			smokeOfPlayer.SetActive(false);
		}
		if(PlayerPrefs.GetInt("disableThirdPersonController",0)==1)
		{
			trootSound.SetActive(false);
		}

	}
	void OnTriggerEnter(Collider other) 
		{ 
			if (other.tag.Equals("Player"))
			{
			print("name does matters ");
				camera1.SetActive(true);
				mainUI.SetActive(false);
				runningAudio.audio.volume=0.1f;
				whipSound.audio.volume=0;
				PlayerPrefs.SetInt("stopOpponents",1);
				GPSound.audio.volume=0.1f;
				newCanvas.SetActive(false);
				// Invoke delays count scaled time, so at timeScale 0.3 hideCamera fires after
				// about 10 real seconds, after hidUI and then followPath.
				Invoke("hideCamera",3);
				Invoke("followPath",2.5f);
				Invoke("hidUI",2f);
				Time.timeScale=.3f;
			}
		 }

	void followPath(){
		PlayerPrefs.SetInt("currentPoint",1);
		player.GetComponent<CharacterController>().enabled=false;
		player.GetComponent<PositionHandler>().enabled=false;
		player.GetComponent<hoMove>().enabled=true;
		PlayerPrefs.SetInt("angles",1);
		reduceSpeed=false;
	}

	void stopHorse(){
		smokeOfPlayer.SetActive(false);
		print("horse stopped ");
		Invoke("disableHorse",2.9f);
		smoke=false;

	}
	void disableHorse()
	{
		
		PlayerPrefs.SetInt("disableThirdPersonController",1);
	}
	void hidUI()
	{
		gameUI.SetActive(false);
	}
	public void hideCamera(){
		Time.timeScale=1;
		camera1.SetActive(false);
		Invoke("stopHorse",12);
	}
	         
}
