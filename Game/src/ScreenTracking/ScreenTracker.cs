using System.Collections.Generic;

namespace ScreenTracking
{
    /// <summary>
    /// Reports screen views to Amplitude. A navigation action set beforehand (for a screen reached
    /// through a scene load, say) is reported with the next screen view in place of the one that
    /// view passes, then cleared.
    /// </summary>
    public static class ScreenTracker
    {
        private static EScreenContext m_currentContext = EScreenContext.main_menu;
        private static EScreenTitle m_currentTitle = EScreenTitle.not_applicable;
        private static string m_navigationAction = EScreenName.empty;
        private static string m_subAction = EScreenName.empty;

        public static void ScreenOpened(EScreenContext context, EScreenTitle title, string navigationAction, string subAction)
        {
            if (!string.IsNullOrEmpty(m_navigationAction))
            {
                navigationAction = m_navigationAction;
                subAction = string.IsNullOrEmpty(m_subAction) ? subAction : m_subAction;
            }

            Amplitude.Instance.logEvent("screen_opened", new Dictionary<string, object>
            {
                { "context", context.ToString() },
                { "title", title.ToString() },
                { "navigation_action", navigationAction },
                { "sub_action", subAction },
                { "previous_context", m_currentContext.ToString() },
                { "previous_title", m_currentTitle.ToString() }
            });

            m_currentContext = context;
            m_currentTitle = title;
            SetNavigationAction(EScreenName.empty, EScreenName.empty);
        }

        public static void ScreenOpenedInCurrentContext(EScreenTitle title, string navigationAction, string subAction)
        {
            ScreenOpened(m_currentContext, title, navigationAction, subAction);
        }

        public static void SetNavigationAction(string navigationAction, string subAction)
        {
            m_navigationAction = navigationAction;
            m_subAction = subAction;
        }
    }
}
