// Stand-in for the waypoint mover that the race's opponents run on: a path of waypoints, and a
// mover that runs its object along them at its speed and starts over at the end.
using UnityEngine;

public class PathManager : MonoBehaviour
{
	public Transform[] waypoints;
}

public class hoMove : MonoBehaviour
{
	public PathManager pathContainer;
	public float speed;
	int next;

	void Update()
	{
		Transform[] waypoints = pathContainer.waypoints;
		float step = speed * Time.deltaTime;
		for (int i = 0; i < waypoints.Length && step > 0; i++)
		{
			Vector3 gap = waypoints[next].position - transform.position;
			if (gap.magnitude > step)
			{
				transform.rotation = Quaternion.LookRotation(gap);
				transform.position = transform.position + gap.normalized * step;
				return;
			}
			transform.position = waypoints[next].position;
			step -= gap.magnitude;
			next = (next + 1) % waypoints.Length;
		}
	}
}
