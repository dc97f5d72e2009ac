/*
 * Holds the Deck-Oniverse window's references; the draggables take oniverseElement as the left
 * target and read doorsParent and doorsElement for the doors and the original card.
 */
using System.Collections.Generic;

using UnityEngine;

using Common;
using Common.Sound;

using Game.Controllers;
using Game.GameCommon;

public class UnlockWithDeckOniverseWindow : MonoBehaviour
{
    #region Declarations
    public Transform oniverseElement;

    public Transform doorsParent;
    public Transform doorsElement;

    public Transform cardElement;

    public Transform leftArrow;
    public Transform rightArrow;

    public List<Sprite> doorSprites;
    #endregion
}
