/*
 * Glides the main camera toward one of several placed target objects, matching the target's
 * position and rotation a little more each frame. The public methods choose a target by setting i
 * (training, home, stable) or j (stable through fiveStable) and zeroing the other, so only one
 * switch in Update moves the camera. The choice stays in force every frame until another method is
 * called. A j move also copies currentSpeed into moveSpeed, which then carries over into later i
 * moves.
 */
using UnityEngine;

public class MoveTowardsHome : MonoBehaviour {

	public GameObject training;
	public GameObject home;
	public GameObject stable;
	public GameObject secondStable;
	public GameObject thirdStable;
	public GameObject fourthStable;
	public GameObject fiveStable;
	/// <summary>
	/// Degrees per second for RotateTowards, which turns by at most speed * deltaTime per frame and
	/// stops exactly on the target rotation.
	/// </summary>
	public float speed;
	/// <summary>
	/// Per-second blend factor for position: at 60 fps a moveSpeed of 3 gives t = 0.05, so each
	/// frame closes 5% of the remaining gap and the camera slows as it nears the target.
	/// </summary>
	public float moveSpeed;
	public float currentSpeed;
	public bool trainingClicked;
	public bool homeClicked;
	/// <summary>
	/// Any i outside 1 to 3 leaves the first switch idle; likewise any j outside 1 to 5 for the
	/// second.
	/// </summary>
	public int i = 0;
	public int j = 0;
	
	void Start () {
		
	}
	
	void Update () {
		switch(i)
		{
			case 1:
				Camera.main.transform.rotation = Quaternion.RotateTowards(Camera.main.transform.rotation, training.transform.rotation , speed * Time.deltaTime);
				// Vector3.Slerp treats both positions as vectors from the world origin, so the
				// camera sweeps along an arc about the origin rather than a straight line.
				Camera.main.transform.position = Vector3.Slerp(Camera.main.transform.position,training.transform.position, moveSpeed * Time.deltaTime);
			break;
				
			case 2:
				Camera.main.transform.rotation = Quaternion.RotateTowards(Camera.main.transform.rotation, home.transform.rotation , speed * Time.deltaTime);
				Camera.main.transform.position = Vector3.Slerp(Camera.main.transform.position,home.transform.position, moveSpeed * Time.deltaTime);
			break;
				
			case 3:
				Camera.main.transform.rotation = Quaternion.RotateTowards(Camera.main.transform.rotation, stable.transform.rotation , speed * Time.deltaTime);
				Camera.main.transform.position = Vector3.Slerp(Camera.main.transform.position, stable.transform.position, moveSpeed * Time.deltaTime);
			break;
				
			default:
			break;
		}
		
		
		
		switch(j)
		{	
			case 1:
				moveSpeed = currentSpeed;
				// Unlike the other stable cases, this one turns at a fixed 5 degrees per second
				// and ignores speed.
				Camera.main.transform.rotation = Quaternion.RotateTowards(Camera.main.transform.rotation, stable.transform.rotation , 5 * Time.deltaTime);
				// Lerp moves in a straight line, and clamps t to 1 if moveSpeed * deltaTime
				// exceeds it.
				Camera.main.transform.position = Vector3.Lerp(Camera.main.transform.position, stable.transform.position, moveSpeed * Time.deltaTime);
			break;
				
			case 2:
				moveSpeed = currentSpeed;
				Camera.main.transform.rotation = Quaternion.RotateTowards(Camera.main.transform.rotation, secondStable.transform.rotation , speed * Time.deltaTime);
				Camera.main.transform.position = Vector3.Lerp(Camera.main.transform.position, secondStable.transform.position, moveSpeed * Time.deltaTime);
			break;
				
			case 3:
				moveSpeed = currentSpeed;
				Camera.main.transform.rotation = Quaternion.RotateTowards(Camera.main.transform.rotation, thirdStable.transform.rotation , speed * Time.deltaTime);
				Camera.main.transform.position = Vector3.Lerp(Camera.main.transform.position, thirdStable.transform.position, moveSpeed * Time.deltaTime);
			break;
				
			case 4:
				moveSpeed = currentSpeed;
				Camera.main.transform.rotation = Quaternion.RotateTowards(Camera.main.transform.rotation, fourthStable.transform.rotation , speed * Time.deltaTime);
				Camera.main.transform.position = Vector3.Lerp(Camera.main.transform.position, fourthStable.transform.position, moveSpeed * Time.deltaTime);
			break;
				
			case 5:
				moveSpeed = currentSpeed;
				Camera.main.transform.rotation = Quaternion.RotateTowards(Camera.main.transform.rotation, fiveStable.transform.rotation , speed * Time.deltaTime);
				Camera.main.transform.position = Vector3.Lerp(Camera.main.transform.position, fiveStable.transform.position, moveSpeed * Time.deltaTime);
			break;
				
			default:
			break;
		}
	}
	
	public void trainingMovement()
	{
		j = 0;
		i = 1;
	}
	
	public void homeMovement()
	{
		j = 0;
		i = 2;
	}
	
	public void stableMovement()
	{
		j = 0;
		i = 3;
	}
	
	/// <summary>
	/// A val of 0 maps to stable and 4 to fiveStable. A val of 5 or more, or below 0, hits the
	/// default and leaves the camera still. i is cleared, so no i-case pulls against the stable.
	/// </summary>
	public void nextMovement(int val)
	{
		i = 0;
		j = val + 1;
	}
	
	/// <summary>
	/// Sets j exactly as nextMovement does, so stepping back means passing the lower index.
	/// </summary>
	public void backMovement(int val)
	{
		i = 0;
		j = val + 1;
	}
}
