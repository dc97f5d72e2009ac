using System;
using UnityEngine;

namespace RentaBex.CrossPromo.Plugin.Utils
{
    /// <summary>
    /// Watches the screen and raises DeviceOrientationChangedEvent when it turns between portrait
    /// and landscape, so the cross-promotion elements under it can resize.
    /// </summary>
    public class DeviceScaler : MonoBehaviour
    {
        public event Action DeviceOrientationChangedEvent;

        private bool _isPortrait;

        void Awake()
        {
            _isPortrait = IsPortrait();
        }

        void Update()
        {
            bool isPortrait = IsPortrait();
            if (isPortrait != _isPortrait)
            {
                _isPortrait = isPortrait;
                if (DeviceOrientationChangedEvent != null)
                {
                    DeviceOrientationChangedEvent();
                }
            }
        }

        private static bool IsPortrait()
        {
            return Screen.height >= Screen.width;
        }
    }
}
