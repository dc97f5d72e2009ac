using System.Collections.Generic;
using UnityEngine;

namespace Common.Menu
{
    /// <summary>
    /// Opens menu panels over the menu and closes them again, the last opened first, when the
    /// area behind them (the rear panel) is clicked.
    /// </summary>
    public class UIPanelController : MonoBehaviour
    {
        private readonly List<Transform> m_openedPanels = new List<Transform>();

        public void OpenPanel(Transform panel)
        {
            m_openedPanels.Remove(panel);
            m_openedPanels.Add(panel);
            panel.gameObject.SetActive(true);
        }

        /// <summary>
        /// Closes the panel opened last; does nothing when no panel is open.
        /// </summary>
        public void OnRearPanelClick()
        {
            while (m_openedPanels.Count > 0)
            {
                Transform panel = m_openedPanels[m_openedPanels.Count - 1];
                m_openedPanels.RemoveAt(m_openedPanels.Count - 1);

                // A panel destroyed meanwhile (scene change) is skipped.
                if (panel != null)
                {
                    panel.gameObject.SetActive(false);
                    return;
                }
            }
        }
    }
}
