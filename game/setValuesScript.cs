/*
 * Keeps per-horse speed, stamina and race counts persistent between sessions by copying them
 * between the static fields of GameConstants and PlayerPrefs. On Awake it reads the integer flag
 * "isset": when it is zero or absent, the current GameConstants values are written out as the
 * saved starting values and the flag is set to 1. On every later launch the saved values are read
 * back into GameConstants instead. Because Awake runs before Start on objects loaded with the
 * scene, scripts that read GameConstants in Start see the loaded values.
 */
using UnityEngine;

[System.Serializable]
public class setValuesScript : MonoBehaviour
{

    void Start()
    {

    }

    /// <summary>
    /// Writes all thirty horse values from GameConstants into PlayerPrefs, then raises the "isset"
    /// flag. It is public and static, so calling it from elsewhere overwrites any saved progress
    /// with whatever GameConstants holds at that moment.
    /// </summary>
    public static void  setInitialValues()
    {
        print("setting values for the first time "); 

        // The key strings, including the spelling "Hourse", must match those in getInitialValues
        // exactly, or saved values will not be found and the defaults will be used.
        PlayerPrefs.SetFloat("horseSpeed1",GameConstants.speedUpgradeHorse1);
        PlayerPrefs.SetFloat("horseSpeed2",GameConstants.speedUpgradeHorse2);
        PlayerPrefs.SetFloat("horseSpeed3",GameConstants.speedUpgradeHorse3);
        PlayerPrefs.SetFloat("horseSpeed4",GameConstants.speedUpgradeHorse4);
        PlayerPrefs.SetFloat("horseSpeed5",GameConstants.speedUpgradeHorse5);
        PlayerPrefs.SetFloat("horseSpeed6",GameConstants.speedUpgradeHorse6);
        PlayerPrefs.SetFloat("horseSpeed7",GameConstants.speedUpgradeHorse7);
        PlayerPrefs.SetFloat("horseSpeed8",GameConstants.speedUpgradeHorse8);
        PlayerPrefs.SetFloat("horseSpeed9",GameConstants.speedUpgradeHorse9);
        PlayerPrefs.SetFloat("horseSpeed10",GameConstants.speedUpgradeHorse10);

        PlayerPrefs.SetFloat("staminaHourse1",GameConstants.staminaUpgradeHorse1);
        PlayerPrefs.SetFloat("staminaHourse2",GameConstants.staminaUpgradeHorse2);
        PlayerPrefs.SetFloat("staminaHourse3",GameConstants.staminaUpgradeHorse3);
        PlayerPrefs.SetFloat("staminaHourse4",GameConstants.staminaUpgradeHorse4);
        PlayerPrefs.SetFloat("staminaHourse5",GameConstants.staminaUpgradeHorse5);
        PlayerPrefs.SetFloat("staminaHourse6",GameConstants.staminaUpgradeHorse6);
        PlayerPrefs.SetFloat("staminaHourse7",GameConstants.staminaUpgradeHorse7);
        PlayerPrefs.SetFloat("staminaHourse8",GameConstants.staminaUpgradeHorse8);
        PlayerPrefs.SetFloat("staminaHourse9",GameConstants.staminaUpgradeHorse9);
        PlayerPrefs.SetFloat("staminaHourse10",GameConstants.staminaUpgradeHorse10);

        PlayerPrefs.SetInt("raceHourse1",GameConstants.racesHorse1);
        PlayerPrefs.SetInt("raceHourse2",GameConstants.racesHorse2);
        PlayerPrefs.SetInt("raceHourse3",GameConstants.racesHorse3);
        PlayerPrefs.SetInt("raceHourse4",GameConstants.racesHorse4);
        PlayerPrefs.SetInt("raceHourse5",GameConstants.racesHorse5);
        PlayerPrefs.SetInt("raceHourse6",GameConstants.racesHorse6);
        PlayerPrefs.SetInt("raceHourse7",GameConstants.racesHorse7);
        PlayerPrefs.SetInt("raceHourse8",GameConstants.racesHorse8);
        PlayerPrefs.SetInt("raceHourse9",GameConstants.racesHorse9);
        PlayerPrefs.SetInt("raceHourse10",GameConstants.racesHorse10);

        // Written last, so the flag is raised only after every horse value has been set in this
        // pass. Awake checks it to choose between saving and loading.
        PlayerPrefs.SetInt("isset",1);
    }

    /// <summary>
    /// Overwrites each GameConstants horse field with its saved value and passes the field's
    /// current value as the fallback. A key that is missing therefore leaves its field as it was.
    /// </summary>
    public static void getInitialValues()
    {

        // Example: if "horseSpeed1" was saved as 3.5 it becomes the new value, but if the key was
        // never written, speedUpgradeHorse1 keeps its current value.
        GameConstants.speedUpgradeHorse1 = PlayerPrefs.GetFloat("horseSpeed1", GameConstants.speedUpgradeHorse1);
        GameConstants.speedUpgradeHorse2 = PlayerPrefs.GetFloat("horseSpeed2", GameConstants.speedUpgradeHorse2);
        GameConstants.speedUpgradeHorse3 = PlayerPrefs.GetFloat("horseSpeed3", GameConstants.speedUpgradeHorse3);
        GameConstants.speedUpgradeHorse4 = PlayerPrefs.GetFloat("horseSpeed4", GameConstants.speedUpgradeHorse4);
        GameConstants.speedUpgradeHorse5 = PlayerPrefs.GetFloat("horseSpeed5", GameConstants.speedUpgradeHorse5);
        GameConstants.speedUpgradeHorse6 = PlayerPrefs.GetFloat("horseSpeed6", GameConstants.speedUpgradeHorse6);
        GameConstants.speedUpgradeHorse7 = PlayerPrefs.GetFloat("horseSpeed7", GameConstants.speedUpgradeHorse7);
        GameConstants.speedUpgradeHorse8 = PlayerPrefs.GetFloat("horseSpeed8", GameConstants.speedUpgradeHorse8);
        GameConstants.speedUpgradeHorse9 = PlayerPrefs.GetFloat("horseSpeed9", GameConstants.speedUpgradeHorse9);
        GameConstants.speedUpgradeHorse10 = PlayerPrefs.GetFloat("horseSpeed10", GameConstants.speedUpgradeHorse10);

        GameConstants.staminaUpgradeHorse1 = PlayerPrefs.GetFloat("staminaHourse1", GameConstants.staminaUpgradeHorse1);
        GameConstants.staminaUpgradeHorse2 = PlayerPrefs.GetFloat("staminaHourse2", GameConstants.staminaUpgradeHorse2);
        GameConstants.staminaUpgradeHorse3 = PlayerPrefs.GetFloat("staminaHourse3", GameConstants.staminaUpgradeHorse3);
        GameConstants.staminaUpgradeHorse4 = PlayerPrefs.GetFloat("staminaHourse4", GameConstants.staminaUpgradeHorse4);
        GameConstants.staminaUpgradeHorse5 = PlayerPrefs.GetFloat("staminaHourse5", GameConstants.staminaUpgradeHorse5);
        GameConstants.staminaUpgradeHorse6 = PlayerPrefs.GetFloat("staminaHourse6", GameConstants.staminaUpgradeHorse6);
        GameConstants.staminaUpgradeHorse7 = PlayerPrefs.GetFloat("staminaHourse7", GameConstants.staminaUpgradeHorse7);
        GameConstants.staminaUpgradeHorse8 = PlayerPrefs.GetFloat("staminaHourse8", GameConstants.staminaUpgradeHorse8);
        GameConstants.staminaUpgradeHorse9 = PlayerPrefs.GetFloat("staminaHourse9", GameConstants.staminaUpgradeHorse9);
        GameConstants.staminaUpgradeHorse10 = PlayerPrefs.GetFloat("staminaHourse10", GameConstants.staminaUpgradeHorse10);

        // Race counts are stored as ints and read back with GetInt, unlike the float speed and
        // stamina values.
        GameConstants.racesHorse1 = PlayerPrefs.GetInt("raceHourse1", GameConstants.racesHorse1);
        GameConstants.racesHorse2 = PlayerPrefs.GetInt("raceHourse2", GameConstants.racesHorse2);
        GameConstants.racesHorse3 = PlayerPrefs.GetInt("raceHourse3", GameConstants.racesHorse3);
        GameConstants.racesHorse4 = PlayerPrefs.GetInt("raceHourse4", GameConstants.racesHorse4);
        GameConstants.racesHorse5 = PlayerPrefs.GetInt("raceHourse5", GameConstants.racesHorse5);
        GameConstants.racesHorse6 = PlayerPrefs.GetInt("raceHourse6", GameConstants.racesHorse6);
        GameConstants.racesHorse7 = PlayerPrefs.GetInt("raceHourse7", GameConstants.racesHorse7);
        GameConstants.racesHorse8 = PlayerPrefs.GetInt("raceHourse8", GameConstants.racesHorse8);
        GameConstants.racesHorse9 = PlayerPrefs.GetInt("raceHourse9", GameConstants.racesHorse9);
        GameConstants.racesHorse10 = PlayerPrefs.GetInt("raceHourse10", GameConstants.racesHorse10);
        
    }
 
   /// <summary>
   /// Chooses between saving and loading once per instance, when the object is created or loaded.
   /// </summary>
   void Awake()
    {
        // A missing "isset" key returns the default 0, so a fresh install takes the saving branch.
        if(PlayerPrefs.GetInt("isset",0) == 0)
        {
            setInitialValues();


        }else
        {
            print("getting values ");
            getInitialValues();

        }

    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnDisable()
    {

    }

}
