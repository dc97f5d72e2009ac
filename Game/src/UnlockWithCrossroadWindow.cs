/*
 * Holds the crossroad window's scene references; the draggables take cancelElement as the left
 * target and doorsParent as the right target and door candidate parent.
 */
using System.Collections.Generic;

using UnityEngine;

using Common;
using Common.Sound;

using Game.Controllers;
using Game.GameCommon;

public class UnlockWithCrossroadWindow : MonoBehaviour
{
    #region Declarations
    public Transform cancelElement;

    public Transform doorsParent;
    public Transform doorsElement;

    public Transform cardElement;

    public Transform leftArrow;
    public Transform rightArrow;

    public List<Sprite> doorSprites;
    #endregion
}
