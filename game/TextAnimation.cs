/*
 * Types a string into a UI text one character every 0.05 seconds, playing this object's audio per
 * character. Callers set arr, then call typeText through the static instance that Awake assigns.
 */
using UnityEngine;
using System.Collections;

public class TextAnimation : MonoBehaviour
{
	public static TextAnimation instance;
	public string arr;
	public UnityEngine.UI.Text MyText;
	
	void Awake()
	{
		instance = this;
	}

	void Start ()
	{
	
	}
	
	public void typeText()
	{
		MyText.text = null;
		StartCoroutine (StartTextAnimation());
	}

	IEnumerator StartTextAnimation()
	{
		int i = 0;
		while (i < arr.Length)
		{
			MyText.text += arr[i];
			audio.Play();
			yield return new WaitForSeconds(.05f);
			i++;
		}
	}
		
	void Update ()
	{		
	}
}
