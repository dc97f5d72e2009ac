// The start: does only what the Unity player would. It loads the first scene, fills each loaded
// scene's root objects (scenes are not written: their content is not here), starts a base game as
// the menu's New Game leads to it, or resumes the saved one as Continue does, prints what the
// game reports, steps frames and quits, which saves the match. Run it again and it resumes.
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using Game;
using Game.GameCommon;
using Logic;
using UnityEngine;
using UnityEngine.SceneManagement;

const float FRAME = 1f / 30f;

SceneManager.sceneLoaded += (scene, mode) =>
{
    if (scene.name == "MainMenu")
        new GameObject("AppStart").AddComponent<AppStart>();
    else if (scene.name == "Game" + DeviceInfo.Instance.Orientation)
        new GameObject("GameManager").AddComponent<GameManager>();
};

string Names(IEnumerable<CardId> ids) => string.Join(", ", ids.Select(id => $"{id.Color} {id.Type}"));
GameEventManager.OnDrawHand += hand => Console.WriteLine("Hand dealt: " + Names(hand));
GameEventManager.OnResumeGame += state => Console.WriteLine("Hand rebuilt: "
    + Names(((GameState)state).Hand.cardArray.Where(c => !c.IsBlank()).Select(c => c.ID)));
GameEventManager.OnDraw += id => Console.WriteLine("Drawn: " + Names(new[] { id }));
GameEventManager.OnDeckCount += n => Console.WriteLine("Deck: " + n);
GameEventManager.OnNightmareCount += n => Console.WriteLine("Nightmares in deck: " + n);
GameEventManager.OnDeadEndCount += n => Console.WriteLine("Dead ends in deck: " + n);

SceneManager.LoadScene("MainMenu");
PlayerLoop.Step(FRAME);

// Continue when a match is saved, else New Game with no expansion.
GameSettings.Instance.IsTutorial = false;
GameSettings.Instance.IsTutorialFreePlay = false;
if (SaveLoadGame.HasSavedGame())
{
    Console.WriteLine("Continue: the saved match " + SaveLoadGame.CheckSavedGameMatchID());
}
else
{
    GameSettings.Instance.TutorialToFreePlayTransition = false;
    GameSettings.Instance.SetNewMatchID();
    AmplitudeOnirim.SendMatchStart("main", GameSettings.Instance.MatchID, false, false, false, false, false);
    Console.WriteLine("New game: match " + GameSettings.Instance.MatchID);
}
GameSettings.Instance.IsGlyphGame = false;
GameSettings.Instance.IsCrossroadsGame = false;
GameSettings.Instance.IsIntersectionGame = false;
GameSettings.Instance.IsOniverseGame = false;
GameSettings.Instance.IsScoreAttack = false;
SceneManager.LoadScene("Game" + DeviceInfo.Instance.Orientation);

for (int i = 0; i < 90; i++)
    PlayerLoop.Step(FRAME);
PlayerLoop.Quit();
Console.WriteLine("Quit: the match is saved in " + Application.persistentDataPath);
