/// <summary>
/// Game states, from the main menu through player and level selection, play and pause, to fail or
/// win.
/// </summary>
public enum GAMESTATE
{
    MAINMENU_STATE = 0,
    PLAYERSELECTION_STATE = 1,
    LEVELSELECTION_STATE = 2,
    GAMEPLAYSTART_STATE = 3,
    GAMEPAUSE_STATE = 4,
    GAMEFAIL_STATE = 5,
    GAMEWIN_STATE = 6
}
