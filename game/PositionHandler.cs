using UnityEngine;

public class PositionHandler : MonoBehaviour {
	private bool allowRotate;
	// Use this for initialization
	void Start () {
	
	}
	public void setRotate()
	{
		allowRotate = true;
	}
	// Update is called once per frame
	void Update () {
	// Holds local rotation at (0, 270, 0) every frame until setRotate is called. Nothing shown
	// re-enables the lock.
	if(allowRotate == false)
	{
		gameObject.transform.localEulerAngles = new Vector3(0,270,0);
	}
	}
}
