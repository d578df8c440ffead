/// <summary>
/// States of the game flow, from Splash through Gameplay and Pause to Gameover.
/// </summary>
public enum GamePlayState
{
    Splash,
    MainMenu,
    Gameplay,
    Pause,
    Tutorial,
    Gameover,
    Intermediate,
}
