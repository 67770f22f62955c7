/*
 * Spins a coin and, the first time an object tagged "Player" enters its trigger, spawns a particle
 * effect under "ParticlePivot", increments the saved coin count, stores five times that count as
 * "TotalCalculation", updates the coin text and plays a sound. The coin then plays its animation
 * and is destroyed once the clip ends. Scene objects are found by name in Start, so they must
 * exist by then.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
public class rotateCoin : MonoBehaviour
{

	private GameObject pivot;
    private bool lerping;
	private bool onetime;
	private GameObject particle;
	private GameObject targetCoinPosition;
	private GameObject coinSound;
	private GameObject coinsCount;
	private int counter;
	private int calculation;

	void Start ()
	
	{
		lerping = false;
		onetime = false;
		targetCoinPosition = GameObject.Find ("coinTarget");
		pivot = GameObject.Find("ParticlePivot");
		coinSound = GameObject.Find ("CoinSelect");
		coinsCount = GameObject.Find ("CoinsCount");
		counter = PlayerPrefs.GetInt("CoinsCount",0);
		}

	IEnumerator destroyCoin (){

		// Waits the full "CoinAnimation" clip length so the coin is not removed mid-animation.
		yield return new WaitForSeconds(animation["CoinAnimation"].length);
		Destroy(gameObject);
		lerping = false;
		print ("onetime");
	}

		void OnTriggerEnter (Collider other){

			if(other.collider.tag.Equals("Player"))
			{
			 	 
			// Guards against counting this coin twice if another trigger event arrives before the
			// collider is gone.
			if(onetime==false)
			{
				particle = (GameObject)Instantiate(Resources.Load("ComboRipEffect"),new Vector3(pivot.transform.position.x,pivot.transform.position.y-2,
				pivot.transform.position.z),pivot.transform.rotation);
				particle.transform.parent = pivot.transform;
				onetime=true;
				// Re-read rather than using the Start value, so coins collected by other coin
				// instances since then are included.
				counter = PlayerPrefs.GetInt("CoinsCount",0);
				counter++;
				PlayerPrefs.SetInt("CoinsCount",counter);				
				string scene = PlayerPrefs.GetString("Scene");
				switch(scene)
				{
				case "scene1":
					// Every branch, default included, stores counter times 5; a saved count of 7
					// becomes 8 and is stored as 40.
					calculation = counter *5;
					PlayerPrefs.SetInt("TotalCalculation",calculation);
					break;
				case "scene2":
					calculation = counter *5;
					PlayerPrefs.SetInt("TotalCalculation",calculation);
					break;
				case "scene3":
					calculation = counter *5;
					PlayerPrefs.SetInt("TotalCalculation",calculation);
					break;
				case "scene4":
					calculation = counter *5;
					PlayerPrefs.SetInt("TotalCalculation",calculation);
					break;
				case "scene5":
					calculation = counter *5;
					PlayerPrefs.SetInt("TotalCalculation",calculation);
					break;
				case "scene6":
					calculation = counter *5;
					PlayerPrefs.SetInt("TotalCalculation",calculation);
					break;
				case "scene7":
					calculation = counter *5;
					PlayerPrefs.SetInt("TotalCalculation",calculation);
					break;
				case "scene8":
					calculation = counter *5;
					PlayerPrefs.SetInt("TotalCalculation",calculation);
					break;
				case "scene9":
					calculation = counter *5;
					PlayerPrefs.SetInt("TotalCalculation",calculation);
					break;
				case "scene10":
					calculation = counter *5;
					PlayerPrefs.SetInt("TotalCalculation",calculation);
					break;
				default:
					calculation = counter *5;
					PlayerPrefs.SetInt("TotalCalculation",calculation);
					break;
				}

				coinsCount.GetComponent<Text>().text = counter.ToString();
				Music.playSound(coinSound);
						// Removing the collider stops further trigger callbacks while the
						// animation plays.
						Destroy (gameObject.collider);
						gameObject.animation.Play();
						StartCoroutine(destroyCoin());
					}
				}
		}	

	void Update ()
	{
		
		// Turns 200 degrees per second around the y axis, independent of frame rate through
		// deltaTime.
		gameObject.transform.Rotate(new Vector3(0,200,0) * Time.deltaTime);

		if(particle!=null)
		{
		}
	}
	
}
