/// <summary>
/// The horses' starting data, and the upgrades made to them in this run. setValuesScript keeps the
/// speed, stamina and race values in PlayerPrefs; the stable's bars show 0.5 + value / 100.
/// </summary>
public static class GameConstants
{
	public static string nameHorse1 = "Horse 1";
	public static string nameHorse2 = "Horse 2";
	public static string nameHorse3 = "Horse 3";
	public static string nameHorse4 = "Horse 4";
	public static string nameHorse5 = "Horse 5";
	public static string nameHorse6 = "Horse 6";
	public static string nameHorse7 = "Horse 7";
	public static string nameHorse8 = "Horse 8";
	public static string nameHorse9 = "Horse 9";
	public static string nameHorse10 = "Horse 10";

	// An established horse has raced before; the others are debutants.
	public static bool statusHorse1 = false;
	public static bool statusHorse2 = false;
	public static bool statusHorse3 = false;
	public static bool statusHorse4 = true;
	public static bool statusHorse5 = true;
	public static bool statusHorse6 = true;
	public static bool statusHorse7 = true;
	public static bool statusHorse8 = true;
	public static bool statusHorse9 = true;
	public static bool statusHorse10 = true;

	public static float speedUpgradeHorse1 = 11f;
	public static float speedUpgradeHorse2 = 12f;
	public static float speedUpgradeHorse3 = 13f;
	public static float speedUpgradeHorse4 = 14f;
	public static float speedUpgradeHorse5 = 15f;
	public static float speedUpgradeHorse6 = 16f;
	public static float speedUpgradeHorse7 = 17f;
	public static float speedUpgradeHorse8 = 18f;
	public static float speedUpgradeHorse9 = 19f;
	public static float speedUpgradeHorse10 = 20f;

	public static float staminaUpgradeHorse1 = 2f;
	public static float staminaUpgradeHorse2 = 4f;
	public static float staminaUpgradeHorse3 = 6f;
	public static float staminaUpgradeHorse4 = 8f;
	public static float staminaUpgradeHorse5 = 10f;
	public static float staminaUpgradeHorse6 = 12f;
	public static float staminaUpgradeHorse7 = 14f;
	public static float staminaUpgradeHorse8 = 16f;
	public static float staminaUpgradeHorse9 = 18f;
	public static float staminaUpgradeHorse10 = 20f;

	// Races left for each horse.
	public static int racesHorse1 = 8;
	public static int racesHorse2 = 8;
	public static int racesHorse3 = 8;
	public static int racesHorse4 = 8;
	public static int racesHorse5 = 8;
	public static int racesHorse6 = 8;
	public static int racesHorse7 = 8;
	public static int racesHorse8 = 8;
	public static int racesHorse9 = 8;
	public static int racesHorse10 = 8;

	// Speed and stamina upgrades bought for each horse; the stable allows two of each.
	public static int[] speedUpdate = new int[10];
	public static int[] staminaUpdate = new int[10];

	// The level last started, such as "Level1".
	public static string level = "";
}
