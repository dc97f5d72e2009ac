using System;
using UnityEngine;
using UnityEngine.UI;
using Localization;
using ResourceManagement;

namespace Common.Menu
{
    /// <summary>
    /// Builds menu elements from named prefabs. Parts a prefab lacks (message, buttons) are added
    /// under the names below, so the element works whatever the prefab holds.
    /// </summary>
    public static class MenuElementSpawner
    {
        public const string MESSAGE_NAME = "Message";
        public const string YES_BUTTON_NAME = "YesButton";
        public const string NO_BUTTON_NAME = "NoButton";

        /// <summary>
        /// Spawns a hidden yes/no window under parent; Yes calls onChoice(true), No onChoice(false).
        /// MenuController.ShowWindow shows it.
        /// </summary>
        public static Transform CreateConfirmationWindow(Transform parent, string message, Action<bool> onChoice)
        {
            Transform window = UnityEngine.Object.Instantiate(ResourcesManager.Instance.GetPrefabByName("ConfirmationWindow")).transform;
            window.name = "ConfirmationWindow";
            window.SetParent(parent, false);

            CanvasGroup canvasGroup = window.GetComponent<CanvasGroup>();
            if (canvasGroup == null)
            {
                canvasGroup = window.gameObject.AddComponent<CanvasGroup>();
            }
            canvasGroup.alpha = 0f;

            FindOrCreateText(window, MESSAGE_NAME).text = message;

            Button yesButton = FindOrCreateButton(window, YES_BUTTON_NAME, LocalizationManager.Instance.GetString("GenericButtonYesId"));
            Button noButton = FindOrCreateButton(window, NO_BUTTON_NAME, LocalizationManager.Instance.GetString("GenericButtonNoId"));
            yesButton.onClick.AddListener(() => onChoice(true));
            noButton.onClick.AddListener(() => onChoice(false));

            window.gameObject.SetActive(false);
            return window;
        }

        /// <summary>
        /// The Text of the child called name, added when missing.
        /// </summary>
        public static Text FindOrCreateText(Transform parent, string name)
        {
            Transform child = FindOrCreateChild(parent, name);
            Text text = child.GetComponent<Text>();
            if (text == null)
            {
                text = child.gameObject.AddComponent<Text>();
            }
            return text;
        }

        /// <summary>
        /// The Button of the child called name, added when missing, with its label set.
        /// </summary>
        public static Button FindOrCreateButton(Transform parent, string name, string label)
        {
            Transform child = FindOrCreateChild(parent, name);
            Button button = child.GetComponent<Button>();
            if (button == null)
            {
                button = child.gameObject.AddComponent<Button>();
            }

            Text labelText = child.GetComponentInChildren<Text>();
            if (labelText == null)
            {
                labelText = FindOrCreateText(child, "Text");
            }
            labelText.text = label;
            return button;
        }

        public static Transform FindOrCreateChild(Transform parent, string name)
        {
            Transform child = parent.Find(name);
            if (child == null)
            {
                child = new GameObject(name).transform;
                child.SetParent(parent, false);
            }
            return child;
        }
    }
}
