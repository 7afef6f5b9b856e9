/*
 * Copies the stars and the unlocked level between GameSaveData and PlayerPrefs. Before any save,
 * loading gives 0 stars and level 1 unlocked.
 */
using UnityEngine;

/// <summary>
/// Reads and writes GameSaveData through PlayerPrefs.
/// </summary>
public class GameDataHelper
{
    private const string STARS_KEY = "stars";

    public static void LoadProgress()
    {
        GameSaveData.Instance.Stars = PlayerPrefs.GetInt(STARS_KEY, 0);
        GameSaveData.Instance.unlockLevel = PlayerPrefs.GetInt(AppConstants.LEVEL_COUNTER_TO_UNLOCK, 1);
    }

    public static void SaveProgress()
    {
        PlayerPrefs.SetInt(STARS_KEY, GameSaveData.Instance.Stars);
        PlayerPrefs.SetInt(AppConstants.LEVEL_COUNTER_TO_UNLOCK, GameSaveData.Instance.unlockLevel);
    }
}
