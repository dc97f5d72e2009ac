/*
 * Holds inspector-assigned references to five nightmare choice buttons and a smoke transform, with
 * no behaviour of its own.
 */
using UnityEngine;
using Game;

public class NightmareChoices : MonoBehaviour {
    public Game.NightmareButton HandButton;
    public Game.NightmareButton DeckButton;
    public Game.NightmareButton KeyButton;
    public Game.NightmareButton DoorButton;
    public Game.NightmareButton MirrorButton;
    public Transform Smoke;
}
