/*
 * Serializable pairing of a UI button with the expansion it unlocks.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class CheatUnlockButton
{
    public Button button;
    public Common.DLCEnum expansion;
}
