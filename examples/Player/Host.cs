using Common;
using Game;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// What the Unity player does for the game, in few lines: scenes are not written, so it fills a
/// loaded scene's root objects (the start class and the analytics in MainMenu, the GameManager in
/// the game scene), and it starts a match the way the menu's New Game or Continue button leads to it.
/// </summary>
public static class Host
{
    public const float FRAME = 1f / 30f;
    private static bool m_installed;

    public static void LoadFirstScene()
    {
        if (!m_installed)
        {
            m_installed = true;
            SceneManager.sceneLoaded += (scene, mode) =>
            {
                if (scene.name == "MainMenu")
                {
                    new GameObject("AppStart").AddComponent<AppStart>();
                    // Stands in for the scene's loading screen, whose Awake starts the analytics.
                    AmplitudeOnirim.Init();
                }
                else if (scene.name == "Game" + DeviceInfo.Instance.Orientation)
                    new GameObject("GameManager").AddComponent<GameManager>();
            };
        }
        SceneManager.LoadScene("MainMenu");
        PlayerLoop.Step(FRAME);
    }

    /// <summary>
    /// Continue when a match is saved, else New Game with no expansion; then the game scene loads.
    /// Returns whether the saved match is resumed.
    /// </summary>
    public static bool StartOrContinue()
    {
        bool resume = SaveLoadGame.HasSavedGame();
        GameSettings.Instance.IsTutorial = false;
        GameSettings.Instance.IsTutorialFreePlay = false;
        if (!resume)
        {
            GameSettings.Instance.TutorialToFreePlayTransition = false;
            GameSettings.Instance.SetNewMatchID();
            AmplitudeOnirim.SendMatchStart("main", GameSettings.Instance.MatchID, false, false, false, false, false);
        }
        GameSettings.Instance.IsGlyphGame = false;
        GameSettings.Instance.IsCrossroadsGame = false;
        GameSettings.Instance.IsIntersectionGame = false;
        GameSettings.Instance.IsOniverseGame = false;
        GameSettings.Instance.IsScoreAttack = false;
        SceneManager.LoadScene("Game" + DeviceInfo.Instance.Orientation);
        return resume;
    }

    public static void Run(int frames)
    {
        for (int i = 0; i < frames; i++)
            PlayerLoop.Step(FRAME);
    }
}
