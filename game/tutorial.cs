/*
 * Plays a one-time timed tutorial when the "t" flag is unset, driven by chained Invoke calls. It
 * runs playRaceVO, raceButton, StopRace, StopJump and enableMainCamera, about thirteen seconds in
 * all, before switching back to the main camera.
 */
using UnityEngine;

public class tutorial : MonoBehaviour
{
    public GameObject mainCamera;
    public GameObject tutorialCamera;
    public GameObject race;
    public GameObject jump;
    public GameObject startAnimation;
    public GameObject tGuide;
    public GameObject music;
    public GameObject jumpVO;
    public GameObject RaceVO;


    // Use this for initialization
    void Start()
    {

        // The tutorial starts only while "t" is 0 or absent.
        if (PlayerPrefs.GetInt("t", 0) == 0)
        {
            mainCamera.SetActive(false);
            tutorialCamera.SetActive(true);
            music.audio.volume = 0.1f;
            Invoke("playRaceVO",1);

    
        }

    }
    void playRaceVO()
    {
        tGuide.SetActive(true);
        TextAnimation.instance.arr = "Keep On Tapping the Speed button to increase Horse Speed !";
        TextAnimation.instance.typeText();
        RaceVO.audio.Play();
        race.GetComponent<Animation>().Play("raceButton");
        // Five seconds later raceButton schedules StopRace one second after that.
        Invoke("raceButton", 5);


    }
    void enableMainCamera()
    {
        tGuide.SetActive(false);
        tutorialCamera.SetActive(false);
        mainCamera.SetActive(true);
        startAnimation.GetComponent<StartAnim>().tMethod();
        music.audio.volume = 0.7f;
        // The flag is set only at the very end, so leaving the scene before this point replays the
        // tutorial next time.
        PlayerPrefs.SetInt("t",1);

    }
    void raceButton()
    {

        Invoke("StopRace", 1);
    }
    void StopRace()
    {
        Vector3 a = tGuide.GetComponent<RectTransform>().anchoredPosition;
        // Shifts the guide panel horizontally, keeping its current y and z, before the jump
        // instructions begin.
        tGuide.GetComponent<RectTransform>().anchoredPosition = new Vector3(121.8f, a.y, a.z);
        race.GetComponent<Animation>().Stop();
        TextAnimation.instance.arr = "Use Jump Button to Avoid Collision !";
        TextAnimation.instance.typeText();
        jump.GetComponent<Animation>().Play("raceButton");
        jumpVO.audio.Play();
        Invoke("StopJump", 5);
    }
    void StopJump()
    {
        jump.GetComponent<Animation>().Stop();
        Invoke("enableMainCamera", 1);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
