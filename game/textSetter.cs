/*
 * Shows "Select" and "Stable" on the two assigned labels while the "TutorialGuide" flag is zero or
 * unset.
 */
using UnityEngine;
using UnityEngine.UI;


public class textSetter : MonoBehaviour
{

    public Text race;
    public Text back;


    void Start()
    {

        if (PlayerPrefs.GetInt("TutorialGuide", 0) == 0)
        {
            if (race != null)
                race.text = "Select";
            if (back != null)
                back.text = "Stable";
        }

    }

    // Update is called once per frame
    void Update()
    {

    }
}
