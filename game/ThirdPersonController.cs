/*
 * Drives the player's horse in a race: each frame Update turns tap-driven speed and stamina values
 * into a forward move of the CharacterController, steered sideways by device tilt, then applies
 * gravity, jumping, animation, sounds and the race clock. UI handlers only set flags (run tap,
 * slow, jump) that Update consumes in a fixed order: UpdateSmoothedMovementDirection raises
 * mySpeed, slowHorseSpeed lowers it, moveController eases moveSpeed toward runSpeed, and
 * ApplyGravity and ApplyJumping set verticalSpeed before the combined move. mySpeed, runSpeed, the
 * speed and stamina bar scales and currentRunningSpeed are shared state that several methods
 * change and keep in step. startGame releases the opponents and starts the clock; at the finish
 * setFinalPosition, setFinalCoins and setFinalObstacles fill the result screen and store progress,
 * coins and stars in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// This guarantees the CharacterController that the GetComponent calls in Update and moveController
/// rely on.
/// </summary>
[RequireComponent(typeof(CharacterController))]


public class ThirdPersonController : MonoBehaviour
{
	
	// The speed when walking
	public float walkSpeed;
	/// <summary>
	/// The idle, walk, run, jump pose and tarsus clips are looked up by name in Update and the
	/// input handlers, so they must be assigned before the race runs.
	/// </summary>
	public AnimationClip idleAnimation;
    public AnimationClip walkAnimation;
	public AnimationClip runAnimation;
	public AnimationClip jumpPoseAnimation;
	public AnimationClip WhipAnimation;
	/// <summary>
	/// Start swaps the mainTexture of these materials, so every renderer sharing a material shows
	/// the chosen helmet, shirt or horse texture.
	/// </summary>
	public Material helmetMatrial;
	public Material shirtMatrial;
	public Material horseMaterial;
	/// <summary>
	/// Indexed by the stored stable choices: helmets and shirt take the stored index directly,
	/// horseTexures takes the 1-based "Horse" value minus one, so each array must cover the largest
	/// value that can be stored.
	/// </summary>
	public Texture[] helmets;
	public Texture[] horseTexures;
	
	public Texture[] shirt;
	public AnimationClip tarsusAnimation;
	public GameObject startvoiceOver;
	public GameObject gamePlayVO;
	public GameObject gameOversound;
	public GameObject whipSound;
	public GameObject coinSound;
	public GameObject comeOnFaster;
	public GameObject comeOnFasterText;
	public GameObject SpeedAlarm;

	public float walkMaxAnimationSpeed = 0.75f;
	public float trotMaxAnimationSpeed = 1.0f;
	public float runMaxAnimationSpeed = 1.35f;

	/// <summary>
	/// Upper limit for the run clip's playback speed; it climbs 0.6 per second while accelerating
	/// (only while at most runMaxAnimationSpeed) and falls on slowing, hurdle hits and the finish
	/// slowdown.
	/// </summary>
	public float currentRunningSpeed = 0.6f;
	public float jumpAnimationSpeed = 1.15f;
	public float landAnimationSpeed = 1.0f;
	public GameObject arabHourse;
    public GameObject hourse2;
	public GameObject finalHudUI;
	public GameObject finalUI;
	public GameObject dustParticle;
	public GameObject JockyAnim;
	public GameObject JockySimple;
	public GameObject startImage;

	/// <summary>
	/// Set by jumpButtonClickedDown and consumed by the next Update, which turns it into a timed
	/// press for ApplyJumping.
	/// </summary>
	public bool isJumped = false;
	/// <summary>
	/// Once set by reduceSpeedOnGameComplete, Update drains speed every frame while mySpeed stays
	/// positive.
	/// </summary>
	public bool reduceSpeed = false;
	public int soundCheck = 0;
	public int prev = 0;

	private Animation _animation;

	// The opponents that are released when the race starts
	public GameObject[] opponentsArray;
	
    public GameObject breathingSound;
    public GameObject runningSound;
    public GameObject trottingSound;
    public GameObject jumpSound;
    public GameObject music;

    /// <summary>
    /// The hoof, trot, run and jump sounds are only started while this is false.
    /// </summary>
    public bool musicEnabled;

	public bool gameStarted = false;
	/// <summary>
	/// Race length in seconds; currentTime counts up to it and stops there, and reaching it makes
	/// Update send showGameOver.
	/// </summary>
	public float timeOfGame = 0;
	public float currentTime = 0;
	public GameObject finalScreen;
	/// <summary>
	/// Last text shown on the running timer; showFinalScreen copies it into FinalTime.
	/// </summary>
	public string finalTimerStringValue;

	public Text Timer;
	public Text FinalTime;
	public Text FinalPosition;
	public Text FinalCoins;
	public Text FinalObstacles;

	/// <summary>
	/// Counts run taps; pointerDown uses it to pace the whip animation and the voice-overs.
	/// </summary>
	public int VOcount = 0;
	public GameObject finalTwoButtons;
	public GameObject finalThreeButtons;
	public GameObject tiltImage;

	/// <summary>
	/// Set to Jumping by DidJump and to Running by every grounded moveController call, so it stays
	/// Jumping for the whole time in the air; the animation block reads it.
	/// </summary>
	private CharacterState _characterState;

	public float trotSpeed = 4.0f;
	
	/// <summary>
	/// Target for moveSpeed in moveController; the speed methods overwrite it with mySpeed, so the
	/// inspector value only holds until the first acceleration or slow step.
	/// </summary>
	public float runSpeed = 6.0f;

	/// <summary>
	/// Added per second to inAirVelocity along the steering direction while airborne and moving.
	/// </summary>
	public float inAirControlAcceleration = 3.0f;

	// How high do we jump when pressing jump and letting go immediately


	public float jumpHeight = 0.5f;
	
	// The gravity for the character
	public float gravity = 20.0f;

	/// <summary>
	/// Fraction per second used to lerp moveSpeed toward its target; at 60 fps 10/60 closes about
	/// 0.17 of the remaining gap each frame. rotateSpeed is in degrees per second.
	/// </summary>
	public float speedSmoothing = 10.0f;
	public float rotateSpeed = 500.0f;
	public float trotAfterSeconds = 3.0f;
	
	public bool canJump = true;
	
	/// <summary>
	/// Minimum gap between jumps, how long a jump press stays valid (0.15 s), and how long
	/// IsGroundedWithTimeout keeps reporting ground after leaving it.
	/// </summary>
	private float jumpRepeatTime = 0.05f;
	private float jumpTimeout = 0.15f;
	private float groundedTimeout = 0.25f;
	
	/// <summary>
	/// Grows while grounded and is reset when the moving state flips or while jumping; exposed
	/// through GetLockCameraTimer.
	/// </summary>
	private float lockCameraTimer = 0.0f;

	// The current move direction in x-z
	private Vector3 moveDirection = Vector3.zero;
	// The current vertical speed
	private float verticalSpeed = 0.0f;
	// The current x-z move speed
	private float moveSpeed = 0.0f;
	
	// The last collision flags returned from controller.Move
	private CollisionFlags collisionFlags; 

	// Are we jumping? (Initiated with jump button and not grounded yet)
	private bool jumping = false;
	private bool jumpingReachedApex = false;
	
	// Are we moving backwards
	private bool movingBack = false;
	// Is the character moving?
	private bool isMoving = false;
	// When did the character start walking
	private float walkTimeStart = 0.0f;
	// Last time the jump button was clicked down
	private float lastJumpButtonTime = -10.0f;
	// Last time we performed a jump
	private float lastJumpTime = -1.0f;
	
	
	// the height we jumped from
	private float lastJumpStartHeight = 0.0f;
	
	
	/// <summary>
	/// Extra horizontal velocity gathered while airborne; Update clears it on every grounded frame.
	/// </summary>
	private Vector3 inAirVelocity = Vector3.zero;
	
	private float lastGroundedTime = 0.0f;
	public string sceneName;

	private bool isControllable = true;

    /// <summary>
    /// One-frame flag: UpdateSmoothedMovementDirection clears it at the end of every call, so each
    /// pointerDown gives one frame of acceleration and speed only builds through repeated taps.
    /// </summary>
    public bool isrunButtonClicked = false;
    /// <summary>
    /// Consumed and cleared by slowHorseSpeed each frame; a run tap in the same frame clears it
    /// first.
    /// </summary>
    public bool isSlowButtonClicked;

	/// <summary>
	/// Divisor for the speed bar (mySpeedBarScale = mySpeed / maxSpeed); acceleration stops once
	/// mySpeed reaches it.
	/// </summary>
	public float maxSpeed;
	public int counterAnim = 0;
	public float mySpeed;
	public float mySpeedBarScale;
	/// <summary>
	/// Stamina bar width, starting full at 1; acceleration needs at least 0.5.
	/// </summary>
	public float myStaminaBarScale = 1;

	public GameObject speedBar;
	public GameObject TlitVO;
	public GameObject staminaBar;

	/// <summary>
	/// Target and currently shown value of the coin count-up on the result screen.
	/// </summary>
	int countOfCoins;
	int currentOfCoins;

	/// <summary>
	/// Dresses the jockey and the horse as chosen in the stable ("Helmet", "Cloth" and the 1-based
	/// "Horse") and takes the horse's animations.
	/// </summary>
	public virtual void Start()
	{
		// Cached legacy Animation component; the animation block in Update is skipped when it is
		// missing.
		_animation = animation;
		// Defaults are index 0 for helmet and cloth and 1 for the horse, so an empty save picks
		// the first texture of each array.
		helmetMatrial.mainTexture = helmets[PlayerPrefs.GetInt("Helmet", 0)];
		shirtMatrial.mainTexture = shirt[PlayerPrefs.GetInt("Cloth", 0)];
		horseMaterial.mainTexture = horseTexures[PlayerPrefs.GetInt("Horse", 1) - 1];
	}

	/// <summary>
	/// Disables this controller; in scene1 it also hides the tilt hint and restores the music
	/// volume that startGame lowers to 0.1 for the hint.
	/// </summary>
	public virtual void SetClassEnable()
	{
		sceneName = PlayerPrefs.GetString("Scene");
		if (sceneName == "scene1")
		{
			tiltImage.SetActive(false);
			music.audio.volume = 0.7f;
		}
		gameObject.GetComponent<ThirdPersonController>().enabled = false;
	}

	/// <summary>
	/// Enables this controller and the ThirdPersonCamera on the same object, so both components
	/// must be present.
	/// </summary>
	public virtual void SetClassDisable()
	{
		gameObject.GetComponent<ThirdPersonController>().enabled = true;
		gameObject.GetComponent<ThirdPersonCamera>().enabled = true;
	}

    /// <summary>
    /// Clearing here matters little, because the run flag is cleared every frame anyway; holding
    /// the button does not keep accelerating.
    /// </summary>
    public virtual void pointerUp()
    {
        isrunButtonClicked = false;
    }

	/// <summary>
	/// Re-arms the "come on faster" cue that Update plays when speed drops under 3; Update
	/// schedules this 10 s after each play, so the cue sounds at most once per 10 s.
	/// </summary>
	public virtual void comeOnFasterVO()
	{
		PlayerPrefs.SetInt("comeonfaster", 1);
	}

    public virtual void pointerDown()
    {
		VOcount++;
        isrunButtonClicked = true;
		// Every 20th tap (20, 40, 60...), unless the jump pose is playing, swaps in the whipping
		// jockey and plays the whip sound; whipJockey swaps back 1.05 s later.
		if (VOcount % 20 == 0 && !animation.IsPlaying(jumpPoseAnimation.name))
		{
			JockySimple.SetActive(false);
			JockyAnim.SetActive(true);
			Invoke("whipJockey", 1.05f);
			whipSound.audio.Play();
		}
		// Every 25th tap plays one of two voice-overs; integer Random.Range excludes its upper
		// bound, so the argument is 0 or 1. At tap 100 both this and the whip fire.
		if (VOcount % 25 == 0)
		{
			playVO(Random.Range(0, 2));
		}
    }

	public virtual void whipJockey()
	{
		whipSound.audio.Stop();
		JockyAnim.SetActive(false);
		JockySimple.SetActive(true);
	}
	
	public virtual void slowSpeedUp()
	{
        isSlowButtonClicked = false;
	}

    public virtual void slowSpeedDown()
    {
        isSlowButtonClicked = true;
      
    }

    public virtual void jumpButtonClickedUp() { }
   
    public virtual void jumpButtonClickedDown()
    {
		// A jump is only accepted when the jump pose is not already playing and mySpeed is above
		// 1.
		if (!gameObject.animation.IsPlaying(jumpPoseAnimation.name) && mySpeed > 1)
		{
			isJumped = true;
		}
       
    }

	public virtual void gameStartVoiceOver()
	{
		print("at the right time ");
		startvoiceOver.audio.Play();
	}

	public virtual bool isGameStarted()
	{
		return gameStarted;
	}

	/// <summary>
	/// Releases every opponent (physics made non-kinematic, animation started, its setClassEnable
	/// handler called through SendMessage) and starts the player.
	/// </summary>
	public virtual void startGame()
	{
		for (int i =0 ; i<opponentsArray.Length ; i++)
		{
			GameObject obj = opponentsArray[i];
			obj.rigidbody.isKinematic = false;
			obj.animation.Play();

			obj.SendMessage("setClassEnable");
		}
		startImage.SetActive(false);
		gameStarted = true;
		// Starting speed is half of maxSpeed minus 0.5, e.g. maxSpeed 10 gives 4.5; the speed bar
		// catches up on the first accelerating frame.
		mySpeed = (maxSpeed / 2)  - 0.5f;
		// Grants one accelerating frame at the start; setBool clears the flag again after 0.1 s.
		isrunButtonClicked = true;
		
		Invoke("setBool", 0.1f);

		string sceneName = PlayerPrefs.GetString("Scene");
		// The tilt hint appears only on the first scene1 start, since "TiltDone" persists; music
		// is lowered to 0.1 under it and the hint hides after 3 s.
		int count = PlayerPrefs.GetInt("TiltDone", 0);
		if (sceneName == "scene1" && count == 0)
		{
			music.audio.volume = 0.1f;
			tiltImage.SetActive(true);
			TlitVO.audio.Play();
			PlayerPrefs.SetInt("TiltDone", 1);
			Invoke("hideTilt", 3);
		}
	}

	public virtual void hideTilt()
	{
		tiltImage.SetActive(false);
	}

	public virtual void setBool()
	{
		isrunButtonClicked = false;
	}

	
	/// <summary>
	/// Stops acceleration, queues one slow step, hides both HUD objects and freezes the final time
	/// text.
	/// </summary>
	public virtual void showFinalScreen()
	{
		isrunButtonClicked = false;
		isSlowButtonClicked = true;
		finalUI.SetActive(false);
		finalHudUI.SetActive(false);
		FinalTime.text = finalTimerStringValue;
	}
	
	public virtual void setFinalPosition(int position)
	{
		finalScreen.SetActive(true);

		string sceneName = PlayerPrefs.GetString("Scene");
		print("Scene: " + sceneName);

		// Finishing sceneN raises "Levels Unlocked" to N+1 only when the stored value is lower, so
		// replaying an earlier scene never locks later ones; the GetInt defaults (1 or 2) only
		// matter when the key is missing. Some branches also set a per-scene unlock flag.
		if (sceneName == "scene1")
		{
			PlayerPrefs.SetInt("Scene2Unlocked", 1);
			if (PlayerPrefs.GetInt("Levels Unlocked", 1) < 2)
			PlayerPrefs.SetInt("Levels Unlocked", 2);
		}
		else if (sceneName == "scene2")
		{
			PlayerPrefs.SetInt("Scene3Unlocked", 1);
			if (PlayerPrefs.GetInt("Levels Unlocked", 2) < 3)
			PlayerPrefs.SetInt("Levels Unlocked", 3);
		}
		else if (sceneName == "scene3")
		{
			PlayerPrefs.SetInt("Scene4Unlocked", 1);
			if (PlayerPrefs.GetInt("Levels Unlocked", 2) < 4)
			PlayerPrefs.SetInt("Levels Unlocked", 4);
		}
		else if (sceneName == "scene4")
		{
			PlayerPrefs.SetInt("Scene5Unlocked", 1);
			if (PlayerPrefs.GetInt("Levels Unlocked", 2) < 5)
			PlayerPrefs.SetInt("Levels Unlocked", 5);
		}
		else if (sceneName == "scene5")
		{
			PlayerPrefs.SetInt("Scene6Unlocked", 1);
			if (PlayerPrefs.GetInt("Levels Unlocked", 2) < 6)
			PlayerPrefs.SetInt("Levels Unlocked", 6);
		}
		else if (sceneName == "scene6")
		{
			PlayerPrefs.SetInt("Scene7Unlocked", 1);
			if (PlayerPrefs.GetInt("Levels Unlocked", 2) < 7)
			PlayerPrefs.SetInt("Levels Unlocked", 7);
		}
		else if (sceneName == "scene7")
		{
			PlayerPrefs.SetInt("Scene8Unlocked", 1);
			if (PlayerPrefs.GetInt("Levels Unlocked", 2) < 8)
			PlayerPrefs.SetInt("Levels Unlocked", 8);
		}
		else if (sceneName == "scene8")
		{
			PlayerPrefs.SetInt("Scene9Unlocked", 1);
			if (PlayerPrefs.GetInt("Levels Unlocked", 2) < 9)
			PlayerPrefs.SetInt("Levels Unlocked", 9);
		}
		else if (sceneName == "scene9")
		{
			PlayerPrefs.SetInt("Scene9Unlocked", 1);
			if (PlayerPrefs.GetInt("Levels Unlocked", 2) < 10)
			PlayerPrefs.SetInt("Levels Unlocked", 10);
		}
		else if (sceneName == "scene10")
		{
			PlayerPrefs.SetInt("Scene9Unlocked", 1);
			if (PlayerPrefs.GetInt("Levels Unlocked", 2) < 11)
			PlayerPrefs.SetInt("Levels Unlocked", 11);
		}
		else if (sceneName == "scene11")
		{
			if (PlayerPrefs.GetInt("Levels Unlocked", 2) < 12)
			PlayerPrefs.SetInt("Levels Unlocked", 12);
		}
		else if (sceneName == "scene12")
		{
			if (PlayerPrefs.GetInt("Levels Unlocked", 2) < 13)
			PlayerPrefs.SetInt("Levels Unlocked", 13);
		}
		else if (sceneName == "scene13")
		{
			if (PlayerPrefs.GetInt("Levels Unlocked", 2) < 14)
			PlayerPrefs.SetInt("Levels Unlocked", 14);
		}
		else if (sceneName == "scene14")
		{
			if (PlayerPrefs.GetInt("Levels Unlocked", 2) < 15)
			PlayerPrefs.SetInt("Levels Unlocked", 15);
		}
		else if (sceneName == "scene15")
		{
			if (PlayerPrefs.GetInt("Levels Unlocked", 2) < 16)
			PlayerPrefs.SetInt("Levels Unlocked", 16);
		}
		else if (sceneName == "scene16")
		{
			if (PlayerPrefs.GetInt("Levels Unlocked", 2) < 17)
			PlayerPrefs.SetInt("Levels Unlocked", 17);
		}
		else if (sceneName == "scene17")
		{
			if (PlayerPrefs.GetInt("Levels Unlocked", 2) < 18)
			PlayerPrefs.SetInt("Levels Unlocked", 18);
		}
		else if (sceneName == "scene18")
		{
			if (PlayerPrefs.GetInt("Levels Unlocked", 2) < 19)
			PlayerPrefs.SetInt("Levels Unlocked", 19);
		}
		else if (sceneName == "scene19")
		{
			if (PlayerPrefs.GetInt("Levels Unlocked", 2) < 20)
			PlayerPrefs.SetInt("Levels Unlocked", 20);
		}
		else if (sceneName == "scene20")
		{
			PlayerPrefs.SetInt("Scene9Unlocked", 1);
			if (PlayerPrefs.GetInt("Levels Unlocked", 2) < 21)
			PlayerPrefs.SetInt("Levels Unlocked", 21);
		}
		else if (sceneName == "scene21")
		{
			if (PlayerPrefs.GetInt("Levels Unlocked", 2) < 22)
			PlayerPrefs.SetInt("Levels Unlocked", 22);
		}
		else if (sceneName == "scene22")
		{
			if (PlayerPrefs.GetInt("Levels Unlocked", 2) < 23)
			PlayerPrefs.SetInt("Levels Unlocked", 23);
		}
		else if (sceneName == "scene23")
		{
			if (PlayerPrefs.GetInt("Levels Unlocked", 2) < 24)
			PlayerPrefs.SetInt("Levels Unlocked", 24);
		}
		else if (sceneName == "scene24")
		{
			if (PlayerPrefs.GetInt("Levels Unlocked", 2) < 25)
			PlayerPrefs.SetInt("Levels Unlocked", 25);
		}
		else if (sceneName == "scene25")
		{
			if (PlayerPrefs.GetInt("Levels Unlocked", 2) < 26)
			PlayerPrefs.SetInt("Levels Unlocked", 26);
		}
		else if (sceneName == "scene26")
		{
			if (PlayerPrefs.GetInt("Levels Unlocked", 2) < 27)
			PlayerPrefs.SetInt("Levels Unlocked", 27);
		}
		else if (sceneName == "scene27")
		{
			if (PlayerPrefs.GetInt("Levels Unlocked", 2) < 28)
			PlayerPrefs.SetInt("Levels Unlocked", 28);
		}
		else if (sceneName == "scene28")
		{
			if (PlayerPrefs.GetInt("Levels Unlocked", 2) < 29)
			PlayerPrefs.SetInt("Levels Unlocked", 29);
		}
		else if (sceneName == "scene29")
		{
			if (PlayerPrefs.GetInt("Levels Unlocked", 2) < 30)
			PlayerPrefs.SetInt("Levels Unlocked", 30);
		}

		

		// The three-button panel is shown when the race ended before timeOfGame, the two-button
		// panel otherwise; for scene10, scene20 and scene30 both outcomes show the two-button
		// panel.
		if (sceneName == "scene1")
		{
			if (currentTime < timeOfGame)
				finalThreeButtons.SetActive(true);
			else 
				finalTwoButtons.SetActive(true);
		}
		else if (sceneName == "scene2")
		{
			if (currentTime < timeOfGame)
				finalThreeButtons.SetActive(true);
			else 
				finalTwoButtons.SetActive(true);
		}
		else if (sceneName == "scene3")
		{
			if (currentTime < timeOfGame)
				finalThreeButtons.SetActive(true);
			else 
				finalTwoButtons.SetActive(true);
		}
		else if (sceneName == "scene4")
		{
			if (currentTime < timeOfGame)
				finalThreeButtons.SetActive(true);
			else 
				finalTwoButtons.SetActive(true);
		}
		else if (sceneName == "scene5")
		{
			if (currentTime < timeOfGame)
				finalThreeButtons.SetActive(true);
			else 
				finalTwoButtons.SetActive(true);
		}
		else if (sceneName == "scene6")
		{
			if (currentTime < timeOfGame)
				finalThreeButtons.SetActive(true);
			else 
				finalTwoButtons.SetActive(true);
		}
		else if (sceneName == "scene7")
		{
			if (currentTime < timeOfGame)
				finalThreeButtons.SetActive(true);
			else 
				finalTwoButtons.SetActive(true);
		}
		else if (sceneName == "scene8")
		{
			if (currentTime < timeOfGame)
				finalThreeButtons.SetActive(true);
			else 
				finalTwoButtons.SetActive(true);
		}
		else if (sceneName == "scene9")
		{
			if (currentTime < timeOfGame)
				finalThreeButtons.SetActive(true);
			else 
				finalTwoButtons.SetActive(true);
		}
		else if (sceneName == "scene10")
		{
			if (currentTime < timeOfGame)
				finalTwoButtons.SetActive(true);
			else 
				finalTwoButtons.SetActive(true);
		}

		 else if (sceneName == "scene11")
		{
			if (currentTime < timeOfGame)
				finalThreeButtons.SetActive(true);
			else 
				finalTwoButtons.SetActive(true);
		}
		else if (sceneName == "scene12")
		{
			if (currentTime < timeOfGame)
				finalThreeButtons.SetActive(true);
			else 
				finalTwoButtons.SetActive(true);
		}
		else if (sceneName == "scene13")
		{
			if (currentTime < timeOfGame)
				finalThreeButtons.SetActive(true);
			else 
				finalTwoButtons.SetActive(true);
		}
		else if (sceneName == "scene14")
		{
			if (currentTime < timeOfGame)
				finalThreeButtons.SetActive(true);
			else 
				finalTwoButtons.SetActive(true);
		}
		else if (sceneName == "scene15")
		{
			if (currentTime < timeOfGame)
				finalThreeButtons.SetActive(true);
			else 
				finalTwoButtons.SetActive(true);
		}
		else if (sceneName == "scene16")
		{
			if (currentTime < timeOfGame)
				finalThreeButtons.SetActive(true);
			else 
				finalTwoButtons.SetActive(true);
		}
		else if (sceneName == "scene17")
		{
			if (currentTime < timeOfGame)
				finalThreeButtons.SetActive(true);
			else 
				finalTwoButtons.SetActive(true);
		}
		else if (sceneName == "scene18")
		{
			if (currentTime < timeOfGame)
				finalThreeButtons.SetActive(true);
			else 
				finalTwoButtons.SetActive(true);
		}
		else if (sceneName == "scene19")
		{
			if (currentTime < timeOfGame)
				finalThreeButtons.SetActive(true);
			else 
				finalTwoButtons.SetActive(true);
		}
		else if (sceneName == "scene20")
		{
			if (currentTime < timeOfGame)
				finalTwoButtons.SetActive(true);
			else 
				finalTwoButtons.SetActive(true);
		}
		else if (sceneName == "scene21")
		{
			if (currentTime < timeOfGame)
				finalThreeButtons.SetActive(true);
			else 
				finalTwoButtons.SetActive(true);
		}
		else if (sceneName == "scene22")
		{
			if (currentTime < timeOfGame)
				finalThreeButtons.SetActive(true);
			else 
				finalTwoButtons.SetActive(true);
		}
		else if (sceneName == "scene23")
		{
			if (currentTime < timeOfGame)
				finalThreeButtons.SetActive(true);
			else 
				finalTwoButtons.SetActive(true);
		}
		else if (sceneName == "scene24")
		{
			if (currentTime < timeOfGame)
				finalThreeButtons.SetActive(true);
			else 
				finalTwoButtons.SetActive(true);
		}
		else if (sceneName == "scene25")
		{
			if (currentTime < timeOfGame)
				finalThreeButtons.SetActive(true);
			else 
				finalTwoButtons.SetActive(true);
		}
		else if (sceneName == "scene26")
		{
			if (currentTime < timeOfGame)
				finalThreeButtons.SetActive(true);
			else 
				finalTwoButtons.SetActive(true);
		}
		else if (sceneName == "scene27")
		{
			if (currentTime < timeOfGame)
				finalThreeButtons.SetActive(true);
			else 
				finalTwoButtons.SetActive(true);
		}
		else if (sceneName == "scene28")
		{
			if (currentTime < timeOfGame)
				finalThreeButtons.SetActive(true);
			else 
				finalTwoButtons.SetActive(true);
		}
		else if (sceneName == "scene29")
		{
			if (currentTime < timeOfGame)
				finalThreeButtons.SetActive(true);
			else 
				finalTwoButtons.SetActive(true);
		}
		else if (sceneName == "scene30")
		{
			if (currentTime < timeOfGame)
				finalTwoButtons.SetActive(true);
			else 
				finalTwoButtons.SetActive(true);
		}
		
		// Ordinal suffix for places 1 to 5; any other position leaves the previous text, which
		// setFinalCoins then reads.
		if (position == 1)
			FinalPosition.text = position + "st";
		else if (position == 2)
			FinalPosition.text = position + "nd";
		else if (position == 3)
			FinalPosition.text = position + "rd";
		else if (position == 4 || position == 5)
			FinalPosition.text = position + "th";

	}
	
	/// <summary>
	/// Must run after setFinalPosition, because the reward is chosen from the position label's
	/// text.
	/// </summary>
	public virtual void setFinalCoins()
	{
		int previousCoinsValue = PlayerPrefs.GetInt("MyTotalCoins", 0);
		int coinsWon;
		// Reward is "TotalCalculation" plus a place bonus, and stars follow the place; e.g.
		// TotalCalculation 120 with "2nd" gives 520 coins and 2 stars, added to the stored
		// "MyTotalCoins".
		switch(FinalPosition.text)
		{
			case "1st":
				coinsWon = PlayerPrefs.GetInt("TotalCalculation") + 500;
				PlayerPrefs.SetInt("Stars", 3);
				break;
			
			case "2nd":
				coinsWon = PlayerPrefs.GetInt("TotalCalculation") + 400;
				PlayerPrefs.SetInt("Stars", 2);
				break;
			
			case "3rd":
				coinsWon = PlayerPrefs.GetInt("TotalCalculation") + 300;
				PlayerPrefs.SetInt("Stars", 1);
				break;
			
			default:
				coinsWon = PlayerPrefs.GetInt("TotalCalculation") + 250;
				PlayerPrefs.SetInt("Stars", 0);
				break;
		}
		int newCoins = previousCoinsValue + coinsWon;
		
		PlayerPrefs.SetInt("MyTotalCoins", newCoins);

		// Start the count-up from 0 toward the coins just won.
		countOfCoins = coinsWon;
		currentOfCoins = 0;
		coinAnimation();
	}

	public virtual void coinAnimation()
	{
		coinSound.audio.Play();
		// Calls setText repeatedly from 0.01 s until setText cancels itself.
		InvokeRepeating("setText", 0.01f, 0.0001f);
	}

	public virtual void setText()
	{
		// Adds 4 per call until the shown value reaches or passes the target, then cancels and
		// stops the coin sound; a target of 522 therefore ends showing 524.
		if (currentOfCoins < countOfCoins)
		{
			currentOfCoins += 4;
			FinalCoins.text = currentOfCoins.ToString();
		}
		else
		{
			CancelInvoke("setText");
			coinSound.audio.Stop();
		}
	}

	public virtual void setFinalObstacles(int obstacles)
	{
		// Concatenation with an empty string turns the count into label text.
		FinalObstacles.text = obstacles + "";
	}

    public virtual void setBoolean(bool musicPrefs)
    {
        musicEnabled = musicPrefs;
    }

	public virtual void ApplyJumping()
	{
		// Prevent jumping too fast after each other
		if (lastJumpTime + jumpRepeatTime > Time.time)
			return;

		// A press counts only if grounded, canJump is set and the press is under jumpTimeout old;
		// Update stamps the press time in the same frame, so a grounded press jumps at once, and a
		// press made in the air still jumps on a landing within 0.15 s.
		if (IsGrounded() && canJump) {
			if (Time.time < lastJumpButtonTime + jumpTimeout) {
				// Runs after ApplyGravity in Update, so this upward speed is not wiped by the
				// grounded reset to zero in the same frame.
				verticalSpeed = CalculateJumpVerticalSpeed (jumpHeight);
				SendMessage ("DidJump", SendMessageOptions.DontRequireReceiver);
			}
		}
	}
	
	public virtual void DidJump()
	{
		// jumping stays true until Update sees the controller grounded again and sends DidLand.
		jumping = true;
		jumpingReachedApex = false;
		lastJumpTime = Time.time;
		lastJumpStartHeight = transform.position.y;
		// Pushing the press time far into the past stops the same press from triggering another
		// jump.
		lastJumpButtonTime = -10;
		
		_characterState = CharacterState.Jumping;
	}
	
	public virtual void ApplyGravity()
	{
		if (isControllable)
		{
			// Apply gravity
			if (jumping && !jumpingReachedApex && verticalSpeed <= 0.0f)
			{
				jumpingReachedApex = true;
				SendMessage("DidJumpReachApex", SendMessageOptions.DontRequireReceiver);
			}



			// IsGrounded reflects the previous Move, so a grounded horse has its vertical speed
			// pinned to 0, otherwise it falls by gravity (20 per second) each second.
			if (IsGrounded ())
				verticalSpeed = 0.0f;
			else
				verticalSpeed -= gravity * Time.deltaTime;
		}
	}
	
	/// <summary>
	/// From v squared = 2gh: jumpHeight 0.5 and gravity 20 give sqrt(20), about 4.47 upward.
	/// </summary>
	public virtual float CalculateJumpVerticalSpeed(float targetJumpHeight)
	{
		// From the jump height and gravity we deduce the upwards speed
		// for the character to reach at the apex.
		return Mathf.Sqrt(2 * targetJumpHeight * gravity);
	}
	

	
	/// <summary>
	/// Formats as minutes:seconds, truncating fractions; e.g. 125.7 gives 2 minutes and 5.7
	/// seconds, shown as "02:05".
	/// </summary>
	public virtual string ToHoursMinutesSeconds(float seconds) {
		float Seconds = seconds % 60 ;
		int minutes = (int)(seconds / 60);
		return ToDualDigit(minutes) + ":" +  ToDualDigit((int)Seconds);

	}

	/// <summary>
	/// Pads 0 to 9 with a leading zero, e.g. 7 becomes "07".
	/// </summary>
	public virtual string ToDualDigit(int valueofString) {
		return valueofString >= 10 ? string.Empty + valueofString : "0" + valueofString;
	}

	public virtual void Update()
	{
		
		
		
		// Publishes the whole-number speed for other scripts each frame; the fraction is
		// truncated, so 4.9 is stored as 4.
		PlayerPrefs.SetInt("mySpeed", (int)mySpeed);

		if (mySpeed < 3)
		{
			// The cue needs the re-arm flag and "stopOpponents" equal to 0; its default here is 1,
			// so the cue stays off until that key is set to 0.
			if (PlayerPrefs.GetInt("comeonfaster", 0) == 1 && PlayerPrefs.GetInt("stopOpponents", 1) == 0)
			{
				comeOnFaster.audio.Play();
				PlayerPrefs.SetInt("comeonfaster", 0);
				if (!comeOnFasterText.activeInHierarchy && !SpeedAlarm.activeInHierarchy)
				{
					comeOnFasterText.SetActive(true);
					SpeedAlarm.SetActive(true);
				}
				Invoke("comeOnFasterVO", 10.0f);
				print("come on called ");
			}
		}
		else
		{
			comeOnFasterText.SetActive(false);
			SpeedAlarm.SetActive(false);
		}

		// Finish slowdown: mySpeed falls 0.6 per second and the run clip cap 0.3 per second while
		// at least 0.6; e.g. mySpeed 3 with maxSpeed 10 is 2.4 after one second, bar 0.24. A
		// non-positive ratio draws the bar at 0.
		if (reduceSpeed && mySpeed > 0)
		{
			if (currentRunningSpeed >= 0.6f)
				currentRunningSpeed -= (Time.deltaTime * 0.3f);
			mySpeed -= (Time.deltaTime * 0.6f);
			float scale = mySpeed / maxSpeed;
			if (scale > 0)
			{
				mySpeedBarScale = scale;
				Vector3 barScale = speedBar.transform.localScale;
				barScale.x = mySpeedBarScale;
				speedBar.transform.localScale = barScale;
			}
			else
			{
				Vector3 barScale = speedBar.transform.localScale;
				barScale.x = 0;
				speedBar.transform.localScale = barScale;
			}
		}

		counterAnim++;
			
			// Any jump pose replaces the whipping jockey with the plain one.
			if (animation.IsPlaying(jumpPoseAnimation.name))
			{
				JockyAnim.SetActive(false);
				JockySimple.SetActive(true);
			}



		if (gameStarted)
		{
			PlayerPrefs.SetInt("gamestarted", 1);
			// The clock stops at timeOfGame; from then on showGameOver is sent every frame while
			// gameStarted stays true.
			if (currentTime < timeOfGame)
				currentTime += Time.deltaTime;
			string myTimerValue = ToHoursMinutesSeconds(currentTime);
			Timer.text = myTimerValue;
			finalTimerStringValue = myTimerValue;

			if (currentTime >= timeOfGame)
				gameObject.SendMessage("showGameOver");
		}

		if (!isControllable)
			Input.ResetInputAxes();
		
		// Turns the button flag into a timed press: hoof loops stop, the jump sound starts if
		// idle, and lastJumpButtonTime is read by ApplyJumping below.
		if (isJumped)
		{
			trottingSound.audio.Stop();
			runningSound.audio.Stop();
			if (jumpSound.audio.isPlaying == false && !(musicEnabled))
                jumpSound.audio.Play();
			isJumped = false;
			lastJumpButtonTime = Time.time;
		}
		

		// Order matters: acceleration decides whether slowHorseSpeed runs, moveController turns
		// runSpeed into moveSpeed, and gravity must come before jumping so the jump speed survives
		// the grounded reset.
		UpdateSmoothedMovementDirection();
		slowHorseSpeed();
		
		moveController();
		
		// Apply gravity
		ApplyGravity();

		// Apply jumping logic
		ApplyJumping();
		
		// Stamina drains while the speed bar is at least half full; per second horses 7 to 10 lose
		// 0.001, horses 4 to 6 lose 0.005 and the rest 0.01. A default horse from 1.0 reaches 0.5
		// after 50 s, after which taps no longer accelerate.
		if (mySpeedBarScale >= 0.5f && myStaminaBarScale >= 0.2f)
        {
			int horse = PlayerPrefs.GetInt("Horse", 1);
			if (horse == 7 || horse == 8 || horse == 9 || horse == 10)
			{
				myStaminaBarScale -= (0.001f * Time.deltaTime);
				Vector3 staminaScale = staminaBar.transform.localScale;
				staminaScale.x = myStaminaBarScale;
				staminaBar.transform.localScale = staminaScale;
			}
			else if (horse == 4 || horse == 5 || horse == 6)
			{
				myStaminaBarScale -= (0.005f * Time.deltaTime);
				Vector3 staminaScale = staminaBar.transform.localScale;
				staminaScale.x = myStaminaBarScale;
				staminaBar.transform.localScale = staminaScale;
			}
			else
			{
				myStaminaBarScale -= (0.01f * Time.deltaTime);
				Vector3 staminaScale = staminaBar.transform.localScale;
				staminaScale.x = myStaminaBarScale;
				staminaBar.transform.localScale = staminaScale;
			}
        }
        else if (mySpeedBarScale <= 0.45f && myStaminaBarScale <= 1)
        {
			myStaminaBarScale += (0.05f * Time.deltaTime);
			Vector3 staminaScale = staminaBar.transform.localScale;
			staminaScale.x = myStaminaBarScale;
			staminaBar.transform.localScale = staminaScale;
		}
		else if (myStaminaBarScale <= 0.5f && mySpeedBarScale >= 0.5f)
        {
            currentRunningSpeed -= (Time.deltaTime * 0.01f);
            mySpeed -= (Time.deltaTime * 0.1f);
            float scale = (mySpeed / maxSpeed);
            mySpeedBarScale = scale;
            Vector3 barScale = speedBar.transform.localScale;
            barScale.x = mySpeedBarScale;
            speedBar.transform.localScale = barScale;
            runSpeed = mySpeed;
        }


		// Calculate actual motion
			
			Vector3 movement = moveDirection * moveSpeed + new Vector3 (0, verticalSpeed, 0) + inAirVelocity;
			// Scaling by frame time turns the per-second velocity into this frame's displacement.
			movement *= Time.deltaTime;
			
			// Move the controller
			CharacterController controller = GetComponent<CharacterController>();
			// The returned flags feed IsGrounded until the next Move, so every ground check before
			// this line saw the previous frame's state.
			collisionFlags = controller.Move (movement);
		
		// ANIMATION sector
		if(_animation) {
			// Because the state stays Jumping until a grounded moveController call, the jump pose
			// plays through the whole airborne phase.
			if(_characterState == CharacterState.Jumping) {
					_animation.CrossFade(jumpPoseAnimation.name);
			}
			else {
				// A squared speed of 0.01 is a speed of 0.1, and 0.1 is a speed of about 0.32;
				// below the first the horse idles with its hoof sounds stopped, between them it
				// plays the tarsus clip.
				if (controller.velocity.sqrMagnitude < 0.01f)
				{
            
               	trottingSound.audio.Stop();
                runningSound.audio.Stop();
				_animation.CrossFade(idleAnimation.name);
				}
				else if (controller.velocity.sqrMagnitude < 0.1f)
				{
					if (dustParticle.activeInHierarchy)
						dustParticle.SetActive(false);
					_animation.CrossFade(tarsusAnimation.name);
				}
				
				else {
					// A speed bar of at most 0.2 plays the walk clip with the trot sound, anything
					// above plays the run sound; starting one hoof sound stops the other and the
					// breathing sound.
					if (mySpeedBarScale <= 0.2f)
					{
						if (!(trottingSound.audio.isPlaying) && !(animation.IsPlaying(jumpPoseAnimation.name)) && !(musicEnabled))
						{
							trottingSound.audio.Play();
							breathingSound.audio.Stop();
							runningSound.audio.Stop();
						}
							_animation.CrossFade(walkAnimation.name);
						
					}
					else 
					{
						if (!runningSound.audio.isPlaying && !(animation.IsPlaying(jumpPoseAnimation.name)) && !(musicEnabled))
						{
							runningSound.audio.Play();
							breathingSound.audio.Stop();
							trottingSound.audio.Stop();
						}
						if(_characterState == CharacterState.Running) {
							if (!dustParticle.activeInHierarchy)
								dustParticle.SetActive(true);
							// The run clip speed follows the real speed but is capped, e.g.
							// velocity 5 with currentRunningSpeed 1.2 plays at 1.2.
							_animation[runAnimation.name].speed = Mathf.Clamp(controller.velocity.magnitude,0, currentRunningSpeed);
							_animation.CrossFade(runAnimation.name);
						}
					}
				}
			}	
		}
		
		
		// Turns toward moveDirection by a lerp of 5 times frame time (about 0.08 per frame at 60
		// fps); in the air only when there is horizontal motion.
		if (IsGrounded())
		{
			transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(moveDirection), Time.deltaTime * 5);
		}	
		else {
			Vector3 xzMove = movement;
			xzMove.y = 0;
			if (xzMove.sqrMagnitude > 0.001f) {				
				transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(moveDirection), Time.deltaTime * 5);		
			}	
		}
		
		
		// We are in jump mode but just became grounded
		if (IsGrounded())
		{
			// Landing clears air velocity, ends the jump and notifies DidLand receivers once per
			// jump.
			lastGroundedTime = Time.time;
			inAirVelocity = Vector3.zero;
            
			if (jumping)
			{
                isJumped = false;
				jumping = false;
				SendMessage("DidLand", SendMessageOptions.DontRequireReceiver);
			}	
		}
	}
	
	public virtual void playVO(int i)
	{
		if (i == 0)
			gamePlayVO.audio.Play();
		else if (i == 1)
			startvoiceOver.audio.Play();
	}
	
	/// <summary>
	/// Applies one slow step per flagged frame: mySpeed falls 0.2 per second (about 0.0033 per
	/// frame at 60 fps), the bar is redrawn, and the flag is cleared so the next frame must set it
	/// again.
	/// </summary>
	public virtual void slowHorseSpeed()
	{
		if (isSlowButtonClicked)
		{
			if (mySpeed > 0)
			{
				if (currentRunningSpeed >= 0.6f)
					currentRunningSpeed -= (Time.deltaTime * 0.01f);
				mySpeed -= (Time.deltaTime * 0.2f);
				float scale = mySpeed / maxSpeed;
				if (scale > 0)
				{
					mySpeedBarScale = scale;
					Vector3 barScale = speedBar.transform.localScale;
					barScale.x = mySpeedBarScale;
					speedBar.transform.localScale = barScale;
				}
				else
				{

					Vector3 barScale = speedBar.transform.localScale;
					barScale.x = 0;
					speedBar.transform.localScale = barScale;
				}
				
			}
			// runSpeed is synced even when mySpeed is already zero or below.
			runSpeed = mySpeed;
			isSlowButtonClicked = false;
		}
	}

	public virtual void UpdateSmoothedMovementDirection()
	{
		
		if (isrunButtonClicked)
		{
            isSlowButtonClicked = false;
			
            // A full bar clears the flag, but this call still finishes its acceleration step.
            if (mySpeedBarScale >= 1)
            {

                isrunButtonClicked = false;
            }

			// No clamp is applied, so mySpeed can pass maxSpeed by one frame's gain; accelerating
			// also needs stamina of at least 0.5.
			if (mySpeed < maxSpeed && myStaminaBarScale >= 0.5)
			{
				if (currentRunningSpeed <= runMaxAnimationSpeed)
					currentRunningSpeed += Time.deltaTime * 0.6f;
					
				// Gain per second grows with the scene: 4 up to scene10, 5 to scene17, 5.5 to
				// scene20, 5.8 to scene26, 6 to scene30, else 2; e.g. scene12 at 60 fps adds about
				// 0.083 per tapped frame.
				if (PlayerPrefs.GetString("Scene") == "scene2" || PlayerPrefs.GetString("Scene") == "scene1" || PlayerPrefs.GetString("Scene") == "scene3" || PlayerPrefs.GetString("Scene") == "scene4" || PlayerPrefs.GetString("Scene") == "scene5" || PlayerPrefs.GetString("Scene") == "scene6" || PlayerPrefs.GetString("Scene") == "scene7"
                    || PlayerPrefs.GetString("Scene") == "scene8" || PlayerPrefs.GetString("Scene") == "scene9" || PlayerPrefs.GetString("Scene") == "scene10")
					mySpeed += Time.deltaTime * 4.0f;
                else if (PlayerPrefs.GetString("Scene") == "scene11" || PlayerPrefs.GetString("Scene") == "scene12" || PlayerPrefs.GetString("Scene") == "scene13" || PlayerPrefs.GetString("Scene") == "scene14" || PlayerPrefs.GetString("Scene") == "scene15" || PlayerPrefs.GetString("Scene") == "scene16" || PlayerPrefs.GetString("Scene") == "scene17")
                    mySpeed += Time.deltaTime * 5.0f;
                else if (PlayerPrefs.GetString("Scene") == "scene18" || PlayerPrefs.GetString("Scene") == "scene19" || PlayerPrefs.GetString("Scene") == "scene20")
                    mySpeed += Time.deltaTime * 5.5f;
                else if (PlayerPrefs.GetString("Scene") == "scene21" || PlayerPrefs.GetString("Scene") == "scene22" || PlayerPrefs.GetString("Scene") == "scene23" || PlayerPrefs.GetString("Scene") == "scene24" ||
                         PlayerPrefs.GetString("Scene") == "scene25" || PlayerPrefs.GetString("Scene") == "scene26")
                    mySpeed += Time.deltaTime * 5.8f;
                else if (PlayerPrefs.GetString("Scene") == "scene27" || PlayerPrefs.GetString("Scene") == "scene28" || PlayerPrefs.GetString("Scene") == "scene29" || PlayerPrefs.GetString("Scene") == "scene30")
                    mySpeed += Time.deltaTime * 6.0f;
				else
					mySpeed += Time.deltaTime * 2;
				float scale = mySpeed / maxSpeed;
				mySpeedBarScale = scale;
				Vector3 barScale = speedBar.transform.localScale;
				barScale.x = mySpeedBarScale;
				speedBar.transform.localScale = barScale;
			}
			runSpeed = mySpeed;
		}
		else
		{
			// Without a tap this frame, a slow step is queued when "stopOpponents" is 0, its
			// default here, so speed decays between taps.
			if (PlayerPrefs.GetInt("stopOpponents", 0) == 0)
				isSlowButtonClicked = true;
		}

        // Cleared on every call, which limits each tap to one frame of acceleration.
        isrunButtonClicked = false;

	}
    public virtual void makingPlayerSpeedStaticAtCameraAnimationStart()
    {
        isrunButtonClicked = true;
    }

	public virtual void hideJockey()
	{
		print("hiding");
		JockyAnim.SetActive(false);
		JockySimple.SetActive(true);
	}
	
	public virtual void moveController()
	{
		// Needs a camera tagged as main; steering is relative to its facing projected flat on the
		// ground.
		Transform cameraTransform = Camera.main.transform;
		bool grounded = IsGrounded ();

		// Project directions on the ground plane
		var cameraForward = cameraTransform.TransformDirection (Vector3.forward);
		cameraForward.y = 0;
		cameraForward = cameraForward.normalized;
		// Rotates the flat forward 90 degrees about the vertical axis to get right, e.g. (0,0,1)
		// becomes (1,0,0).
		var cameraRight = new Vector3 (cameraForward.z, 0, -cameraForward.x);
		
        // h is fixed at 1, so the horse always pushes forward and isMoving is always true;
        // sideways input comes only from device tilt, and only while mySpeed is positive.
        int h = 1;
        float x = 0;
		if (mySpeed > 0)
		// Accelerometer support
			x = Input.acceleration.x;

		// Store whether this character is moving; it affects the rotating of the camera
		bool prevMoving = isMoving; 
		isMoving = Mathf.Abs (x) > 0.1f || Mathf.Abs (h) > 0.1f;

        // Target direction relative to the camera
		Vector3 targetDirection = Vector3.zero; 
		// Tilt is damped to 40 percent; a tilt of 0.5 gives a camera-relative direction of 0.2
		// right and 1 forward.
		x = 0.4f * x;
		targetDirection = x * cameraRight + h * cameraForward;

		
		
		// Grounded movement
		if (grounded)
		{
            // Lock camera for short period when transitioning moving &. standing still
            lockCameraTimer += Time.deltaTime;
        
			if (isMoving != prevMoving)
			    lockCameraTimer = 0.0f; 
			// We store speed and direction separately,
			// so that when the character stands still we still have a valid forward direction
            // moveDirection is always normalized, and we only update it if there is user input.
			if (targetDirection != Vector3.zero) {
				
				// Turns the heading at most rotateSpeed degrees per second toward the target and
				// keeps it unit length, so speed lives only in moveSpeed.
				moveDirection = Vector3.RotateTowards (moveDirection, targetDirection, rotateSpeed * Mathf.Deg2Rad * Time.deltaTime, 1000);
				moveDirection = moveDirection.normalized;
			}
			
			// Smooth the speed based on the current target direction
			float curSmooth = speedSmoothing * Time.deltaTime;
			
            // Choose target speed; we will Lerp to target direction
			float targetSpeed = Mathf.Min(targetDirection.magnitude, 1.0f);
			
			_characterState = CharacterState.Idle;
			
			// Pick speed modifier
			targetSpeed *= (runSpeed );
            
			// Grounded frames always end in Running; the target direction is at least unit length,
			// so targetSpeed ends equal to runSpeed.
			_characterState = CharacterState.Running;
			
			// e.g. moveSpeed 0, runSpeed 6 and curSmooth 0.167 give 1.0 after one frame.
			moveSpeed = Mathf.Lerp(moveSpeed, targetSpeed, curSmooth);
			
			
			// Reset walk time start when we slow down
            if (moveSpeed < walkSpeed * 0.3f)
                walkTimeStart = Time.time;
		}
			
		// In air controll
		else 
		{
			if (jumping)
				lockCameraTimer = 0.0f;	
			
			// Airborne steering only adds velocity while the controller is still moving.
			CharacterController controller = GetComponent<CharacterController>();
			if (controller.velocity.sqrMagnitude > 0.1f)
				inAirVelocity += targetDirection.normalized * Time.deltaTime * inAirControlAcceleration;
		}

	}
   
    /// <summary>
    /// One-off penalty: speed drops by 1 and may go below zero, the bar shrinks by a fixed 0.1, and
    /// the run clip cap drops by 0.08 while at least 0.4; the next accelerating frame redraws the
    /// bar from mySpeed / maxSpeed.
    /// </summary>
    public virtual void reduceHorseSpeedOnHurldeCollision()
    {
		print("reducing Speed");

		if (currentRunningSpeed >= 0.4f)
			currentRunningSpeed -= 0.08f;
		mySpeed =  mySpeed - 1;
		if (mySpeedBarScale > 0)
		{
			mySpeedBarScale -= 0.1f;
			Vector3 barScale = speedBar.transform.localScale;
			barScale.x = mySpeedBarScale;
			speedBar.transform.localScale = barScale;
		}
		runSpeed = mySpeed;
    }
	
	public virtual void reduceSpeedOnGameComplete()
	{
		// Starts the finish slowdown only when the horse is still moving.
		if (mySpeed > 0)
		{
			print("reducing");
			reduceSpeed = true;
		}
	}
	
	
		
       
	public virtual void OnControllerColliderHit (ControllerColliderHit hit)
	{

        if (hit.moveDirection.y > 0.01f)
            return;
	}
	
	// Various helper functions

	
	public virtual float GetSpeed () {
		return moveSpeed;
	}

	public virtual bool IsJumping () {
		return jumping;
	}

	public virtual bool IsGrounded () {
		// Reads the flags from the last controller.Move, so it lags by one frame until Update
		// moves the controller.
		return (collisionFlags & CollisionFlags.CollidedBelow) != 0;
	}


	public virtual Vector3 GetDirection () {
		return moveDirection;
	}

	public virtual bool IsMovingBackwards () {
		return movingBack;
	}

	public virtual float GetLockCameraTimer () {
		return lockCameraTimer;
	}


	
	
	public virtual bool IsMoving ()  {
		// Reads the input axes directly and is independent of the isMoving field set by
		// moveController.
		return Mathf.Abs(Input.GetAxisRaw("Vertical")) + Mathf.Abs(Input.GetAxisRaw("Horizontal")) > 0.5f;
	}
	
	public virtual bool HasJumpReachedApex () {
		return jumpingReachedApex;
	}

	public virtual bool IsGroundedWithTimeout () {
		// Stays true for 0.25 s after the last grounded frame.
		return lastGroundedTime + groundedTimeout > Time.time;
	}

		
	public virtual void Reset () {
		// Unity calls Reset when the component is added or reset in the editor; the object is
		// tagged as the player.
		gameObject.tag = "Player";
	}
}
