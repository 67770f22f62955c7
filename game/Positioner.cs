/*
 * Tracks a racer's progress along a waypoint path, counts laps and shows its race place, and for
 * the player runs the end-of-race sequence. Each frame it advances currentPoint when within 10
 * units of the next waypoint, and wraps to 0 with a lap added at the path's end. The lap on which
 * the race ends depends on the scene's league. showGameOver sets the GameOver preference, which
 * halts Update, and then timed Invoke calls run showScreen, congratesMsg and then either the ad
 * check or the coach tip. Player preferences carry state between these steps.
 */
using UnityEngine;
using UnityEngine.UI;



public class Positioner : MonoBehaviour {

	  
	public PathManager pathContainer;
	/// <summary>
	/// Copied from pathContainer in Start; Update indexes it every frame, so pathContainer must be
	/// assigned.
	/// </summary>
	Transform[] waypoints;
	/// <summary>
	/// Index of the waypoint being approached; it is reset to 0 after the last one.
	/// </summary>
	public int currentPoint;
	/// <summary>
	/// Completed laps, incremented each time currentPoint wraps; Start only displays its starting
	/// value.
	/// </summary>
	public int lapNumnber;
	public float distance;
	public GameObject camera;
    public GameObject Hurdles;
    public GameObject hideCoachButton;
    public GameObject GameWinVO;
    public GameObject coach;
    public Text testText;
    public GameObject GameFailVO;
    public GameObject congrates;
    public GameObject gameWinMusic;
    public GameObject gameFailMusic;
    public GameObject player;
    public GameObject music;
    public GameObject audince;
    public GameObject opponents;
    public GameObject finishPoint;
    public  GameObject positionOfPlayer;

	int lNum;

    int adCount;

	public TextMesh positionText;

	public Text laps;

	/// <summary>
	/// Race place, only read here; 1 to 3 count as a win and anything else as a fail in
	/// showGameOver and congratesMsg.
	/// </summary>
	public int Position;
	public int OpponentsAheadMe;
	public GameObject star1,star2,star3;
    public GameObject rateUsDialog;
    
    string sceneName; 
	// Use this for initialization
    GameObject wrongWay;
	void Start () {

        // Cleared at start and set to 1 in showScreen once the result screen is up.
        PlayerPrefs.SetInt("screenShown", 0);
        // Only the object named Player looks up the wrong-way sign. GameObject.Find finds active
        // objects only, so the sign must be active when the scene loads; it is hidden here
        // straight away.
        if (gameObject.name == "Player")
        {

            wrongWay = GameObject.Find("WrongDirection");
            wrongWay.SetActive(false);

        }
       

        // Scene key read from preferences; it decides the finishing lap and which achievement a
        // win unlocks.
        sceneName = PlayerPrefs.GetString("Scene");

		if(pathContainer != null)
		{
			waypoints = pathContainer.waypoints;
		}

		if(laps != null)
		{
			laps.text = "Lap " + lapNumnber.ToString();

		}

		currentPoint = 0;

	}
	
	// Update is called once per frame
	void Update () {


        // Once showGameOver sets GameOver, waypoint tracking, lap counting and place text stop for
        // every racer.
        if (PlayerPrefsX.GetBool("GameOver"))
        {

            return;
        }

		distance = Vector3.Distance(transform.position, waypoints[currentPoint].position);
        if (gameObject.name == "Player")
        {

            // The wrong-way sign shows when the player faces more than 60 degrees away from the
            // direction to the next waypoint; facing straight back gives 180.
            Vector3 targetDir = waypoints[currentPoint].position - gameObject.transform.position;

            Quaternion targetRotation = Quaternion.LookRotation(targetDir);
            float Angle= Quaternion.Angle(targetRotation, transform.rotation);


            if (Angle > 60)
            {

                wrongWay.SetActive(true);
            }
            else {
                wrongWay.SetActive(false);
            }
        }
       

		// Coming within 10 units counts as passing the waypoint. With 8 waypoints, passing index 7
		// makes currentPoint 8, which wraps to 0 and adds a lap.
		if(distance < 10)
		{
            print("coming in positioner");
			currentPoint ++;

			if(currentPoint == waypoints.Length)
			{
				currentPoint =0;
				lapNumnber ++;
				lNum = lapNumnber;
				if(laps != null)
				{
					laps.text = "Lap " + lNum.ToString();
				}
                // Scenes 1 to 10 end after lap 1, scenes 11 to 20 after lap 2 and scenes 21 to 30
                // after lap 3. These checks test the Player tag, while the wrong-way logic tests
                // the object name.
                if (lNum == 1 && gameObject.tag.Equals("Player"))
                {
                    if (sceneName == "scene1" || sceneName == "scene2" || sceneName == "scene3" || sceneName == "scene4" || sceneName == "scene5" || sceneName == "scene6" || sceneName == "scene7" || sceneName == "scene8" || sceneName == "scene9" || sceneName == "scene10")
                    {
                        print("coming in positioner");
                        gameObject.SendMessage("reduceSpeedOnGameComplete");
                        Hurdles.SetActive(false);
                        showGameOver();
                        print("called from league 1 ");
                    }

                }
                if (lNum == 2 && gameObject.tag.Equals("Player"))
                {
                    if (sceneName == "scene11" || sceneName == "scene12" || sceneName == "scene13" || sceneName == "scene14" || sceneName == "scene15" || sceneName == "scene16" || sceneName == "scene17" || sceneName == "scene18" || sceneName == "scene19" || sceneName == "scene20")
                    {
                        gameObject.SendMessage("reduceSpeedOnGameComplete");
                        Hurdles.SetActive(false);
                        camera.SetActive(true);
                        showGameOver();
                        print("called from league 2");
                    }

                }
                if (lNum == 3 && gameObject.tag.Equals("Player"))
                {
                    if (sceneName == "scene21" || sceneName == "scene22" || sceneName == "scene23" || sceneName == "scene24" || sceneName == "scene25" || sceneName == "scene26" || sceneName == "scene27" || sceneName == "scene28" || sceneName == "scene29" || sceneName == "scene30")
                    {

                        gameObject.SendMessage("reduceSpeedOnGameComplete");
                        Hurdles.SetActive(false);
                        camera.SetActive(true);
                        showGameOver();
                        print("called from league 3  ");
                    }
                }




                // The finish point is switched on one lap before scenes 11 to 30 end; scenes 1 to
                // 10 never switch it on here.
                if (lNum == 1 && gameObject.tag.Equals("Player"))
                {

                    if (sceneName == "scene11" || sceneName == "scene12" || sceneName == "scene13" || sceneName == "scene14" || sceneName == "scene15" || sceneName == "scene16" || sceneName == "scene17" || sceneName == "scene18" || sceneName == "scene19" || sceneName == "scene20")
                    {

                        finishPoint.SetActive(true);
                    }

                }
                if (lNum == 2 && gameObject.tag.Equals("Player"))
                {

                    if (sceneName == "scene21" || sceneName == "scene22" || sceneName == "scene23" || sceneName == "scene24" || sceneName == "scene25" || sceneName == "scene26" || sceneName == "scene27" || sceneName == "scene28" || sceneName == "scene29" || sceneName == "scene30")
                    {

                        finishPoint.SetActive(true);
                    }

                }

                print(lNum + " scene is " + sceneName);
              
			}
			
		}

		// Only places 1 to 5 get text; any other value leaves the previous text in place.
		if(Position == 1)
		{
			positionText.text = Position.ToString() + "st";
		}
		else if(Position == 2)
		{
			positionText.text = Position.ToString() + "nd";
		}
		else if(Position == 3)
		{
			positionText.text = Position.ToString() + "rd";
		}
		else if(Position == 4 || Position == 5)
		{
			positionText.text = Position.ToString() + "th";
		}
	
	}

	/// <summary>
	/// Logs a completed or failed event by place and hides the place display, then stops if
	/// GameOver is already set.
	/// </summary>
	public void showGameOver()
    {
       
        if (Position < 4)
        {
            ConsoliAds.Instance.LogScreen(sceneName + " completed ");
        }
        else {
            ConsoliAds.Instance.LogScreen(sceneName + " Failed ");
        }

        positionOfPlayer.SetActive(false);
        print("in game over ");
        if (PlayerPrefsX.GetBool("GameOver"))
        {
            return;
        }

        // Everything below needs laps to be set, so only a racer with a lap label sets GameOver
        // and starts the result sequence.
        if (laps != null)
        {
          


            // stopSound stays 1 until congratesMsg resets it to 0.
            PlayerPrefs.SetInt("stopSound", 1);

            // A true music preference means muted, so the win or fail music plays only when it is
            // false.
            bool muted = PlayerPrefsX.GetBool("music");

            if (!muted)
            {
                if (Position < 4)
                {
                    gameWinMusic.audio.Play();
                }
                else {
                    gameFailMusic.audio.Play();
                }
                
            }
            

            // Setting GameOver freezes Update and makes any later call return before this point.
            PlayerPrefsX.SetBool("GameOver",true);
			print("before invoke ");
            Invoke("showScreen", 5f);
            if (Position == 1)
            {
                // rateUsCount starts at 1 and rises on each first place, so it reaches 2, 4, 6 on
                // alternate wins; on those wins the dialog is scheduled for 10 seconds later,
                // unless rateus is 1.
                int rateUsCounter = PlayerPrefs.GetInt("rateUsCount", 1);

                rateUsCounter++;
                if (rateUsCounter % 2 == 0 && PlayerPrefs.GetInt("rateus",0) != 1)
                {
                    Invoke("showRateUsD", 10f);
                   
                }
                PlayerPrefs.SetInt("rateUsCount", rateUsCounter);

            }
           
         }

	}



    void showRateUsD()
    {

        rateUsDialog.SetActive(true);

         
    }


	/// <summary>
	/// Runs only after a failed race. It places the coach box, sets the tip text and types it out,
	/// then schedules the ad check 6 seconds later.
	/// </summary>
	void ShowCoach()
	{
		coach.SetActive(true);
		hideCoachButton.SetActive(true);

		coach.GetComponent<RectTransform>().anchoredPosition = new Vector3(-42.4f,-72.6f,0);
		testText.fontSize = 42;
		TextAnimation.instance.arr = "In order to stay competitive, always keep upgrading your horse or buy a better horse from the store!";
		TextAnimation.instance.typeText();

		print("show coach here ");
		Invoke("showAdOnGame",6f);

	}

	public void hideCoach()
	{
		coach.SetActive(false);
		hideCoachButton.SetActive(false);
	}

	/// <summary>
	/// Invoked 5 seconds after showGameOver. It lowers the music, then sends player the final
	/// place, coins, the hurdle counter and the show-screen message, in that order.
	/// </summary>
	public void showScreen()
	{
		print("called ");
        music.audio.volume=0.2f;
        

        player.SendMessage("setFinalPosition",Position);


        // A first place in scenes 1, 4, 7, 10, 13, 17, 20, 24, 27 or 30 unlocks the matching
        // achievement; other scenes unlock none.
        if (Position == 1)
        {
            if (sceneName.Equals("scene1"))
            {
                GooglePlayCenterWrapper.unlockAchievement(GooglePlayCenterWrapper.achievement_1);
                ConsoliAds.Instance.LogScreen("Achievement 1 unlocked   ");
            }
            else if (sceneName.Equals("scene4"))
            {
                GooglePlayCenterWrapper.unlockAchievement(GooglePlayCenterWrapper.achievement_2);
                ConsoliAds.Instance.LogScreen("Achievement 2 unlocked   ");
            }
            else if (sceneName.Equals("scene7"))
            {
                GooglePlayCenterWrapper.unlockAchievement(GooglePlayCenterWrapper.achievement_3);
                ConsoliAds.Instance.LogScreen("Achievement 3 unlocked   ");
            }
            else if (sceneName.Equals("scene10"))
            {
                GooglePlayCenterWrapper.unlockAchievement(GooglePlayCenterWrapper.achievement_4);
                ConsoliAds.Instance.LogScreen("Achievement 4 unlocked   ");
            }
            else if (sceneName.Equals("scene13"))
            {
                GooglePlayCenterWrapper.unlockAchievement(GooglePlayCenterWrapper.achievement_5);
                ConsoliAds.Instance.LogScreen("Achievement 5 unlocked   ");
            }
            else if (sceneName.Equals("scene17"))
            {
                GooglePlayCenterWrapper.unlockAchievement(GooglePlayCenterWrapper.achievement_6);
                ConsoliAds.Instance.LogScreen("Achievement 6 unlocked   ");
            }
            else if (sceneName.Equals("scene20"))
            {
                GooglePlayCenterWrapper.unlockAchievement(GooglePlayCenterWrapper.achievement_7);
                ConsoliAds.Instance.LogScreen("Achievement 7 unlocked   ");
            }
            else if (sceneName.Equals("scene24"))
            {
                GooglePlayCenterWrapper.unlockAchievement(GooglePlayCenterWrapper.achievement_8);
                ConsoliAds.Instance.LogScreen("Achievement 8 unlocked   ");
            }
            else if (sceneName.Equals("scene27"))
            {
                GooglePlayCenterWrapper.unlockAchievement(GooglePlayCenterWrapper.achievement_9);
                ConsoliAds.Instance.LogScreen("Achievement 9 unlocked   ");
            }
            else if (sceneName.Equals("scene30"))
            {
                GooglePlayCenterWrapper.unlockAchievement(GooglePlayCenterWrapper.achievement_10);
                ConsoliAds.Instance.LogScreen("Achievement 10 unlocked   ");
            }

        }

        player.SendMessage("setFinalCoins");

        player.SendMessage("setFinalObstacles",HurdleCrossCheck.counter);

		player.SendMessage("showFinalScreen");

        PlayerPrefs.SetInt("screenShown", 1);

        audince.SetActive(false);

		// Three stars appear at 0, 0.5 and 1 second, two stars at 0 and 0.5; zero or any other
		// count lights none.
		int numberOfStars = PlayerPrefs.GetInt("Stars");

		if(numberOfStars == 3)
		{
			star1.SetActive(true);
			Invoke("Show2Star",0.5f);
			Invoke("Show3Star",1f);
		}
		else if(numberOfStars == 2)
		{

			star1.SetActive(true);
			Invoke("Show2Star",0.5f);
		}
		else if(numberOfStars == 1)
		{
			star1.SetActive(true);
		}
		
		else 
		{

			
		}

        // The star count is stored again under the level name followed by Stars.
        PlayerPrefs.SetInt(Application.loadedLevelName + "Stars", numberOfStars);
		Invoke("congratesMsg",2f);
	}

	/// <summary>
	/// Runs 2 seconds after showScreen. Places below 4 play the congratulations sound and run the
	/// ad check 3 seconds later; other places play the fail voice, and the coach appears 2.5
	/// seconds later.
	/// </summary>
	void congratesMsg()
	{
        opponents.SetActive(false);

		if(Position < 4)
		{
			congrates.audio.Play();
			Invoke("showAdOnGame",3f);
		}
		else
		{
			Invoke("ShowCoach",2.5f);
			GameFailVO.audio.Play();
		}
        gameWinMusic.audio.volume = 0.2f;

        PlayerPrefs.SetInt("stopSound", 0);
	}

	/// <summary>
	/// Counts result screens in AdCount. Both branches show the same ad, so it shows whenever
	/// AdCount is above 1 and rateus is 1; counts of 0 and 1 show nothing. The count goes up either
	/// way.
	/// </summary>
	void showAdOnGame()
	{
      

        adCount = PlayerPrefs.GetInt("AdCount",0);

        print("adcount is out of if  " + adCount);

        if (adCount %2 == 0 && adCount > 1 && PlayerPrefs.GetInt("rateus",0) == 1)
        {
            print("adcount is " + adCount);

            ConsoliPELDERIXUtills.showAd(2);
        }
        else if (adCount > 1 && PlayerPrefs.GetInt("rateus", 0) == 1)

            ConsoliPELDERIXUtills.showAd(2);

         adCount++;
         PlayerPrefs.SetInt("AdCount",adCount);
    

        }



	void Show2Star()
	{
		star2.SetActive(true);
	}

	void Show3Star()
	{
		star3.SetActive(true);
	}



	void OnGUI()
	{

	}



}
