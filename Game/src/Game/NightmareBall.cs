using UnityEngine;

namespace Game
{
    public class NightmareBall : MonoBehaviour
    {

        void Start()
        {
        }

        // Update is called once per frame
        void Update()
        {
            // Rotates a fixed 0.15 degrees per frame, so the spin speed follows the frame rate.
            transform.Rotate(0f, 0f, 0.15f);
        }
    }
}
