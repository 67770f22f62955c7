/*
 * When saved int "t" is 1 at start, or when tMethod is called, two independent coroutines run on
 * startPosition: after 15 seconds its Animator bool "DoorOpen" is set, and after 35 seconds the
 * object is deactivated, 20 seconds after the doors start opening.
 */
using UnityEngine;
using System.Collections;

public class StartAnim : MonoBehaviour {

	public GameObject startPosition;
	void Start () {
		if (PlayerPrefs.GetInt ("t", 0) == 1)
		{
			
			StartCoroutine("hideStartAnim",35);
			StartCoroutine("changeAnim",15);
		}
   }
	//--------------------------doors opening tutorial----------------
	public void tMethod()
	{
		StartCoroutine("hideStartAnim",35);
		StartCoroutine("changeAnim",15);
	}

	void Update () {
	
	}
	//------hide the start animation----------
	IEnumerator hideStartAnim(float t)
	{
		yield return new WaitForSeconds(t);
		startPosition.SetActive(false);
	}

	IEnumerator changeAnim(float t)
	{
		yield return new WaitForSeconds(t);
		startPosition.GetComponent<Animator>().SetBool("DoorOpen",true);
	}
}
