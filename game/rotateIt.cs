using UnityEngine;

public class rotateIt : MonoBehaviour {
	public float speed;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Rotation is per frame and not scaled by time, so speed 1 turns 45° each frame and the
		// spin rate follows the frame rate.
		transform.Rotate (0, 45*speed , 0);
	}
}
