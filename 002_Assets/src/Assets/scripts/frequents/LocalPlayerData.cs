/*
 * Static fields that carry settings, the chosen character, multiplayer tables and level progress
 * between scenes without an instance. LocalPlayer reads chId and vetModels, and CompleteLevel
 * saves unlocked progress to PlayerPrefs.
 */
using UnityEngine;

public class LocalPlayerData : MonoBehaviour 
{
	//controle de música e languages
	public static int level = 0;
	public static int maxLevelPlayed = 0;
	/// <summary>
	/// The highest level CompleteLevel will unlock.
	/// </summary>
	public static int maxLevel = 9;
	
	//options Menu
	public static int lingua = 1;
	public static int difficulty = 2;
	public static bool mute = false;

	//Character Select
	public static int chId = 0;
	/// <summary>
	/// LocalPlayer indexes this by chId and by fixed indices, so it has to be filled before a
	/// LocalPlayer awakes.
	/// </summary>
	public static Transform[] vetModels;
	
	//Multiplayer
	public static bool multiplayer = false;
	public static GameObject[] vetPlayers = new GameObject[6];
	public static string[] vetCharNames = {"????", "Alfa", "Bunny", "Jo", "Porkly", "Mike"};
	/// <summary>
	/// Two rows, one for each value lingua takes, with columns by position. Column 0 is empty.
	/// </summary>
	public static string[,] vetPosNames = {
			{string.Empty, "1st", "2nd", "3rd", "4th", "5th"},
			{string.Empty, "1º", "2º", "3º", "4º", "5º"}
	};
	/// <summary>
	/// One row per level. Column 0 has only y set, and columns 1 to 5 hold five positions.
	/// </summary>
	public static Vector3[,] vetPosIni = {
			{new Vector3(0,		128.3f,	0), 	new Vector3(-191.5f, 	28.8f,	-136.6f),	new Vector3(-190.9f, 	28.8f,	-140.6f), 	new Vector3(-186.4f,	28.8f, -140.5f), 	new Vector3(-183.9f, 	28.8f, -137.1f), 	new Vector3(-189.1f, 	28.8f, -133.6f)},
			{new Vector3(0,		203f,	0), 	new Vector3(-223.6f, 	13.6f,	-240.4f), 	new Vector3(-227.2f, 	13.6f,	-242), 		new Vector3(-226.1f, 	13.6f, -246.2f), 	new Vector3(-222.1f, 	13.6f, -247.8f), 	new Vector3(-220.1f, 	13.6f, -241.9f)},
			{new Vector3(0,		355f,	0), 	new Vector3(-316.4f, 	14.7f,	-196.4f), 	new Vector3(-314,	 	14.7f,	-193.2f), 	new Vector3(-317,		14.7f, -190),		new Vector3(-321.3f, 	14.7f, -190.5f), 	new Vector3(-320.2f, 	14.7f, -196.7f)},
			{new Vector3(0,		90f,	0), 	new Vector3(-13.4f, 	16.4f,	6), 		new Vector3(-10.4f, 	16.4f,	3.2f), 		new Vector3(-7,			16.4f, 6),			new Vector3(-7.1f, 		16.4f, 10.3f), 		new Vector3(-13.4f, 	16.4f, 9.8f)},
			{new Vector3(0,		96.9f,	0), 	new Vector3(-77,		16.4f,	-190.3f), 	new Vector3(-74.3f,		16.4f,	-193.3f), 	new Vector3(-70.6f,	16.4f, -191),		new Vector3(-70.2f, 	16.4f, -186.7f), 	new Vector3(-76.5f, 	16.4f, -186.5f)},
			{new Vector3(0,		174f,	0), 	new Vector3(-59.3f, 	17.9f,	-114.6f), 	new Vector3(-61.7f, 	17.9f,	-117.9f), 	new Vector3(-58.6f,	17.9f, -121),		new Vector3(-54.4f, 	17.9f, -120.4f), 	new Vector3(-55.5f, 	17.9f, -114.2f)},
			{new Vector3(0,		87.7f,	0), 	new Vector3(65.2f,	 	10.1f,	-134.7f), 	new Vector3(68.3f,	 	10.1f,	-137.3f), 	new Vector3(71.6f,		10.1f, -134.5f),	new Vector3(71.3f, 		10.1f, -130.1f), 	new Vector3(65.1f, 		10.1f, -130.9f)},
			{new Vector3(0,		272f,	0), 	new Vector3(-137.2f, 	22.8f,	-170.2f), 	new Vector3(-140,		22.8f,	-167.4f), 	new Vector3(-143.6f,	22.8f, -170),		new Vector3(-143.6f, 	22.8f, -174.3f), 	new Vector3(-137.3f, 	22.8f, -174)},
			{new Vector3(0,		180f,	0), 	new Vector3(-14.1f, 	15.8f,	-47.1f),	new Vector3(-16.9f, 	15.8f, 	-50),		new Vector3(-14.2f,		15.8f, -53.5f), 	new Vector3(-9.9f, 		15.8f, -53.4f), 	new Vector3(-10.3f, 	15.8f, -47.1f)}
	};
	public static void ToogleSound()
	{
		mute = !mute;
	}
	
	public static void ToogleLanguage()
	{
        // 1 becomes 0, and any other value becomes 1.
        lingua = lingua == 1 ? 0 : 1;
	}
	
	public static void CompleteLevel()
	{
		int loadTo = level + 1;
        // A level is saved only if it beats the stored progress and is within maxLevel. Finishing
        // level 3 with maxLevelPlayed 3 saves 4, and finishing level 9 saves nothing because 10
        // exceeds maxLevel.
        if (loadTo > maxLevelPlayed && loadTo <= maxLevel)
        {
			PlayerPrefs.SetInt("level", loadTo);
			maxLevelPlayed = loadTo;
		}
	}
	
}
