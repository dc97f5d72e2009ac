/*
 * Button choices valued 0 to 7; None is 4, so an unset field reads Hand.
 */
using UnityEngine;

namespace Game
{
    public enum NightmareButtonEnum
    {
        Hand = 0,
        Deck = 1,
        Door = 2,
        Key = 3,
        None = 4,            
        DiscardDenizen = 5,
        RallyDenizen = 6,
        Mirror = 7
    }
}
