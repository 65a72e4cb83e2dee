using UnityEngine;

/// <summary>
/// Level progress, kept in PlayerPrefs: the highest unlocked level (1 on a fresh install) and the level
/// chosen to play (1 when none). The level-selection screen writes CurrentKey.
/// </summary>
public class prefs1
{
	public const string LevelKey = "LevelNumber", CurrentKey = "LevelNumberCURRENT";

	public static int GetLevelNumber()
	{
		return PlayerPrefs.GetInt(LevelKey, 1);
	}

	public static void SetLevelNumber(int level)
	{
		PlayerPrefs.SetInt(LevelKey, level);
	}

	public static int GetLevelNumberCURRENT()
	{
		return PlayerPrefs.GetInt(CurrentKey, 1);
	}
}
