using System;
using System.Collections.Generic;
using System.Linq;
using Game.GameCommon;

namespace Logic
{
    /// <summary>
    /// One match: its settings, its piles and the rules that move cards between them. GameManager
    /// (TutorialManager in the tutorial) is its only writer; the view reads it and learns of
    /// changes through GameEventManager. The whole object is saved by SaveLoadGame.
    /// </summary>
    [Serializable]
    public class GameState
    {
        private const int BASE_DOORS = 8;
        private const int GLYPH_DOORS = 4;
        private const int ONIVERSE_DOORS = 1;

        private const int KEY_DOOR_SCORE = 100;
        private const int CROSSROAD_KEY_DOOR_SCORE = 150;
        private const int INCANTATION_DOOR_SCORE = 200;
        private const int CHAINED_SERIES_SCORE = 100;
        private const int INTERSECTION_CROSSROAD_SCORE = 30;
        private const int TIME_BONUS = 600;
        private const float TIME_BONUS_LOSS_PER_SECOND = 0.5f;
        private const int CARDS_BONUS = 7600;

        // Ways a door was opened, as bits of AchievementsHelpfulData.OpeningWaysByColor.
        private const int OPENED_BY_KEY = 1;
        private const int OPENED_BY_SEQUENCE = 2;
        private const int OPENED_BY_INCANTATION = 4;

        private static readonly CardColor[] DOOR_COLORS = { CardColor.Red, CardColor.Blue, CardColor.Green, CardColor.Brown };

        private string m_matchId;
        private bool m_isTutorialFreePlay;
        private bool m_isGlyphGame;
        private bool m_isCrossroadsGame;
        private bool m_isIntersectionGame;
        private bool m_isOniverseGame;
        private bool m_isScoreAttack;

        private FlowState m_flow = FlowState.BeginState;
        private int m_turn;
        private bool m_firstUnlockFromDeck;
        private float m_timeInGame;
        private int m_score;
        private int m_cardsInDeckAtStart;

        private Deck m_deck = new Deck();
        private Hand m_hand = new Hand();
        private List<Card> m_prophecy = new List<Card>();
        private List<Card> m_discardPile = new List<Card>();
        private List<Card> m_limbo = new List<Card>();
        private List<Card> m_labyrinth = new List<Card>();
        private List<Card> m_openedDoors = new List<Card>();
        private List<Card> m_ralliedDenizens = new List<Card>();
        private AchievementsHelpfulData m_achievementsHelpfulData = new AchievementsHelpfulData();

        // The last series matched in the labyrinth, and how many series were chained before it
        // with no card in between (of any colour, and of its colour).
        private CardColor m_lastSeriesColor = CardColor.None;
        private int m_seriesChain;
        private int m_colorChain;

        // The nightmare the previous Mirror sent to limbo, to tell when two Mirrors stop the same one.
        private int m_previousNightmareMirrored;

        /// <summary>
        /// Used when a saved match is loaded.
        /// </summary>
        private GameState()
        {
        }

        /// <summary>
        /// A new match: its unshuffled deck, an empty hand and empty piles, in BeginState.
        /// isTutorial is not kept: nothing reads it back. Intersection is a Crossroads variant, so
        /// only a Crossroads match is an Intersection one.
        /// </summary>
        public GameState(string matchId, bool isTutorial, bool isTutorialFreePlay, bool isGlyphGame, bool isCrossroadsGame,
                         bool isIntersectionGame, bool isOniverseGame, bool isScoreAttack)
        {
            m_matchId = matchId;
            m_isTutorialFreePlay = isTutorialFreePlay;
            m_isGlyphGame = isGlyphGame;
            m_isCrossroadsGame = isCrossroadsGame;
            m_isIntersectionGame = isCrossroadsGame && isIntersectionGame;
            m_isOniverseGame = isOniverseGame;
            m_isScoreAttack = isScoreAttack;

            m_deck = new Deck(isGlyphGame, isCrossroadsGame, isOniverseGame);
            m_cardsInDeckAtStart = m_deck.Count();
        }

        #region Match
        public string MatchID { get { return m_matchId; } }
        public bool IsTutorialFreePlay { get { return m_isTutorialFreePlay; } }
        public bool IsGlyphGame { get { return m_isGlyphGame; } }
        public bool IsCrossroadsGame { get { return m_isCrossroadsGame; } }
        public bool IsIntersectionGame { get { return m_isIntersectionGame; } }
        public bool IsOniverseGame { get { return m_isOniverseGame; } }
        public bool IsScoreAttack { get { return m_isScoreAttack; } }

        public FlowState Flow { get { return m_flow; } }

        public void SetFlow(FlowState flow)
        {
            m_flow = flow;
        }

        public int Turn
        {
            get { return m_turn; }
            set { m_turn = value; }
        }

        /// <summary>
        /// Set by GameManager at the first door taken from the deck.
        /// </summary>
        public bool FirstUnlockFromDeck
        {
            get { return m_firstUnlockFromDeck; }
            set { m_firstUnlockFromDeck = value; }
        }

        /// <summary>
        /// Seconds of play.
        /// </summary>
        public float TimeInGame { get { return m_timeInGame; } }

        public void IncreaseTime(float deltaTime)
        {
            m_timeInGame += deltaTime;
        }

        public AchievementsHelpfulData AchievementsHelpfulData { get { return m_achievementsHelpfulData; } }

        /// <summary>
        /// 8 doors, 4 more with the Glyphs, 1 more with the Oniverse.
        /// </summary>
        private int DoorsToWin()
        {
            return BASE_DOORS + (m_isGlyphGame ? GLYPH_DOORS : 0) + (m_isOniverseGame ? ONIVERSE_DOORS : 0);
        }
        #endregion

        #region Piles
        public Deck Deck { get { return m_deck; } }
        public Hand Hand { get { return m_hand; } }

        /// <summary>
        /// The cards revealed by a prophecy, an incantation, the Squirrel Spies or the Harpoon
        /// Hunter while the player orders them.
        /// </summary>
        public List<Card> Prophecy { get { return m_prophecy; } }

        /// <summary>
        /// The last card is the one on top.
        /// </summary>
        public List<Card> DiscardPile { get { return m_discardPile; } }
        public List<Card> Limbo { get { return m_limbo; } }

        /// <summary>
        /// The played row, in play order.
        /// </summary>
        public List<Card> Labyrinth { get { return m_labyrinth; } }
        public List<Card> OpenedDoors { get { return m_openedDoors; } }
        public List<Card> RalliedDenizens { get { return m_ralliedDenizens; } }

        public bool IsLimboEmpty()
        {
            return m_limbo.Count == 0;
        }

        /// <summary>
        /// Moves every card of the limbo into the deck (unshuffled) and returns how many moved.
        /// </summary>
        public int AddLimboInDeck()
        {
            int amount = m_limbo.Count;
            foreach (Card card in m_limbo)
            {
                m_deck.AddTop(card);
            }
            m_limbo.Clear();
            return amount;
        }

        public int NightmareInProphecyCount()
        {
            return m_prophecy.FindAll(c => c.IsNightmare()).Count;
        }

        public int DeadEndInProphecyCount()
        {
            return m_prophecy.FindAll(c => c.IsDeadEnd()).Count;
        }
        #endregion

        #region Hand
        /// <summary>
        /// Deals the opening hand: cards are drawn until five locations are in hand; the other
        /// cards drawn meanwhile go back into the deck, which is then shuffled. Returns the ids of
        /// the five locations in draw order.
        /// </summary>
        public List<CardId> InitialDraw()
        {
            List<CardId> dealt = new List<CardId>();
            List<Card> setAside = new List<Card>();

            while (dealt.Count < Hand.MAX_STANDARD_HAND_SIZE && !m_deck.IsEmpty())
            {
                Card card = m_deck.DrawTop();
                if (card.IsLocation())
                {
                    card.ID.InHandSinceTurn = m_turn;
                    m_hand.AddCardInHand(card);
                    dealt.Add(card.ID);
                }
                else
                {
                    setAside.Add(card);
                }
            }

            if (setAside.Count > 0)
            {
                setAside.ForEach(m_deck.AddTop);
                m_deck.Shuffle();
            }

            return dealt;
        }

        /// <summary>
        /// Moves the top card of the deck into a free regular slot, whatever it is: a door or a
        /// dream drawn this way waits in the hand until GameManager resolves it.
        /// </summary>
        public Card DrawCard()
        {
            Card card = m_deck.DrawTop();
            card.ID.InHandSinceTurn = m_turn;
            m_hand.AddCardInHand(card);
            return card;
        }

        /// <summary>
        /// Moves the card with this id from any slot of the hand to the discard pile.
        /// </summary>
        public Card DiscardCard(CardId id)
        {
            Card card = m_hand.GetCard(id);
            m_hand.RemoveCard(card);
            m_discardPile.Add(card);
            return card;
        }

        /// <summary>
        /// Takes the pending door, nightmare or denizen out of the hand; the caller decides its
        /// pile. Returns a blank card when there is none.
        /// </summary>
        public Card RemoveInvalidCardFromHand()
        {
            return m_hand.PopInvalidCard();
        }

        /// <summary>
        /// Takes the pending door out of the hand; the caller decides its pile.
        /// </summary>
        public Card RemoveDoorFromHand()
        {
            Card door = m_hand.GetDoor();
            m_hand.RemoveCard(door);
            return door;
        }

        /// <summary>
        /// Discards every card of the regular slots, a pending nightmare included. Treasures stay.
        /// </summary>
        public void DiscardHand()
        {
            for (int i = 0; i < Hand.MAX_STANDARD_HAND_SIZE; ++i)
            {
                if (!m_hand.GetCardAt(i).IsBlank())
                {
                    m_discardPile.Add(m_hand.PopCardAt(i));
                }
            }
        }

        /// <summary>
        /// The dead ends of the regular slots, the ones a hand discard gets rid of.
        /// </summary>
        public List<Card> GetDeadEndsInHand()
        {
            List<Card> deadEnds = new List<Card>();
            for (int i = 0; i < Hand.MAX_STANDARD_HAND_SIZE; ++i)
            {
                if (m_hand.GetCardAt(i).IsDeadEnd())
                {
                    deadEnds.Add(m_hand.GetCardAt(i));
                }
            }
            return deadEnds;
        }
        #endregion

        #region Doors by key
        /// <summary>
        /// True when a key of the hand (treasures included) can open the pending door: one of its
        /// colour, a crossroad key, or any key while the Chromatic Chaos is rallied.
        /// </summary>
        public bool CanUnlockDoorByKey()
        {
            CardId door = m_hand.GetDoor().ID;
            return m_hand.GetColorsOfKeysThatCanUnlockDoor(door, HandSlots.SlotType.Standard).Count > 0
                || m_hand.GetColorsOfKeysThatCanUnlockDoor(door, HandSlots.SlotType.Treasure).Count > 0
                || (IsDenizenRallied(CardType.ChromaticChaos) && m_hand.HasKey());
        }

        /// <summary>
        /// The colours of the keys of these slots that open the door. With chromatic, only the
        /// colours that open it through the rallied Chromatic Chaos and not by themselves.
        /// </summary>
        public List<CardColor> GetColorsOfKeysThatCanUnlockDoor(CardId door, HandSlots.SlotType slots, bool chromatic = false)
        {
            List<CardColor> colors = m_hand.GetColorsOfKeysThatCanUnlockDoor(door, slots);
            if (!chromatic)
                return colors;

            List<CardColor> chromaticColors = new List<CardColor>();
            if (IsDenizenRallied(CardType.ChromaticChaos))
            {
                // A crossroad door is opened by every key, so this lists every key colour held.
                foreach (CardColor color in m_hand.GetColorsOfKeysThatCanUnlockDoor(CardColor.Crossroad, slots))
                {
                    if (!colors.Contains(color))
                    {
                        chromaticColors.Add(color);
                    }
                }
            }
            return chromaticColors;
        }

        /// <summary>
        /// Opens the pending door with the key of this colour (from the treasure slots if
        /// fromTreasure): the door goes to the opened doors, the key to the discard pile. Returns
        /// the door id then the key id.
        /// </summary>
        public List<CardId> UnlockDoorByKey(CardColor keyColor, bool fromTreasure)
        {
            Card door = RemoveDoorFromHand();
            Card key = m_hand.GetKeyOfColor(keyColor, fromTreasure ? HandSlots.SlotType.Treasure : HandSlots.SlotType.Hand);
            m_hand.RemoveCard(key);
            m_discardPile.Add(key);

            if (fromTreasure)
            {
                m_hand.EnsureTreasuresOrder();
                GameEventManager.DispatchRecalculateHandSlots(m_hand.CountMax());
            }

            m_achievementsHelpfulData.OpenedWithKey++;
            OpenDoor(door, OPENED_BY_KEY);
            IncreaseScore(key.Color == CardColor.Crossroad ? CROSSROAD_KEY_DOOR_SCORE : KEY_DOOR_SCORE);

            if (door.Color == CardColor.Crossroad && key.Color == CardColor.Crossroad)
            {
                UnlockAchievement(AchievementType.CrossroadKeyDoor);
            }

            return new List<CardId> { door.ID, key.ID };
        }
        #endregion

        #region Labyrinth
        /// <summary>
        /// Moves the card from the hand to the end of the labyrinth. The play is legal: the view
        /// checked it.
        /// </summary>
        public void PlayCard(CardId id)
        {
            Card card = m_hand.GetCard(id);
            bool wasTreasure = m_hand.GetTreasuredCard(id) != null;
            m_hand.RemoveCard(card);
            m_labyrinth.Add(card);

            if (wasTreasure)
            {
                m_hand.EnsureTreasuresOrder();
                GameEventManager.DispatchRecalculateHandSlots(m_hand.CountMax());
            }
        }

        private List<Card> GetTopThree()
        {
            int count = Math.Min(3, m_labyrinth.Count);
            return m_labyrinth.GetRange(m_labyrinth.Count - count, count);
        }

        /// <summary>
        /// True when the last three cards, none of them in a series yet, are of one colour, a
        /// crossroad counting as any colour. So the fourth card of a colour starts a new series and
        /// the sixth completes it.
        /// </summary>
        public bool LabyrinthHasThirdCardInARow()
        {
            List<Card> topThree = GetTopThree();
            if (topThree.Count < 3 || topThree.Exists(c => c.Matched))
                return false;

            return topThree.FindAll(c => c.Color != CardColor.Crossroad).Select(c => c.Color).Distinct().Count() <= 1;
        }

        /// <summary>
        /// The colours the last three cards can be a series of: the colour of the cards that are
        /// not crossroads, or all four colours when all three are crossroads.
        /// </summary>
        public List<CardColor> GetMatchColors()
        {
            List<CardColor> colors = new List<CardColor>();
            foreach (Card card in GetTopThree())
            {
                if (card.Color != CardColor.Crossroad && !colors.Contains(card.Color))
                {
                    colors.Add(card.Color);
                }
            }
            return colors.Count > 0 ? colors : new List<CardColor>(DOOR_COLORS);
        }

        public int GetAmountOfCrossroadsFromTheTopThree()
        {
            return GetTopThree().FindAll(c => c.Color == CardColor.Crossroad).Count;
        }

        public List<CardId> GetThreeCardsFromTheTop()
        {
            return GetTopThree().ConvertAll(c => c.ID);
        }

        public bool AreTopThreeSameSymbol()
        {
            List<Card> topThree = GetTopThree();
            return topThree.Count == 3 && topThree.TrueForAll(c => c.ID.Type == topThree[0].ID.Type);
        }

        /// <summary>
        /// With the Intersection variant a crossroad may only be the second card of a series, so
        /// the last card must be the first one of a series. Otherwise a crossroad is always allowed.
        /// </summary>
        public bool CanPutCrossroadInLabirynth()
        {
            if (!m_isIntersectionGame)
                return true;
            if (m_labyrinth.Count == 0)
                return false;

            Card last = m_labyrinth[m_labyrinth.Count - 1];
            if (last.Matched || last.Color == CardColor.Crossroad)
                return false;
            if (m_labyrinth.Count == 1)
                return true;

            Card previous = m_labyrinth[m_labyrinth.Count - 2];
            return previous.Matched || previous.Color == CardColor.Crossroad || previous.Color != last.Color;
        }

        /// <summary>
        /// The other colours whose door the rallied Chromatic Chaos lets a series of this colour
        /// take from the deck; empty without it.
        /// </summary>
        public List<CardColor> GetChromaticColorBuddies(CardColor color)
        {
            List<CardColor> buddies = new List<CardColor>();
            if (IsDenizenRallied(CardType.ChromaticChaos))
            {
                foreach (CardColor doorColor in DOOR_COLORS)
                {
                    if (doorColor != color && CanUnlockDoorOfSpecificColorByLabyrinth(doorColor))
                    {
                        buddies.Add(doorColor);
                    }
                }
            }
            return buddies;
        }

        /// <summary>
        /// True while a door of this colour is in the deck (Crossroad: the Door to the Oniverse).
        /// </summary>
        public bool CanUnlockDoorOfSpecificColorByLabyrinth(CardColor unlockColor)
        {
            return m_deck.cardList.Exists(c => c.IsDoor() && c.Color == unlockColor);
        }

        /// <summary>
        /// The series of the last three cards takes a door of unlockColor from the deck: the door
        /// is opened, the three cards become a series of matchColor and score. Returns the door.
        /// </summary>
        public Card UnlockDoorByLabyrinth(CardColor unlockColor, CardColor matchColor)
        {
            Card door = m_deck.cardList.Find(c => c.IsDoor() && c.Color == unlockColor);
            m_deck.cardList.Remove(door);

            m_achievementsHelpfulData.OpenedWithSequence++;
            OpenDoor(door, OPENED_BY_SEQUENCE);
            IncreaseScore(ConsiderTopThreeCardsAsMatched(matchColor));
            return door;
        }

        /// <summary>
        /// Marks the last three cards as a series, with a door or without one (none is left),
        /// morphs its crossroads to matchColor and returns its points for the caller to add: 10 a
        /// sun, 20 a moon, 50 a key, 70 a glyph, 30 more with a crossroad in the Intersection
        /// variant, 100 per series chained before it with no card in between and 100 per chained
        /// series of the same colour.
        /// </summary>
        public int ConsiderTopThreeCardsAsMatched(CardColor matchColor)
        {
            bool chained = m_labyrinth.Count > 3 && m_labyrinth[m_labyrinth.Count - 4].Matched;
            m_colorChain = chained && m_lastSeriesColor == matchColor ? m_colorChain + 1 : 0;
            m_seriesChain = chained ? m_seriesChain + 1 : 0;
            m_lastSeriesColor = matchColor;

            int points = CHAINED_SERIES_SCORE * (m_seriesChain + m_colorChain);
            bool hasSunOrMoon = false;
            List<CardId> morphed = new List<CardId>();

            foreach (Card card in GetTopThree())
            {
                card.Matched = true;
                points += card.IsSun() ? 10 : card.IsMoon() ? 20 : card.IsKey() ? 50 : card.IsGlyph() ? 70 : 0;
                hasSunOrMoon |= card.IsSun() || card.IsMoon();

                if (card.Color == CardColor.Crossroad)
                {
                    card.CurrentColor = matchColor;
                    morphed.Add(card.ID);
                }
            }

            if (morphed.Count > 0)
            {
                if (m_isIntersectionGame)
                {
                    points += INTERSECTION_CROSSROAD_SCORE;
                }
                GameEventManager.DispatchCrossroadsMorphed(morphed, matchColor);
            }

            if (m_seriesChain >= 2)
            {
                UnlockAchievement(AchievementType.Combo);
            }
            if (m_colorChain >= 1)
            {
                UnlockAchievement(AchievementType.ColorCombo);
            }
            if (!hasSunOrMoon)
            {
                UnlockAchievement(AchievementType.NoSunOrMoon);
            }

            return points;
        }

        public List<Card> GetGlyphsInLabirynth()
        {
            return m_labyrinth.FindAll(c => c.IsGlyph());
        }

        /// <summary>
        /// True when every card of the labyrinth is part of a series.
        /// </summary>
        public bool CheckFullCombo()
        {
            return m_labyrinth.TrueForAll(c => c.Matched);
        }

        /// <summary>
        /// How many cards from the end of the labyrinth share the colour of the last one, a
        /// crossroad that is not in a series counting as any colour.
        /// </summary>
        public int GetLastSameColorSequenceLength()
        {
            CardColor color = CardColor.Crossroad;
            int length = 0;
            for (int i = m_labyrinth.Count - 1; i >= 0; --i)
            {
                CardColor cardColor = m_labyrinth[i].CurrentColor;
                if (cardColor != CardColor.Crossroad)
                {
                    if (color == CardColor.Crossroad)
                    {
                        color = cardColor;
                    }
                    else if (cardColor != color)
                    {
                        break;
                    }
                }
                ++length;
            }
            return length;
        }

        /// <summary>
        /// The Hammer Bird: the last cards of one colour go from the labyrinth to the discard pile.
        /// </summary>
        public void DiscardLastSameColorSequence()
        {
            int length = GetLastSameColorSequenceLength();
            m_discardPile.AddRange(m_labyrinth.GetRange(m_labyrinth.Count - length, length));
            m_labyrinth.RemoveRange(m_labyrinth.Count - length, length);

            if (length >= 5)
            {
                UnlockAchievement(AchievementType.HammerCards);
            }
        }
        #endregion

        #region Doors
        /// <summary>
        /// The door (already taken out of the revealed cards) opens by incantation.
        /// </summary>
        public void UnlockDoorByIncantation(Card door)
        {
            m_achievementsHelpfulData.OpenedWithIncantation++;
            OpenDoor(door, OPENED_BY_INCANTATION);
            IncreaseScore(INCANTATION_DOOR_SCORE);

            UnlockAchievement(AchievementType.Incantation);
            if (m_achievementsHelpfulData.OpenedWithIncantation >= 8)
            {
                UnlockAchievement(AchievementType.AllDoorsGlyphs);
            }
        }

        /// <summary>
        /// An opened door paid to a nightmare goes to the limbo.
        /// </summary>
        public void DiscardDoor(CardId id)
        {
            Card door = m_openedDoors.Find(c => c.ID == id);
            m_openedDoors.Remove(door);
            m_limbo.Add(door);
        }

        private void OpenDoor(Card door, int way)
        {
            m_openedDoors.Add(door);

            AchievementsHelpfulData data = m_achievementsHelpfulData;
            data.OpenedDoorColors.Add(door.Color);
            int doorsOfAColor = m_isGlyphGame ? 3 : 2;
            data.RedOpenedFirst = AreFirstDoorsOfColor(CardColor.Red, doorsOfAColor);
            data.BlueOpenedFirst = AreFirstDoorsOfColor(CardColor.Blue, doorsOfAColor);
            data.GreenOpenedFirst = AreFirstDoorsOfColor(CardColor.Green, doorsOfAColor);
            data.BrownOpenedFirst = AreFirstDoorsOfColor(CardColor.Brown, doorsOfAColor);
            data.AllColorsOpenedFirst = data.OpenedDoorColors.Count >= 4
                && data.OpenedDoorColors.GetRange(0, 4).Intersect(DOOR_COLORS).Count() == 4;

            if (door.Color != CardColor.Crossroad)
            {
                data.OpeningWaysByColor[(int)door.Color] |= way;
                if (data.OpeningWaysByColor[(int)door.Color] == (OPENED_BY_KEY | OPENED_BY_SEQUENCE | OPENED_BY_INCANTATION))
                {
                    UnlockAchievement(AchievementType.KeySequenceGlyph);
                }
            }

            // The winning door, with the labyrinth ending on a card like its first one.
            if (m_openedDoors.Count >= DoorsToWin() && m_labyrinth.Count > 1)
            {
                Card first = m_labyrinth[0];
                Card last = m_labyrinth[m_labyrinth.Count - 1];
                if (first.Color == last.Color && first.ID.Type == last.ID.Type)
                {
                    UnlockAchievement(AchievementType.SameFirstLastCard);
                }
            }
        }

        private bool AreFirstDoorsOfColor(CardColor color, int amount)
        {
            List<CardColor> colors = m_achievementsHelpfulData.OpenedDoorColors;
            return colors.Count >= amount && colors.GetRange(0, amount).TrueForAll(c => c == color);
        }
        #endregion

        #region Nightmares
        /// <summary>
        /// Which ways to resolve a nightmare are open, in the order of the nightmare window: a key
        /// in hand, an opened door, five cards in the deck, another card in hand, a rallied Mirror.
        /// </summary>
        public List<bool> GetNightmareResolutions()
        {
            return new List<bool> { m_hand.HasKey(), m_openedDoors.Count > 0, m_deck.Count() >= 5, !m_hand.IsEmpty(true, true), HasMirrorRallied() };
        }

        public bool CanResolveNightmare()
        {
            return GetNightmareResolutions().Contains(true);
        }

        /// <summary>
        /// Reveals up to this many cards from the top of the deck, in draw order: locations go to
        /// the discard pile, dead ends, doors and dreams to the limbo. Returns them.
        /// </summary>
        public List<Card> DiscardCardsFromTopOfDeck(int amount)
        {
            List<Card> cards = new List<Card>();
            for (int i = 0; i < amount && !m_deck.IsEmpty(); ++i)
            {
                Card card = m_deck.DrawTop();
                if (card.IsLocation() && !card.IsDeadEnd())
                {
                    m_discardPile.Add(card);
                }
                else
                {
                    m_limbo.Add(card);
                }
                cards.Add(card);
            }
            return cards;
        }

        public bool HasMirrorRallied()
        {
            return IsDenizenRallied(CardType.Mirror);
        }
        #endregion

        #region Denizens
        /// <summary>
        /// The pending denizen goes from the hand to the rallied denizens.
        /// </summary>
        public void RallyCard(CardId denizen)
        {
            Card card = m_hand.GetCard(denizen);
            m_hand.RemoveCard(card);
            m_ralliedDenizens.Add(card);
            m_achievementsHelpfulData.Rallies++;
        }

        /// <summary>
        /// A used denizen goes to the discard pile. It is found by id, or else by type, since
        /// callers may only know the type.
        /// </summary>
        public void RemoveRalliedCard(CardId id)
        {
            Card card = m_ralliedDenizens.Find(c => c.ID == id) ?? m_ralliedDenizens.Find(c => c.ID.Type == id.Type);
            if (card == null)
                return;

            m_ralliedDenizens.Remove(card);
            m_discardPile.Add(card);

            if (card.ID.Type == CardType.Mirror)
            {
                if (m_deck.Count() < 5)
                {
                    UnlockAchievement(AchievementType.FewCardsLeftMirror);
                }
                if (m_previousNightmareMirrored == m_achievementsHelpfulData.LastNightmareMirrored)
                {
                    UnlockAchievement(AchievementType.MirrorSameNightmare);
                }
                m_previousNightmareMirrored = m_achievementsHelpfulData.LastNightmareMirrored;
            }
        }

        private bool IsDenizenRallied(CardType type)
        {
            return m_ralliedDenizens.Exists(c => c.ID.Type == type);
        }
        #endregion

        #region Score
        public int Score { get { return m_score; } }

        public void IncreaseScore(int amount)
        {
            m_score += amount;
            GameEventManager.DispatchScoreCount(m_score, true);
        }

        /// <summary>
        /// 600 points, less half a point per second of play, never below 0.
        /// </summary>
        public int GetScoreForTime()
        {
            return Math.Max(0, (int)(TIME_BONUS - TIME_BONUS_LOSS_PER_SECOND * m_timeInGame));
        }

        /// <summary>
        /// 7600 points times the share of the starting deck still in the deck.
        /// </summary>
        public int GetScoreForCardsLeft()
        {
            return m_deck.Count() * CARDS_BONUS / m_cardsInDeckAtStart;
        }

        public int GetFinalScore()
        {
            return m_score + GetScoreForTime() + GetScoreForCardsLeft();
        }
        #endregion

        #region Lost detection
        /// <summary>
        /// False when the doors still to open outnumber the ways left to open them: the keys,
        /// glyphs and possible series of the cards that can still reach the hand, by door colour.
        /// Ways are counted generously, so a match is only called lost when it surely is.
        /// </summary>
        public bool IsGameStillWinnable()
        {
            List<Card> reachable = new List<Card>(m_deck.cardList);
            reachable.AddRange(m_hand.GetCards());
            reachable.AddRange(m_limbo);
            reachable.AddRange(m_prophecy);
            if (IsDenizenAvailable(reachable, CardType.Cyclobot))
            {
                reachable.AddRange(m_discardPile);
            }
            bool architect = IsDenizenAvailable(reachable, CardType.Architect);
            int chromaticChaos = IsDenizenAvailable(reachable, CardType.ChromaticChaos) ? 1 : 0;

            List<Card> doors = reachable.FindAll(c => c.IsDoor());
            if (m_openedDoors.Count + doors.Count < DoorsToWin())
                return false;

            int crossroadKeys = reachable.FindAll(c => c.IsKey() && c.Color == CardColor.Crossroad).Count;
            int glyphs = reachable.FindAll(c => c.IsGlyph()).Count;
            int anyWays = 0;
            foreach (CardColor color in DOOR_COLORS)
            {
                int ways = reachable.FindAll(c => c.IsKey() && c.Color == color).Count + crossroadKeys + glyphs + chromaticChaos
                    + CountPossibleSeries(reachable, color, architect);
                if (doors.FindAll(d => d.Color == color).Count > ways)
                    return false;
                anyWays += ways;
            }

            // The Door to the Oniverse opens with any key and any series.
            return anyWays > 0 || !doors.Exists(d => d.Color == CardColor.Crossroad);
        }

        private bool IsDenizenAvailable(List<Card> reachable, CardType type)
        {
            return IsDenizenRallied(type) || reachable.Exists(c => c.ID.Type == type);
        }

        /// <summary>
        /// Series of this colour the locations can still make, the unfinished end of the labyrinth
        /// included. Without the Architect a series needs two symbols, as one symbol cannot follow
        /// itself.
        /// </summary>
        private int CountPossibleSeries(List<Card> reachable, CardColor color, bool architect)
        {
            List<Card> cards = reachable.FindAll(c => c.IsLocation() && !c.IsDeadEnd() && (c.Color == color || c.Color == CardColor.Crossroad));
            for (int i = m_labyrinth.Count - 1; i >= 0 && !m_labyrinth[i].Matched && (m_labyrinth[i].Color == color || m_labyrinth[i].Color == CardColor.Crossroad); --i)
            {
                cards.Add(m_labyrinth[i]);
            }

            if (!architect && cards.Select(c => c.ID.Type).Distinct().Count() < 2)
                return 0;
            return cards.Count / 3;
        }
        #endregion

        private static void UnlockAchievement(AchievementType achievement)
        {
            if (AchievementsManager.Instance != null)
            {
                AchievementsManager.Instance.UnlockAchievement(achievement);
            }
        }
    }
}
