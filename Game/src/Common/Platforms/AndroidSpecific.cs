/*
 * On platforms other than Android, Init deactivates this object, except in the macOS editor, which
 * returns early and leaves it active. While m_backClickSound is set, Update plays a high button
 * sound, then a low one 0.15 s later, and clears the flag so the pair sounds once per set.
 */
using UnityEngine;

using Common.Sound;
namespace Common.Platforms
{
    public class AndroidSpecific : MonoBehaviour 
	{

        private bool m_backClickSound = false;

		public void Init () 
		{
            if (DeviceInfo.Instance.Platform == RuntimePlatform.OSXEditor)
                return;

            if (DeviceInfo.Instance.Platform != RuntimePlatform.Android)
                gameObject.SetActive(false);

            m_backClickSound = false;
        }

        void Update()
        {
            if (m_backClickSound)
            {
                SoundManager.Instance.PlaySound(SoundId.ButtonHigh);
                SoundManager.Instance.PlayDelayed(SoundId.ButtonLow, 0.15f);
                m_backClickSound = false;
            }
        }
    }
}
