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
            return FindOrCreateComponent<Text>(parent, name);
        }

        /// <summary>
        /// The Button of the child called name, added when missing, with its label set.
        /// </summary>
        public static Button FindOrCreateButton(Transform parent, string name, string label)
        {
            Button button = FindOrCreateComponent<Button>(parent, name);
            Transform child = button.transform;

            Text labelText = child.GetComponentInChildren<Text>();
            if (labelText == null)
            {
                labelText = FindOrCreateText(child, "Text");
            }
            labelText.text = label;
            return button;
        }

        /// <summary>
        /// The component T of the child called name, both added when missing.
        /// </summary>
        public static T FindOrCreateComponent<T>(Transform parent, string name) where T : Component
        {
            Transform child = FindOrCreateChild(parent, name);
            T component = child.GetComponent<T>();
            if (component == null)
            {
                component = child.gameObject.AddComponent<T>();
            }
            return component;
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
