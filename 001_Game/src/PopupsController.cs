using System;
using System.Collections.Generic;
using Common;
using Common.Menu;
using Localization;
using ResourceManagement;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the game's popups, one at a time, under its own object. Requests wait in a queue: the
/// highest EPopupQueue first, in arrival order within one priority. A button runs its callback,
/// then the popup closes and the next waiting one shows.
/// A popup is built from the prefab named after its EPopup; parts the prefab lacks are added:
/// "Title" and "Message" texts, and "Buttons/Button{i}" buttons (an empty label hides its button).
/// </summary>
public class PopupsController : MonoBehaviour
{
    public const string TITLE_NAME = "Title";
    public const string MESSAGE_NAME = "Message";
    public const string BUTTONS_NAME = "Buttons";
    public const string BUTTON_NAME = "Button";
    public const string HIGHLIGHT_NAME = "Highlight";
    public const string INTERSECTION_TOGGLE_NAME = "IntersectionToggle";

    /// <summary>
    /// The expansions the AllDLCInfo popup describes, each under a child of that name.
    /// </summary>
    private static readonly string[] EXPANSION_NAMES = { "Glyphs", "Crossroads", "Oniverse" };

    private class PopupRequest
    {
        public EPopup Popup;
        public EPopupQueue Queue;
        public string Title;
        public string Message;
        public List<string> Buttons;
        public List<Action> Callbacks;
        public int CancelIndex;
        public int HighlightedIndex;
        public bool CrossroadsUnlocked;
        public Action<bool> OnIntersectionToggled;
    }

    private static PopupsController m_instance;
    public static PopupsController Instance
    {
        get
        {
            return m_instance;
        }
    }

    private readonly List<PopupRequest> m_waitingPopups = new List<PopupRequest>();
    private PopupRequest m_currentRequest;
    private Transform m_currentPopup;

    private void Awake()
    {
        m_instance = this;
    }

    private void OnDestroy()
    {
        if (m_instance == this)
        {
            m_instance = null;
        }
    }

    /// <summary>
    /// One-button popup. cancelable: closing the popup from outside (OnRearPanelClick) counts as
    /// pressing its button.
    /// </summary>
    public void ShowMultipleChoicePopup(string title, string message, string button, EPopupQueue queue, Action onClick = null, bool cancelable = false)
    {
        ShowMultipleChoicePopup(title, message, new List<string> { button }, queue, new List<Action> { onClick }, cancelable ? 0 : -1, 0);
    }

    /// <summary>
    /// callbacks[i] (may be null) runs when buttons[i] is pressed. cancelIndex is the choice made
    /// when the popup is closed from outside (-1: it closes only through its buttons);
    /// highlightedIndex is the button shown as the main choice (-1: none).
    /// </summary>
    public void ShowMultipleChoicePopup(string title, string message, List<string> buttons, EPopupQueue queue, List<Action> callbacks, int cancelIndex, int highlightedIndex)
    {
        Enqueue(new PopupRequest { Popup = EPopup.GenericPopup, Queue = queue, Title = title, Message = message, Buttons = buttons, Callbacks = callbacks, CancelIndex = cancelIndex, HighlightedIndex = highlightedIndex });
    }

    /// <summary>
    /// An expansion's description with its unlock or buy button; as ShowMultipleChoicePopup.
    /// </summary>
    public void ShowDLCPopup(string title, string message, List<string> buttons, EPopupQueue queue, List<Action> callbacks, int cancelIndex, int highlightedIndex)
    {
        Enqueue(new PopupRequest { Popup = EPopup.DLCDescription, Queue = queue, Title = title, Message = message, Buttons = buttons, Callbacks = callbacks, CancelIndex = cancelIndex, HighlightedIndex = highlightedIndex });
    }

    /// <summary>
    /// Describes the three expansions, with the Intersection variant toggle, which can be changed
    /// only when Crossroads is unlocked and reports each change to onIntersectionToggled.
    /// </summary>
    public void ShowAllInfoDLCPopup(EPopupQueue queue, bool crossroadsUnlocked, Action<bool> onIntersectionToggled, int cancelIndex, int highlightedIndex)
    {
        Enqueue(new PopupRequest
        {
            Popup = EPopup.AllDLCInfo,
            Queue = queue,
            Buttons = new List<string> { LocalizationManager.Instance.GetString("GenericButtonOkId") },
            Callbacks = new List<Action> { null },
            CancelIndex = cancelIndex,
            HighlightedIndex = highlightedIndex,
            CrossroadsUnlocked = crossroadsUnlocked,
            OnIntersectionToggled = onIntersectionToggled
        });
    }

    /// <summary>
    /// A click outside the popup: takes the popup's cancel choice, if it has one.
    /// </summary>
    public void OnRearPanelClick()
    {
        if (m_currentRequest != null && m_currentRequest.CancelIndex >= 0)
        {
            OnButtonClicked(m_currentRequest, m_currentRequest.CancelIndex);
        }
    }

    private void Enqueue(PopupRequest request)
    {
        m_waitingPopups.Add(request);
        if (m_currentRequest == null)
        {
            ShowNextPopup();
        }
    }

    private void ShowNextPopup()
    {
        if (m_waitingPopups.Count == 0)
        {
            return;
        }

        PopupRequest next = m_waitingPopups[0];
        foreach (PopupRequest request in m_waitingPopups)
        {
            if (request.Queue > next.Queue)
            {
                next = request;
            }
        }
        m_waitingPopups.Remove(next);

        m_currentRequest = next;
        m_currentPopup = BuildPopup(next);
    }

    private void OnButtonClicked(PopupRequest request, int index)
    {
        // A second click on a popup already closed does nothing.
        if (request != m_currentRequest)
        {
            return;
        }

        Action callback = (request.Callbacks != null && index < request.Callbacks.Count) ? request.Callbacks[index] : null;
        if (callback != null)
        {
            callback();
        }

        ClosePopup();
    }

    private void ClosePopup()
    {
        if (m_currentPopup != null)
        {
            Destroy(m_currentPopup.gameObject);
        }
        m_currentPopup = null;
        m_currentRequest = null;

        ShowNextPopup();
    }

    private Transform BuildPopup(PopupRequest request)
    {
        Transform popup = Instantiate(ResourcesManager.Instance.GetPrefabByName(request.Popup.ToString())).transform;
        popup.name = request.Popup.ToString();
        popup.SetParent(transform, false);

        if (request.Popup == EPopup.AllDLCInfo)
        {
            foreach (string expansion in EXPANSION_NAMES)
            {
                Transform expansionInfo = MenuElementSpawner.FindOrCreateChild(popup, expansion);
                MenuElementSpawner.FindOrCreateText(expansionInfo, TITLE_NAME).text = LocalizationManager.Instance.GetString(expansion + "ActivateTitleId");
                MenuElementSpawner.FindOrCreateText(expansionInfo, MESSAGE_NAME).text = LocalizationManager.Instance.GetString(expansion + "ActivateMessageId");
            }

            Transform toggleObject = MenuElementSpawner.FindOrCreateChild(MenuElementSpawner.FindOrCreateChild(popup, "Crossroads"), INTERSECTION_TOGGLE_NAME);
            Toggle toggle = toggleObject.GetComponent<Toggle>();
            if (toggle == null)
            {
                toggle = toggleObject.gameObject.AddComponent<Toggle>();
            }
            MenuElementSpawner.FindOrCreateText(toggleObject, "Label").text = LocalizationManager.Instance.GetString("CrossroadsIntersectionToggleId");
            toggle.isOn = UserPreferences.GetCrossroadsIntersection();
            toggle.interactable = request.CrossroadsUnlocked;
            if (request.OnIntersectionToggled != null)
            {
                toggle.onValueChanged.AddListener((bool value) => request.OnIntersectionToggled(value));
            }
        }
        else
        {
            MenuElementSpawner.FindOrCreateText(popup, TITLE_NAME).text = request.Title;
            MenuElementSpawner.FindOrCreateText(popup, MESSAGE_NAME).text = request.Message;
        }

        Transform buttonsParent = MenuElementSpawner.FindOrCreateChild(popup, BUTTONS_NAME);
        for (int i = 0; i < request.Buttons.Count; i++)
        {
            int index = i;
            Button button = MenuElementSpawner.FindOrCreateButton(buttonsParent, BUTTON_NAME + i, request.Buttons[i]);
            button.onClick.RemoveAllListeners();
            button.onClick.AddListener(() => OnButtonClicked(request, index));
            button.gameObject.SetActive(!string.IsNullOrEmpty(request.Buttons[i]));

            Transform highlight = button.transform.Find(HIGHLIGHT_NAME);
            if (highlight != null)
            {
                highlight.gameObject.SetActive(i == request.HighlightedIndex);
            }
        }

        popup.gameObject.SetActive(true);
        return popup;
    }
}
