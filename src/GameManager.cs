using UnityEngine;

/// <summary>
/// State shared by every scene through Singleton&lt;GameManager&gt;.Instance: the game state and mode,
/// the chosen level and player, the objectives left, the level's result and the settings.
/// </summary>
public class GameManager
{
    public GAMESTATE gamestate;
    public MODE gameMode;
    public bool initialized;
    public bool sessionStatus;
    public int currentLevel;
    public int currentPlayer;
    public int currentPlayerIndex;
    public int objectives;
    public string gameStatus;
    public string gameFailReason;
    public bool gameWin;
    public bool canPickUp;
    public bool fuelOutIndication;
    public bool soundOff;
    public bool isTilt;
    public bool isSteering;
    public GameObject mainCamera;
    public GameObject animationCamera;

    /// <summary>
    /// One objective is done; the scene's GameController checks whether the level is won.
    /// </summary>
    public void TaskComplete()
    {
        objectives--;
        LevelCheck(0);
    }

    /// <summary>
    /// The level is lost; the scene's GameController shows the fail dialog.
    /// </summary>
    public void GameLoose(int reasonIndex = 0)
    {
        gameStatus = "Loose";
        gamestate = GAMESTATE.GAMEFAIL_STATE;
        LevelCheck(reasonIndex);
    }

    private void LevelCheck(int reasonIndex)
    {
        GameController gameController = Object.FindObjectOfType<GameController>();
        if (gameController)
        {
            gameController.LevelCheck(reasonIndex);
        }
    }
}
