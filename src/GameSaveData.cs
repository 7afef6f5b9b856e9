/// <summary>
/// The player's progress: the coins won as stars and the highest unlocked level (1 until a level is
/// won). GameDataHelper loads and saves it.
/// </summary>
public class GameSaveData
{
    public int Stars;
    public int unlockLevel = 1;

    public static GameSaveData Instance
    {
        get { return Singleton<GameSaveData>.Instance; }
    }
}
