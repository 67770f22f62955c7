using UnityEngine;

public class HudRotateCoin : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Spins the coin about the vertical axis at 300 degrees per second, scaled by frame time
		// so speed stays steady at any frame rate.
		transform.Rotate( new Vector3(0,-300,0)*Time.deltaTime); 	
	
	}
}
