/*
 * Holds inspector-assigned references to two arm transforms and two NightmareChoices sets.
 */
using UnityEngine;

public class NightmareComponents : MonoBehaviour {
    public Transform LowerArm;
    public Transform UpperArm;
    public NightmareChoices VanillaChoices;
    public NightmareChoices OniverseChoices;
}
