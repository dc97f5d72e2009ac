/*
 * A developer cheat panel that is hidden on load and then driven by UI buttons. Its list view lets
 * the tester win or lose the game at once, burn cards from the deck, toggle expansion unlock
 * flags, reset achievements and push a test score. Two pickers spawn card visuals under
 * cardsParent and turn each one into a button. A click acts on
 * GameManager.Instance.GameState.Deck, either moving a matching card to the end of cardList or
 * opening a matching door, and then clears and hides the picker.
 */
using Common;
using Game;
using Game.GameCommon;
using Logic;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

public class CheatPanelController : MonoBehaviour
{
    [SerializeField]
    private GameObject cheatsList;

    [SerializeField]
    private List<CheatUnlockButton> unlockButtons;

    [SerializeField]
    private Transform cardsParent;

    /// <summary>
    /// Deactivates the whole panel object when it loads, so the panel stays hidden until something
    /// else activates it.
    /// </summary>
    private void Awake()
    {
        gameObject.SetActive(false);
    }

    public void OpenCheatPanel()
    {
        cheatsList.SetActive(true);
    }

    public void CloseCheatPanel()
    {
        cheatsList.SetActive(false);
    }

    /// <summary>
    /// Sets each button's label from the stored unlock flag that matches its expansion. Buttons
    /// whose expansion is not Glyphs, Crossroads or Oniverse are left unchanged.
    /// </summary>
    private void InitUnlockButtons()
    {
        foreach (var button in unlockButtons)
        {
            switch (button.expansion)
            {
                case DLCEnum.Glyphs:
                    InitUnlockButton(button, UserPreferences.GetGlyphsUnlocked(), DLCEnum.Glyphs); break;
                case DLCEnum.Crossroads:
                    InitUnlockButton(button, UserPreferences.GetCrossroadsUnlocked(), DLCEnum.Crossroads); break;
                case DLCEnum.Oniverse:
                    InitUnlockButton(button, UserPreferences.GetOniverseUnlocked(), DLCEnum.Oniverse); break;
            }
        }

    }

    /// <summary>
    /// The label offers the opposite of the current state. An unlocked Glyphs gives "lock Glyphs",
    /// and a locked one gives "unlock Glyphs".
    /// </summary>
    private void InitUnlockButton(CheatUnlockButton button, bool alreadyUnlocked, DLCEnum expansion)
    {
        Debug.Log("init " + expansion);
        string message = alreadyUnlocked ? string.Empty : "un";

        message += "lock " + expansion.ToString();
        button.button.GetComponentInChildren<Text>().text = message;
    }

    /// <summary>
    /// Ends the game as a win and then hides the cheat list. LoseGame does the same with a loss.
    /// </summary>
    public void WinGame()
    {
        GameManager.Instance.EndGame(true);
        CloseCheatPanel();
    }

    public void LoseGame()
    {
        GameManager.Instance.EndGame(false);
        CloseCheatPanel();
    }

    public void MoveCardToTheTop()
	{
        InitMoveCardButtons();
    }

    /// <summary>
    /// Shows the picker and spawns one clickable card for each listed identity. Nothing is cleared
    /// first, so calling this again before a pick adds a second full set under cardsParent.
    /// </summary>
    public void InitMoveCardButtons()
    {
        cardsParent.gameObject.SetActive(true);

        // Oniverse cards
        AddCardMoveableToTheTop(new CardId(CardColor.None, CardType.Architect, CardExpansion.Oniverse));
        AddCardMoveableToTheTop(new CardId(CardColor.None, CardType.ChromaticChaos, CardExpansion.Oniverse));
        AddCardMoveableToTheTop(new CardId(CardColor.None, CardType.Cyclobot, CardExpansion.Oniverse));
        AddCardMoveableToTheTop(new CardId(CardColor.None, CardType.HammerBird, CardExpansion.Oniverse));
        AddCardMoveableToTheTop(new CardId(CardColor.None, CardType.HarpoonHunter, CardExpansion.Oniverse));
        AddCardMoveableToTheTop(new CardId(CardColor.None, CardType.Mirror, CardExpansion.Oniverse));
        AddCardMoveableToTheTop(new CardId(CardColor.None, CardType.SquirrelSpies, CardExpansion.Oniverse));
        AddCardMoveableToTheTop(new CardId(CardColor.None, CardType.TreasureKeeper, CardExpansion.Oniverse));

        AddCardMoveableToTheTop(new CardId(CardColor.Crossroad, CardType.Door, CardExpansion.Oniverse));

        // Crossroads cards
        AddCardMoveableToTheTop(new CardId(CardColor.Crossroad, CardType.Key, CardExpansion.Crossroads));
        AddCardMoveableToTheTop(new CardId(CardColor.Crossroad, CardType.Sun, CardExpansion.Crossroads));
        AddCardMoveableToTheTop(new CardId(CardColor.Crossroad, CardType.Moon, CardExpansion.Crossroads));

        AddCardMoveableToTheTop(new CardId(CardColor.None, CardType.DeadEnd, CardExpansion.Crossroads));

        // Vanilla cards
        AddCardMoveableToTheTop(new CardId(CardColor.None, CardType.Nightmare));

        AddCardMoveableToTheTop(new CardId(CardColor.Red, CardType.Sun));
        AddCardMoveableToTheTop(new CardId(CardColor.Green, CardType.Sun));
        AddCardMoveableToTheTop(new CardId(CardColor.Blue, CardType.Sun));
        AddCardMoveableToTheTop(new CardId(CardColor.Brown, CardType.Sun));

        AddCardMoveableToTheTop(new CardId(CardColor.Red, CardType.Moon));
        AddCardMoveableToTheTop(new CardId(CardColor.Green, CardType.Moon));
        AddCardMoveableToTheTop(new CardId(CardColor.Blue, CardType.Moon));
        AddCardMoveableToTheTop(new CardId(CardColor.Brown, CardType.Moon));

        AddCardMoveableToTheTop(new CardId(CardColor.Red, CardType.Key));
        AddCardMoveableToTheTop(new CardId(CardColor.Green, CardType.Key));
        AddCardMoveableToTheTop(new CardId(CardColor.Blue, CardType.Key));
        AddCardMoveableToTheTop(new CardId(CardColor.Brown, CardType.Key));

        AddCardMoveableToTheTop(new CardId(CardColor.Red, CardType.Door));
        AddCardMoveableToTheTop(new CardId(CardColor.Green, CardType.Door));
        AddCardMoveableToTheTop(new CardId(CardColor.Blue, CardType.Door));
        AddCardMoveableToTheTop(new CardId(CardColor.Brown, CardType.Door));

        // Glyphs cards
        AddCardMoveableToTheTop(new CardId(CardColor.Red, CardType.Glyph, CardExpansion.Glyphs));
        AddCardMoveableToTheTop(new CardId(CardColor.Green, CardType.Glyph, CardExpansion.Glyphs));
        AddCardMoveableToTheTop(new CardId(CardColor.Blue, CardType.Glyph, CardExpansion.Glyphs));
        AddCardMoveableToTheTop(new CardId(CardColor.Brown, CardType.Glyph, CardExpansion.Glyphs));
    }

    public void UnlockDoorClicked()
    {
        InitUnlockDoorsButtons();
    }

    /// <summary>
    /// Spawns the five door cards that can be opened directly from the deck: the Oniverse crossroad
    /// door and the four coloured base doors.
    /// </summary>
    public void InitUnlockDoorsButtons()
    {
        cardsParent.gameObject.SetActive(true);

        // Oniverse cards
        AddDoorToUnlock(new CardId(CardColor.Crossroad, CardType.Door, CardExpansion.Oniverse));

        // Vanilla cards
        AddDoorToUnlock(new CardId(CardColor.Red, CardType.Door));
        AddDoorToUnlock(new CardId(CardColor.Green, CardType.Door));
        AddDoorToUnlock(new CardId(CardColor.Blue, CardType.Door));
        AddDoorToUnlock(new CardId(CardColor.Brown, CardType.Door));
    }

    /// <summary>
    /// Builds one picker entry. blocksRaycasts is turned on so the added Button can receive clicks,
    /// and HandDraggable is removed so the card cannot be dragged like a hand card.
    /// </summary>
    private void AddCardMoveableToTheTop(CardId cardId)
    {
        Transform card = CardSpawner.Spawn(cardId, cardsParent);
        card.GetComponent<CanvasGroup>().blocksRaycasts = true;
        if (card.GetComponent<HandDraggable>() != null)
        {
            Destroy(card.GetComponent<HandDraggable>());
        }
        card.gameObject.AddComponent<Button>()
            .onClick.AddListener(() =>
                {
                    // Matches on colour and type only and ignores the expansion. Crossroad Sun
                    // from Crossroads therefore picks the first deck card with that colour and
                    // type, whatever its expansion.
                    var gameCard = GameManager.Instance.GameState.Deck.cardList.Find((c) => (c.ID.Color == cardId.Color && c.ID.Type == cardId.Type));
                    if (gameCard != null)
                    {
                        // Removing and then re-adding the card moves it to the end of cardList
                        // without changing the deck size.
                        GameManager.Instance.GameState.Deck.cardList.Remove(gameCard);
                        GameManager.Instance.GameState.Deck.cardList.Add(gameCard);
                    }
                    else
                    {
                        PopupsController.Instance.ShowMultipleChoicePopup("ZONK", "Card not found in the remaining deck. Either all were already discarded or you're playing with the wrong expansions enabled.", "OK", EPopupQueue.Low, () => { }, true);
                    }
                        
                    // Every click, found or not, destroys all spawned picker cards and hides the
                    // picker. Unity defers Destroy to the end of the frame, so the loop over the
                    // children is not disturbed while it runs.
                    foreach (Transform child in cardsParent)
                    {
                        Destroy(child.gameObject);
                    }
                    cardsParent.gameObject.SetActive(false);
                });
    }

    /// <summary>
    /// Builds a picker entry like AddCardMoveableToTheTop, but a click opens the matching door
    /// instead of moving it.
    /// </summary>
    private void AddDoorToUnlock(CardId cardId)
    {
        Transform card = CardSpawner.Spawn(cardId, cardsParent);
        card.GetComponent<CanvasGroup>().blocksRaycasts = true;
        if (card.GetComponent<HandDraggable>() != null)
        {
            Destroy(card.GetComponent<HandDraggable>());
        }
        card.gameObject.AddComponent<Button>()
            .onClick.AddListener(() =>
                {
                    var gameCard = GameManager.Instance.GameState.Deck.cardList.Find((c) => (c.ID.Color == cardId.Color && c.ID.Type == cardId.Type));
                    if (gameCard != null)
                    {
                        // The door leaves the deck first, so the emptiness check sees the reduced
                        // deck. Only then are the last-card event and the unlock event sent, in
                        // that order, and the door is recorded in OpenedDoors.
                        GameManager.Instance.GameState.Deck.cardList.Remove(gameCard);
                        if (GameManager.Instance.GameState.Deck.IsEmpty())
                        {
                            GameEventManager.DispatchIsLastCardOfDeck();
                        }
                        GameEventManager.DispatchUnlockFromDeck(gameCard.ID);
                        GameManager.Instance.GameState.OpenedDoors.Add(gameCard);
                    }
                    else
                    {
                        // Nothing in the deck is changed when no matching door remains. The popup
                        // only reports the miss.
                        PopupsController.Instance.ShowMultipleChoicePopup("ZONK", "Door not found in the remaining deck. Either all were already opened or you're playing with the wrong expansions enabled.", "OK", EPopupQueue.Low, () => { }, true);
                    }

                    foreach (Transform child in cardsParent)
                    {
                        Destroy(child.gameObject);
                    }
                    cardsParent.gameObject.SetActive(false);
                });
    }

	/// <summary>
	/// Removes ten cards from the top, but only while more than ten remain, so the deck is never
	/// emptied this way. With 11 cards, 1 is left. With exactly 10, nothing happens.
	/// </summary>
	public void Remove20FromTheTop()
	{
		if(GameManager.Instance.GameState.Deck.Count() > 10)
		{
			for(int i = 0; i < 10; i++)
			{
				GameManager.Instance.GameState.Deck.RemoveFromDeck(GameManager.Instance.GameState.Deck.GetTop().ID);
			}
            // After the removals, listeners receive the last-card event if it applies and then the
            // new deck count.
            if (GameManager.Instance.GameState.Deck.IsEmpty())
            {
                GameEventManager.DispatchIsLastCardOfDeck();
            }
            GameEventManager.DispatchDeckCount(GameManager.Instance.GameState.Deck.Count());
		}
	}

    /// <summary>
    /// expansion is the DLCEnum value passed as an int from the UI. Values outside the three cases
    /// are ignored.
    /// </summary>
    public void ToggleUnlockExpansion(int expansion)
    {
        Debug.Log("unlock " + expansion);
        switch ((Common.DLCEnum)expansion)
        {
            case DLCEnum.Glyphs:
                {
                    UserPreferences.SetGlyphsUnlocked(!UserPreferences.GetGlyphsUnlocked());
                    // unlockButtons must be ordered so that index expansion - 1 holds this
                    // expansion's button, which assumes the enum values start at 1 in list order.
                    // The label is rebuilt from the flag read back after the toggle.
                    InitUnlockButton(unlockButtons[expansion - 1], UserPreferences.GetGlyphsUnlocked(), (Common.DLCEnum)expansion);
                }
                break;
            case DLCEnum.Crossroads:
                {
                    UserPreferences.SetCrossroadsUnlocked(!UserPreferences.GetCrossroadsUnlocked());
                    InitUnlockButton(unlockButtons[expansion - 1], UserPreferences.GetCrossroadsUnlocked(), (Common.DLCEnum)expansion);
                }
                break;
            case DLCEnum.Oniverse:
                {
                    UserPreferences.SetOniverseUnlocked(!UserPreferences.GetOniverseUnlocked());
                    InitUnlockButton(unlockButtons[expansion - 1], UserPreferences.GetOniverseUnlocked(), (Common.DLCEnum)expansion);
                }
                break;
        }
    }

    public void ResetLocalAchievements()
    {
        AchievementsManager.Instance.ResetAllAchievements();
    }

    public void ResetSteamAchievements()
    {
    }

	public void UploadScore()
	{
		// Records 100 as the best score and clears the native-published flag before publishing, so
		// the stored state shows a score that is not yet uploaded.
		UserStatistics.SetBestScore(100);
		UserStatistics.SetBestScorePublishedNative(false);
		AchievementsManager.Instance.PublishScore(100, "YOUR_LEADERBOARD_ID");
	}

	public void ShowScores()
	{
        // Opens the leaderboard UI of Unity's active Social platform.
        Social.ShowLeaderboardUI();
    }

	public void IncrementFakeAchievement()
	{
    }
}
