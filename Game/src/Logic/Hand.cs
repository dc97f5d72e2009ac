/*
 * Keeps a fixed hand of seven card slots: slots 0 to 4 hold ordinary cards and slots 5 and 6 hold
 * treasures, and an empty slot holds a new Card rather than null. Adders fill the first blank slot
 * in their range, removers put a new Card back, and queries scan one range or both. Methods that
 * take a HandSlots.SlotType map Treasure to slots 5–6, Hand to 0–4 and any other value to all
 * seven. Adding a treasure compacts the treasure slots and announces the new slot capacity through
 * GameEventManager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Game.GameCommon;

namespace Logic
{
    [Serializable]
    public class Hand
    {
        public const int MAX_STANDARD_HAND_SIZE = 5;
        public const int MAX_TREASURES_SIZE = 2;
        public const int MAX_TOTAL_HAND_SIZE = 7;

        /// <summary>
        /// Indices below MAX_STANDARD_HAND_SIZE are hand slots and the rest are treasure slots.
        /// </summary>
        public Card[] cardArray = new Card[MAX_TOTAL_HAND_SIZE];

        public Hand()
        {
            for(int i = 0; i < MAX_TOTAL_HAND_SIZE; ++i)
                cardArray[i] = new Card();
        }

        /// <summary>
        /// Stores the card in the first blank slot among 0–4; if all five are filled the card is
        /// not stored and nothing reports it.
        /// </summary>
        public void AddCardInHand(Card card)
        {
            for(int i = 0; i < MAX_STANDARD_HAND_SIZE; ++i)
            {
                if (cardArray[i].IsBlank())
                {
                    cardArray[i] = card;
                    break;
                }
            }
        }
        
        /// <summary>
        /// Fills the first blank treasure slot, compacts the treasure slots, then dispatches
        /// CountMax, for example 6 while one treasure is held.
        /// </summary>
        public void AddTreasureCardInHand(Card card)
        {
            for (int i = MAX_STANDARD_HAND_SIZE; i < MAX_TOTAL_HAND_SIZE; ++i)
            {
                if (cardArray[i].IsBlank())
                {
                    cardArray[i] = card;
                    break;
                }
            }
            EnsureTreasuresOrder();
            Game.GameCommon.GameEventManager.DispatchRecalculateHandSlots(CountMax());
        }

        public void EnsureTreasuresOrder()
        {
            //This method is because there might be a problem where we discard treasure 1 (left) when we had left and right
            //That will move the right treasure to the left, but give us a infamous empty slot that we can't place treasures in
            for (int i = MAX_TOTAL_HAND_SIZE - 1; i > MAX_STANDARD_HAND_SIZE; --i)
            {
                // With the current sizes the loop runs only for i = 6, so a treasure in slot 6
                // above a blank slot 5 moves down and slot 6 becomes blank.
                if (!cardArray[i].IsBlank() && cardArray[i - 1].IsBlank())
                {
                    cardArray[i - 1] = cardArray[i];
                    cardArray[i] = new Card();
                }
            }
        }

        /// <summary>
        /// By default only the five hand slots are checked; pass false to also require both
        /// treasure slots to be filled.
        /// </summary>
        public bool IsFull(bool ignoreTreasures = true)
        {
            for(int i = 0; i < MAX_STANDARD_HAND_SIZE; ++i)
            {
                if (cardArray[i].IsBlank())
                    return false;
            }

            if(!ignoreTreasures)
            {
                for (int i = MAX_STANDARD_HAND_SIZE; i < MAX_TOTAL_HAND_SIZE; ++i)
                {
                    if (cardArray[i].IsBlank())
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Nightmare cards are ignored by default, so a hand holding only nightmares counts as
        /// empty; treasure slots are skipped unless ignoreTreasures is false.
        /// </summary>
        public bool IsEmpty(bool ignoreNightmares = true, bool ignoreTreasures = true)
        {
            for (int i = 0; i < MAX_STANDARD_HAND_SIZE; ++i)
            {
                if (!cardArray[i].IsBlank() && (!ignoreNightmares || !cardArray[i].IsNightmare()))
                    return false;
            }

            if (!ignoreTreasures) // if we don't ignore treasures then we have to check
            {
                for (int i = MAX_STANDARD_HAND_SIZE; i < MAX_TOTAL_HAND_SIZE; ++i)
                {
                    if (!cardArray[i].IsBlank() && (!ignoreNightmares || !cardArray[i].IsNightmare()))
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// True when every non-blank hand slot holds a location; treasure slots are not checked,
        /// and an empty hand passes.
        /// </summary>
        public bool IsValid()
        {
            for(int i = 0; i < MAX_STANDARD_HAND_SIZE; ++i)
            {
                if (!cardArray[i].IsBlank() && !cardArray[i].IsLocation())
                    return false;
            }
            return true;
        }

        public bool HasKey()
        {
            foreach(Card card in cardArray)
            {
                if(card.IsKey())
                {
                    return true;
                }
            }

            return false;
        }
        
        public bool HasLocation()
        {
            foreach(Card card in cardArray)
            {
                if(card.IsLocation())
                {
                    return true;
                }
            }

            return false;
        }
        
        public bool HasSacrificableLocation()
        {
            foreach(Card card in cardArray)
            {
                if(card.IsLocation() && !card.IsDeadEnd())
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// A Crossroad key matches any requested colour, so holding one always makes this true.
        /// </summary>
        public bool HasKeyOfColor(CardColor color)
        {
            foreach(Card card in cardArray)
            {
                if(card.IsKey())
                {
                    if(card.ID.Color == color || card.ID.Color == CardColor.Crossroad)
                        return true;
                }
            }

            return false;
        }
        
        public bool HasNightmare()
        {
            foreach(Card card in cardArray)
            {
                if(card.IsNightmare())
                    return true;
            }
            return false;
        }
        
        public bool HasDenizen()
        {
            foreach(Card card in cardArray)
            {
                if(card.IsDenizen())
                    return true;
            }
            return false;
        }
        
        public bool HasDoor()
        {
            foreach (Card card in cardArray)
            {
                if (card.IsDoor())
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Removes and returns the first non-location card in slots 0–4, the card IsValid rejects;
        /// when there is none it returns a new Card instead of null.
        /// </summary>
        public Card PopInvalidCard()
        {
            Card invalidCard = new Card();
            for(int i = 0; i < MAX_STANDARD_HAND_SIZE; ++i)
            {
                if(!cardArray[i].IsBlank() && !cardArray[i].IsLocation())
                {
                    invalidCard = cardArray[i];
                    cardArray[i] = new Card();
                    break;
                }
            }

            return invalidCard;
        }

        /// <summary>
        /// Runs the same search as PopInvalidCard but leaves the card in its slot.
        /// </summary>
        public Card GetInvalidCard()
        {
            Card invalidCard = new Card();
            for(int i = 0; i < MAX_STANDARD_HAND_SIZE; ++i)
            {
                if(!cardArray[i].IsBlank() && !cardArray[i].IsLocation())
                {
                    invalidCard = cardArray[i];
                    break;
                }
            }

            return invalidCard;
        }

        /// <summary>
        /// Matches by reference, not by ID, and clears every slot that holds that same object.
        /// </summary>
        public void RemoveCard(Card card)
        {
            for (int i = 0; i < MAX_TOTAL_HAND_SIZE; ++i)
            {
                if (ReferenceEquals(cardArray[i], card))
                    cardArray[i] = new Card();
            }
        }

        /// <summary>
        /// There is no range check, so a position outside 0–6 throws IndexOutOfRangeException.
        /// </summary>
        public Card PopCardAt(int position)
        {
            Card positionCard = cardArray[position];
            cardArray[position] = new Card();
            return positionCard;
        }

        public Card GetCardAt(int number)
        {
            return cardArray[number];
        }

        /// <summary>
        /// Returns null when no ID matches, unlike GetDoor and GetKeyOfColor, which return a new
        /// Card.
        /// </summary>
        public Card GetCard(CardId id)
        {
            for(int i = 0; i < MAX_TOTAL_HAND_SIZE; ++i)
            {
                if(cardArray[i].ID == id)
                {
                    return cardArray[i];
                }
            }
            return null;
        }

        public Card GetCardOfTypeAndColor(CardType type, CardColor color)
        {
            for (int i = 0; i < MAX_TOTAL_HAND_SIZE; ++i)
            {
                if (cardArray[i].ID.Type == type && cardArray[i].ID.Color == color)
                {
                    return cardArray[i];
                }
            }
            return null;
        }

        public Card GetTreasuredCard(CardId id)
        {
            for(int i = MAX_STANDARD_HAND_SIZE; i < MAX_TOTAL_HAND_SIZE; ++i)
            {
                if(cardArray[i].ID == id)
                {
                    return cardArray[i];
                }
            }
            return null;
        }

        /// <summary>
        /// The loop has no break, so the last matching slot wins; the result is -1 when no slot
        /// matches.
        /// </summary>
        public int GetCardIndex(CardId id)
        {
            int index = -1;
            for(int i = 0; i < MAX_TOTAL_HAND_SIZE; ++i)
            {
                if(cardArray[i].ID == id)
                {
                    index = i;
                }
            }
            return index;
        }

        public Card GetDoor()
        {
            Card doorCard = new Card();
            foreach(Card card in cardArray)
            {
                if(card.IsDoor())
                {
                    doorCard = card;
                    break;
                }
            }

            return doorCard;
        }

        public Card GetKeyOfColor(CardColor color, HandSlots.SlotType slotType)
        {
            bool found = false;
            Card key = new Card();

            // Treasure searches slots 5–6, Hand searches 0–4, and any other SlotType searches all
            // seven.
            int begin = (slotType == HandSlots.SlotType.Treasure) ? MAX_STANDARD_HAND_SIZE : 0;
            int end = (slotType == HandSlots.SlotType.Hand) ? MAX_STANDARD_HAND_SIZE : MAX_TOTAL_HAND_SIZE;   

            // An exact colour match is tried first and beats Crossroad; within each pass the last
            // match in slot order is kept because the loop never breaks.
            for(int i = begin; i < end; ++i)
            {
                if(cardArray[i].IsKey() && cardArray[i].Color == color)
                {
                    key = cardArray[i];
                    found = true;
                }
            }

            // then search for crossroad keys
            if(!found)
            {
                for(int i = begin; i < end; ++i)
                {
                    if(cardArray[i].IsKey() && cardArray[i].Color == CardColor.Crossroad)
                    {
                        key = cardArray[i];
                        found = true;
                    }
                }
            }

            return key;
        }

        public List<CardColor> GetColorsOfKeysThatCanUnlockDoor(CardId doorToUnlock, HandSlots.SlotType slotType)
        {
            return GetColorsOfKeysThatCanUnlockDoor(doorToUnlock.Color, slotType);
        }

        /// <summary>
        /// Returns distinct key colours in the order first seen. For a door of colour C with keys
        /// C, Crossroad and D, the result is C then Crossroad; a Crossroad door accepts every key
        /// and gives C, Crossroad, D.
        /// </summary>
        public List<CardColor> GetColorsOfKeysThatCanUnlockDoor(CardColor colorToUnlock, HandSlots.SlotType slotType)
        {
            List<CardColor> colors = new List<CardColor>();
            
            int begin = (slotType == HandSlots.SlotType.Treasure) ? MAX_STANDARD_HAND_SIZE : 0;
            int end = (slotType == HandSlots.SlotType.Hand) ? MAX_STANDARD_HAND_SIZE : MAX_TOTAL_HAND_SIZE;
            
            if (colorToUnlock != CardColor.Crossroad) // we gather a key that is of the same color as the door
            {
                for (int i = begin; i < end; ++i)
                {
                    if (cardArray[i].IsKey())
                    {
                        if (cardArray[i].Color == colorToUnlock || cardArray[i].Color == CardColor.Crossroad)
                        {
                            if(!colors.Contains( cardArray[i].Color ))
                            {
                                colors.Add( cardArray[i].Color );
                            }
                        }
                    }
                }
            }
            else // if the door is a crossroad, we gather the colors of all keys
            {
                for (int i = begin; i < end; ++i)
                {
                    if(cardArray[i].IsKey() && !colors.Contains(cardArray[i].Color))
                    {
                        colors.Add(cardArray[i].Color);
                    }
                }
            }

            return colors;
        }

        public List<CardId> GetCardIds(HandSlots.SlotType slotType)
        {
            List<CardId> cards = new List<CardId>();
            
            int begin = (slotType == HandSlots.SlotType.Treasure) ? MAX_STANDARD_HAND_SIZE : 0;
            int end = (slotType == HandSlots.SlotType.Hand) ? MAX_STANDARD_HAND_SIZE : MAX_TOTAL_HAND_SIZE;

            for (int i = begin; i < end; ++i)
            {
                if (!cardArray[i].IsBlank())
                {
                    cards.Add(cardArray[i].ID);
                }
            }

            return cards;
        }

        /// <summary>
        /// Copies the array into a new list, so adding or removing list entries leaves the hand
        /// unchanged, though the Card objects are shared.
        /// </summary>
        public List<Card> GetCards()
        {
            return new List<Card>(cardArray);
        }
        
        public int Count(bool includeTreasures = true)
        {
            int counter = 0;
            int count = includeTreasures ? Hand.MAX_TOTAL_HAND_SIZE : Hand.MAX_STANDARD_HAND_SIZE;
            for (int i = 0; i < count; ++i)
            {
                if (!cardArray[i].IsBlank())
                    ++counter;
            }
            return counter;
        }
        
        /// <summary>
        /// Counts the five hand slots plus one per filled treasure slot, so the result ranges from
        /// 5 to 7.
        /// </summary>
        public int CountMax()
        {
            int counter = MAX_STANDARD_HAND_SIZE;
            for (int i = MAX_STANDARD_HAND_SIZE; i < Hand.MAX_TOTAL_HAND_SIZE; ++i)
            {
                if (!cardArray[i].IsBlank())
                    ++counter;
            }
            return counter;
        }

        public int CountDeadEnds()
        {
            int counter = 0;
            for(int i = 0; i < Hand.MAX_TOTAL_HAND_SIZE; ++i)
            {
                if(cardArray[i].IsDeadEnd())
                    ++counter;
            }
            return counter;
        }

        /// <summary>
        /// Every card is followed by a comma, including the last.
        /// </summary>
        public override string ToString()
        {
            string handString = string.Empty;
            
            foreach(var card in cardArray)
            {
                handString += string.Format("{0},", card.ToString());
            }

            return handString;
        }
    }
}
