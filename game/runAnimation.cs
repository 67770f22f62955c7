/*
 * Shows a loading bar and loads the scene named by the PlayerPrefs key "Scene" in the background.
 * Activation is held back until a fixed wait ends: 5 seconds from LevelSelection, 2.5 seconds from
 * other scenes.
 */
using UnityEngine;
using System.Collections;

public class runAnimation : MonoBehaviour {
	public UnityEngine.UI.Image fillImage;
	
	private float speed = 5f;
	private bool canSwitch = true;
	private AsyncOperation async;
	// Use this for initialization
	void Start () {
		InvokeRepeating ("fillIt", 1f, 1f);
		if (!Application.loadedLevelName.Equals ("LevelSelection")) {
			speed = 15;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void fillIt()
	{
		// Runs once a second and adds the last frame's time times speed. At 1/60 s per frame and
		// speed 5, each call adds about 0.083, so the bar passes 0.38 on the fifth call. canSwitch
		// then stops the load from starting again.
		fillImage.fillAmount = fillImage.fillAmount + (Time.deltaTime * speed);
		if (fillImage.fillAmount > .38f && canSwitch)
		{
			canSwitch = false;
			switchLevel ();
		}
	}

	void switchLevel()
	{
		print ("switchLevel");
		StartCoroutine (loadScene ());
	}

	IEnumerator loadScene ()
	{
		async = Application.LoadLevelAsync (PlayerPrefs.GetString ("Scene"));
		async.allowSceneActivation = false;

		if (!Application.loadedLevelName.Equals ("LevelSelection")) {
			yield	return new WaitForSeconds (2.5f);
			fillImage.fillAmount = 1;
			async.allowSceneActivation = true;
		} else {
		
			yield return new WaitForSeconds (5f);
			fillImage.fillAmount = 1;
			async.allowSceneActivation = true;
		}

	}
}
