/*
 * Represents one award entry whose icon is assigned in the Inspector; Init simply makes the entry
 * visible by activating its game object.
 */
using RentaBex.CrossPromo.Plugin.Domain;
using UnityEngine;
using UnityEngine.UI;

namespace RentaBex.CrossPromo.Plugin.UI
{
    public class AwardContainer : MonoBehaviour
    {
        
        public UI ui;

        [System.Serializable]
        public class UI
        {
            public Image Icon;
        }

        public void Init(Award award)
        {
            gameObject.SetActive(true);
        }

    }

}
