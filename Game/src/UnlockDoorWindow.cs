/*
 * Holds the key-unlock window's scene references; UnlockChoiceDraggable uses cancelElement as its
 * left target and keyParent as its right target and candidate parent.
 */
using System.Collections.Generic;

using UnityEngine;

using Common;
using Common.Sound;

using Game.Controllers;
using Game.GameCommon;

public class UnlockDoorWindow : MonoBehaviour
{
    #region Declarations
    public Transform cancelElement;

    public Transform keyParent;
    public Transform keyElement;

    public Transform doorElement;

    public Transform leftArrow;
    public Transform rightArrow;

    public List<Sprite> keySprites;
    #endregion
}
