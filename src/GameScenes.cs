/// <summary>
/// Scenes of the game, from the splash screen through the menus to gameplay.
/// </summary>
public enum GameScenes
{
    Splash = 0,
    MainMenu = 1,
    LevelSelection = 2,
    PlayerSelection = 3,
    GamePlay = 4
}
