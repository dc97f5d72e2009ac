using UnityEngine;

namespace Common
{
    /// <summary>
    /// The screen and platform of the device. Created on first use, so static initialisers may
    /// read it before any scene object exists.
    /// </summary>
    public class DeviceInfo
    {
        private static DeviceInfo m_instance;

        public static DeviceInfo Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new DeviceInfo();
                }
                return m_instance;
            }
        }

        /// <summary>
        /// The size the layouts were made for; ScreenRatio compares the screen with it.
        /// </summary>
        public readonly Vector2 REFERENCE_SCREEN_SIZE = new Vector2(2048f, 2048f);

        public Orientation Orientation
        {
            get { return Screen.width > Screen.height ? Orientation.Landscape : Orientation.Portrait; }
        }

        /// <summary>
        /// In pixels.
        /// </summary>
        public Vector2 ScreenSize
        {
            get { return new Vector2(Screen.width, Screen.height); }
        }

        /// <summary>
        /// Pixels per reference unit, on each axis.
        /// </summary>
        public Vector2 ScreenRatio
        {
            get { return new Vector2(Screen.width / REFERENCE_SCREEN_SIZE.x, Screen.height / REFERENCE_SCREEN_SIZE.y); }
        }

        public RuntimePlatform Platform
        {
            get { return Application.platform; }
        }
    }
}
