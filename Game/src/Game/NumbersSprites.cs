/*
 * Holds an inspector-assigned Sprite array that starts with ten slots.
 */
using UnityEngine;
namespace Game
{
    public class NumbersSprites : MonoBehaviour
    {
        [SerializeField] public Sprite[] Numbers = new Sprite[10];

    }
}
