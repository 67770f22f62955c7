/*
 * Handles the player running into a hurdle. It raises a static miss count shared by all hurdles,
 * shows it in hurdlesMissed, plays the collide and snorting sounds, and asks the player object to
 * slow down. Puddle-tagged hurdles also show a short splash, and Rock-tagged ones tip the wall
 * over for five seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class HurldeCollision : MonoBehaviour {

	public static int counter = 0;
	private GameObject hurdleSound;
	private GameObject snortingSound;
	public Text hurdlesMissed;
	public GameObject splashParticle;
	public GameObject splashSound;
	public GameObject wall;


	void Awake()
	{
		counter = 0;
		hurdleSound = GameObject.Find ("HurdleCollide");
		snortingSound = GameObject.Find ("Snorting");

	}

	private void enableBoxCollider()
	{
		gameObject.GetComponent<BoxCollider> ().enabled = true;
	}

	private void hidePartcle()
	{
		splashParticle.SetActive (false);
	}

	private void resetRock()
	{
		wall.transform.localEulerAngles = new Vector3 (0, 0, 0);
	}

	private void OnTriggerEnter(Collider other)
	{
		if(other.transform.tag.Equals("Player"))
		{
			counter++;
			hurdlesMissed.text = counter.ToString();
			// Turned back on by enableBoxCollider one second later, so a single pass is counted
			// only once.
			gameObject.GetComponent<BoxCollider>().enabled = false;
			Music.playSound (hurdleSound);
			Music.playSound (snortingSound);
			if(gameObject.tag.Equals("Puddle"))
			{
				splashSound.audio.Play();
				splashParticle.SetActive (true);
				print ("working");
				// Invoke looks methods up by their name strings, so renaming hidePartcle,
				// resetRock or enableBoxCollider breaks these delayed calls.
				Invoke("hidePartcle", 0.2f);
                
			}
			else if(gameObject.tag.Equals("Rock"))
			{
				wall.transform.localEulerAngles = new Vector3 (0, 0, 270);
				Invoke ("resetRock", 5f);
			}

			print ("player colliding");
			Invoke ("enableBoxCollider", 1f);
			other.SendMessage ("reduceHorseSpeedOnHurldeCollision");

		}
	}
	
}
