/*
 * Speeds four opponent horses up toward their caps while a race runs, then slows them toward low
 * floors once told to stop, reading both states from PlayerPrefs flags every frame. The array
 * needs at least four entries: speed1 caps index 0, speed2 index 1, speed3 index 3 and speed4
 * index 2. The run animation's playback speed follows horse 1, bounded by a limit that ramps over
 * time.
 */
using UnityEngine;

[AddComponentMenu("CharacterController")]

public class OpponentSpeedHAndler : MonoBehaviour {

	public GameObject player;
	public AnimationClip runAnim;
	public GameObject[] opponentHourses;
	public float speed1,speed2,speed3,speed4;
	/// <summary>
	/// Rises from 0.6 by 0.3 per second and passes 1.4 after about (1.4 - 0.6) / 0.3 ≈ 2.7 seconds;
	/// after that the animation speed stops updating.
	/// </summary>
	private float currentRunningSpeed=0.6f;
	private float runMaxAnimationSpeed=1.4f;
	
	// Use this for initialization
	void Start () {
		// PlayerPrefs persists between races, so the flags this reads are cleared as the race
		// starts; otherwise the opponents would run before the gun, or stand, as after an earlier race.
		PlayerPrefs.SetInt("gamestarted",0);
		PlayerPrefs.SetInt("stopOpponents",0);
	
	}
	
	void Awake() {
	}
	
	// Update is called once per frame
	void  Update () {
	if(PlayerPrefs.GetInt("gamestarted")==1 && PlayerPrefs.GetInt("stopOpponents")==0){
	
	if(opponentHourses[0].GetComponent<hoMove>().speed<=speed1)
	
	{
		// The check comes before the add, so a speed just under its cap can overshoot it by one
		// frame's step.
		opponentHourses[0].GetComponent<hoMove>().speed+=Time.deltaTime*0.9f;
	}
	
	if(opponentHourses[1].GetComponent<hoMove>().speed<=speed2)
	{
		opponentHourses[1].GetComponent<hoMove>().speed+=Time.deltaTime*0.8f;
	}
	
	if(opponentHourses[3].GetComponent<hoMove>().speed<=speed3)
	{
		opponentHourses[3].GetComponent<hoMove>().speed+=Time.deltaTime*0.7f;
	}
	if(opponentHourses[2].GetComponent<hoMove>().speed<=speed4)
	{
		opponentHourses[2].GetComponent<hoMove>().speed+=Time.deltaTime*0.5f;
	}
	if(currentRunningSpeed<=runMaxAnimationSpeed){
		currentRunningSpeed=currentRunningSpeed+Time.deltaTime*.3f;
		animation[runAnim.name].speed = Mathf.Clamp(opponentHourses[1].GetComponent<hoMove>().speed, 0, currentRunningSpeed);
				}
			}
			else if(PlayerPrefs.GetInt("stopOpponents")==1){
			if(opponentHourses[0].GetComponent<hoMove>().speed>1)
			{
				// Horse 0 brakes at 5 per second down to about 1; the other horses stop near 2,
				// each at its own rate.
				opponentHourses[0].GetComponent<hoMove>().speed-=Time.deltaTime*5f;
			}
			
			if(opponentHourses[1].GetComponent<hoMove>().speed>2)
			{
				opponentHourses[1].GetComponent<hoMove>().speed-=Time.deltaTime*4f;
			}
			
			if(opponentHourses[3].GetComponent<hoMove>().speed>2)
			{
				opponentHourses[3].GetComponent<hoMove>().speed-=Time.deltaTime*2;
			}
			if(opponentHourses[2].GetComponent<hoMove>().speed>2)
			{
				opponentHourses[2].GetComponent<hoMove>().speed-=Time.deltaTime*3;
			}
			if(currentRunningSpeed <= runMaxAnimationSpeed)
				{
				// Skipped once the ramp-up has carried currentRunningSpeed past 1.4.
				currentRunningSpeed=Mathf.Max(0,currentRunningSpeed-Time.deltaTime*.3f);
				animation[runAnim.name].speed = Mathf.Clamp(opponentHourses[1].GetComponent<hoMove>().speed, 0, currentRunningSpeed);
				}
			}
			
		}
}
