using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Game.Tests
{
    /// <summary>
    /// The player's answers to the popups PopupsController shows, one at a time under its object.
    /// </summary>
    internal static class PopupAnswers
    {
        /// <summary>
        /// The popup on screen, or null.
        /// </summary>
        public static Transform Current
        {
            get
            {
                Transform popups = PopupsController.Instance.transform;
                return popups.childCount > 0 ? popups.GetChild(popups.childCount - 1) : null;
            }
        }

        public static string Title
        {
            get { return Current.Find(PopupsController.TITLE_NAME).GetComponent<Text>().text; }
        }

        public static string Message
        {
            get { return Current.Find(PopupsController.MESSAGE_NAME).GetComponent<Text>().text; }
        }

        /// <summary>
        /// Types the texts into the popup's input fields and clicks the button, then runs the
        /// frames in which a server's answer comes back.
        /// </summary>
        public static void Answer(int button, params string[] fields)
        {
            Transform popup = Current;
            for (int i = 0; i < fields.Length; i++)
            {
                popup.Find(PopupsController.INPUT_NAME + i).GetComponent<InputField>().text = fields[i];
            }
            popup.Find(PopupsController.BUTTONS_NAME + "/" + PopupsController.BUTTON_NAME + button).GetComponent<Button>().OnPointerClick(new PointerEventData());
            for (int i = 0; i < 3; i++)
            {
                PlayerLoop.Step(Host.FRAME);
            }
        }

        /// <summary>
        /// From the welcome popup: Create an account, the email, then the login name and password.
        /// </summary>
        public static void CreateAccount(string email, string loginName, string password)
        {
            Answer(0);
            Answer(0, email);
            Answer(0, loginName, password);
        }
    }
}
