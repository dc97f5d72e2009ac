using UnityEngine;

namespace Game
{
    class TutorialManager : MonoBehaviour
    {
    }
}
