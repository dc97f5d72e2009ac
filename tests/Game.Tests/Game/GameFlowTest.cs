using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using Common;
using Game.GameCommon;
using Logic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Game.Tests.GameFlow
{
    /// <summary>
    /// A match as the program runs it: the first scene with the start class, the settings the
    /// menu sets, the game scene with its GameManager, frames stepped by the player loop. Every
    /// event GameEventManager raises is recorded; cards are laid out on the table of the running
    /// match.
    /// </summary>
    public abstract class GameFlowTest : IDisposable
    {
        private readonly List<KeyValuePair<FieldInfo, Delegate>> m_listeners = new List<KeyValuePair<FieldInfo, Delegate>>();
        private readonly List<KeyValuePair<string, object[]>> m_events = new List<KeyValuePair<string, object[]>>();

        protected GameFlowTest()
        {
            World.Fresh();
            MethodInfo record = typeof(GameFlowTest).GetMethod(nameof(Record), BindingFlags.Instance | BindingFlags.NonPublic);
            foreach (FieldInfo field in typeof(GameEventManager).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                ParameterExpression[] parameters = field.FieldType.GetMethod("Invoke").GetParameters().Select(p => Expression.Parameter(p.ParameterType)).ToArray();
                Expression call = Expression.Call(Expression.Constant(this), record, Expression.Constant(field.Name),
                    Expression.NewArrayInit(typeof(object), parameters.Select(p => Expression.Convert(p, typeof(object)))));
                Delegate listener = Expression.Lambda(field.FieldType, call, parameters).Compile();
                field.SetValue(null, Delegate.Combine((Delegate)field.GetValue(null), listener));
                m_listeners.Add(new KeyValuePair<FieldInfo, Delegate>(field, listener));
            }
            UnityEngine.Random.InitState(1);
            Host.LoadFirstScene();
        }

        public void Dispose()
        {
            World.End();
            foreach (KeyValuePair<FieldInfo, Delegate> listener in m_listeners)
            {
                listener.Key.SetValue(null, Delegate.Remove((Delegate)listener.Key.GetValue(null), listener.Value));
            }
        }

        private void Record(string name, object[] args)
        {
            m_events.Add(new KeyValuePair<string, object[]>(name, args));
        }

        /// <summary>
        /// The arguments of each time the event was raised, oldest first.
        /// </summary>
        protected List<object[]> Sent(string eventName)
        {
            return m_events.Where(e => e.Key == eventName).Select(e => e.Value).ToList();
        }

        protected static GameState State
        {
            get { return GameManager.Instance.GameState; }
        }

        /// <summary>
        /// New Game on the Play screen (MainMenuController.StartNewGame and StartGame), then the
        /// game scene loads and deals.
        /// </summary>
        protected static GameState NewGame(bool glyphs = false, bool crossroads = false, bool intersection = false, bool oniverse = false, bool scoreAttack = false)
        {
            GameSettings settings = GameSettings.Instance;
            settings.IsTutorial = settings.IsTutorialFreePlay = settings.TutorialToFreePlayTransition = false;
            settings.SetNewMatchID();
            AmplitudeOnirim.SendMatchStart("main", settings.MatchID, glyphs, crossroads, intersection, oniverse, scoreAttack);
            settings.IsGlyphGame = glyphs;
            settings.IsCrossroadsGame = crossroads;
            settings.IsIntersectionGame = intersection;
            settings.IsOniverseGame = oniverse;
            settings.IsScoreAttack = scoreAttack;
            SceneManager.LoadScene("GamePortrait");
            Host.Run(2);
            return State;
        }

        /// <summary>
        /// Back to the main menu from the in-game menu (GameMenuController: the match is saved,
        /// the events reset, the menu loaded), then Continue (MainMenuController.OnResumeGameClicked).
        /// </summary>
        protected GameState LeaveAndContinue()
        {
            GameEventManager.DispatchExitGame();
            GameEventManager.Instance.Reset();
            SceneManager.LoadScene("MainMenu");
            Host.Run(1);
            m_events.Clear();

            GameSettings settings = GameSettings.Instance;
            settings.IsTutorial = settings.IsTutorialFreePlay = false;
            settings.IsGlyphGame = settings.IsCrossroadsGame = settings.IsIntersectionGame = settings.IsOniverseGame = settings.IsScoreAttack = false;
            SceneManager.LoadScene("GamePortrait");
            Host.Run(2);
            return State;
        }

        /// <summary>
        /// A card of this kind taken from the deck, else from the hand, else made (a denizen the
        /// match left out).
        /// </summary>
        protected static Card Take(CardColor color, CardType type, CardExpansion expansion = CardExpansion.Vanilla)
        {
            Predicate<Card> kind = c => c.ID.Color == color && c.ID.Type == type && c.ID.Expansion == expansion;
            Card card = State.Deck.cardList.Find(kind);
            if (card != null)
            {
                State.Deck.cardList.Remove(card);
                return card;
            }
            card = State.Hand.GetCards().Find(kind);
            if (card != null)
            {
                State.Hand.RemoveCard(card);
                return card;
            }
            return new Card(color, type, expansion);
        }

        /// <summary>
        /// The regular slots hold these cards; the cards they held go under the deck.
        /// </summary>
        protected static void Hold(params Card[] cards)
        {
            for (int i = 0; i < Hand.MAX_STANDARD_HAND_SIZE; ++i)
            {
                Card held = State.Hand.PopCardAt(i);
                if (!held.IsBlank())
                {
                    State.Deck.AddBottom(held);
                }
            }
            foreach (Card card in cards)
            {
                State.Hand.AddCardInHand(card);
            }
        }

        /// <summary>
        /// Puts the cards on the deck, the first one on top.
        /// </summary>
        protected static void OnTop(params Card[] topFirst)
        {
            for (int i = topFirst.Length - 1; i >= 0; --i)
            {
                State.Deck.AddTop(topFirst[i]);
            }
        }

        /// <summary>
        /// The deck's cards from the top down.
        /// </summary>
        protected static List<Card> FromTop(int count)
        {
            return Enumerable.Reverse(State.Deck.cardList).Take(count).ToList();
        }

        /// <summary>
        /// Drags the cards to the labyrinth one after the other, a frame apart so the hand refills.
        /// </summary>
        protected static void Play(params Card[] cards)
        {
            for (int i = 0; i < cards.Length; ++i)
            {
                if (i > 0)
                {
                    Host.Run(1);
                }
                GameEventManager.DispatchPlay(cards[i].ID);
            }
        }

        /// <summary>
        /// A rallied denizen as the denizen panel shows it, ready to use its power, and its card.
        /// </summary>
        protected static RalliedDenizen Rally(CardType type, out Card card)
        {
            card = Take(CardColor.None, type, CardExpansion.Oniverse);
            State.RalliedDenizens.Add(card);
            GameObject view = new GameObject(type.ToString());
            view.AddComponent<CardIdentity>().Identity = card.ID;
            view.AddComponent<Button>();
            RalliedDenizen denizen = view.AddComponent<RalliedDenizen>();
            denizen.Init(type);
            return denizen;
        }

        protected static bool Unlocked(AchievementType type)
        {
            return PlayerPrefs.GetInt("Achievement" + type + "Unlocked", 0) == 1;
        }
    }
}
