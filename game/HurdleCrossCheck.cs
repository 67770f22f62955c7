/*
 * Counts Player entries into this trigger and shows the total in hurdlesCrossed; the static
 * counter is shared by every instance.
 */
using UnityEngine;
using UnityEngine.UI;


public class HurdleCrossCheck : MonoBehaviour {

	public static int counter = 0;
	public Text hurdlesCrossed;

	void Start () {
		counter = 0;
		
	}
	
	private void OnTriggerEnter(Collider other)
	{
		if(other.transform.tag.Equals("Player"))
		{
			counter++;
			hurdlesCrossed.text = counter.ToString();
			
		}
	}
}
