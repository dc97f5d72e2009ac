// The start: does only what the Unity player would (see Host). It loads the first scene, starts a
// base game as the menu's New Game does, or resumes the saved one as Continue does, prints what the
// game reports, steps frames and quits, which saves the match. Run it again and it resumes.
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using Game.GameCommon;
using Logic;
using UnityEngine;

string Names(IEnumerable<CardId> ids) => string.Join(", ", ids.Select(id => $"{id.Color} {id.Type}"));
GameEventManager.OnDrawHand += hand => Console.WriteLine("Hand dealt: " + Names(hand));
GameEventManager.OnResumeGame += state => Console.WriteLine("Hand rebuilt: "
    + Names(((GameState)state).Hand.cardArray.Where(c => !c.IsBlank()).Select(c => c.ID)));
GameEventManager.OnDraw += id => Console.WriteLine("Drawn: " + Names(new[] { id }));
GameEventManager.OnDeckCount += n => Console.WriteLine("Deck: " + n);
GameEventManager.OnNightmareCount += n => Console.WriteLine("Nightmares in deck: " + n);
GameEventManager.OnDeadEndCount += n => Console.WriteLine("Dead ends in deck: " + n);

Host.LoadFirstScene();
bool resumed = Host.StartOrContinue();
Console.WriteLine(resumed ? "Continue: the saved match " + SaveLoadGame.CheckSavedGameMatchID()
                          : "New game: match " + GameSettings.Instance.MatchID);
Host.Run(90);
PlayerLoop.Quit();
Console.WriteLine("Quit: the match is saved in " + Application.persistentDataPath);
