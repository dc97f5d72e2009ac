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
/// "Title" and "Message" texts, "Buttons/Button{i}" buttons (an empty label hides its button) and,
/// in the account flow's popups, "Input{i}" input fields and the toggles their kind has.
/// </summary>
public class PopupsController : MonoBehaviour
{
    public const string TITLE_NAME = "Title";
    public const string MESSAGE_NAME = "Message";
    public const string BUTTONS_NAME = "Buttons";
    public const string BUTTON_NAME = "Button";
    public const string HIGHLIGHT_NAME = "Highlight";
    public const string INTERSECTION_TOGGLE_NAME = "IntersectionToggle";
    public const string INPUT_NAME = "Input";
    public const string PLACEHOLDER_NAME = "Placeholder";
    public const string SHOW_PASSWORD_TOGGLE_NAME = "ShowPasswordToggle";
    public const string NEWSLETTER_TOGGLE_NAME = "NewsletterToggle";
    public const string OR_NAME = "Or";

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
        public List<string> Placeholders;
        public List<InputField> Fields = new List<InputField>();
        public Toggle Newsletter;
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
    /// A popup of the account flow, built by its kind: an input field "Input{i}" for each
    /// placeholder, where PasswordInputFieldPopup's field and AccountLoginAndPass's second one hide
    /// what is typed and a "ShowPasswordToggle" shows it; CreateAccountPopup's newsletter toggle;
    /// AccountWelcomePopup's "Or" between its two buttons. callbacks[i] gets the fields' texts and
    /// whether the newsletter toggle is on; a callback past the buttons can only be the cancel
    /// choice. The first button is the main choice.
    /// </summary>
    public void ShowInputPopup(EPopup popup, string title, string message, List<string> placeholders, List<string> buttons, EPopupQueue queue, List<Action<List<string>, bool>> callbacks, int cancelIndex)
    {
        PopupRequest request = new PopupRequest { Popup = popup, Queue = queue, Title = title, Message = message, Buttons = buttons, Placeholders = placeholders, CancelIndex = cancelIndex, HighlightedIndex = 0 };
        request.Callbacks = callbacks.ConvertAll<Action>(callback => () => callback(request.Fields.ConvertAll(field => field.text), request.Newsletter != null && request.Newsletter.isOn));
        Enqueue(request);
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

            Toggle toggle = FindOrCreateToggle(MenuElementSpawner.FindOrCreateChild(popup, "Crossroads"), INTERSECTION_TOGGLE_NAME, "CrossroadsIntersectionToggleId");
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
            AddInputs(popup, request);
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

    private static void AddInputs(Transform popup, PopupRequest request)
    {
        for (int i = 0; request.Placeholders != null && i < request.Placeholders.Count; i++)
        {
            InputField field = MenuElementSpawner.FindOrCreateComponent<InputField>(popup, INPUT_NAME + i);
            Text placeholder = MenuElementSpawner.FindOrCreateText(field.transform, PLACEHOLDER_NAME);
            placeholder.text = request.Placeholders[i];
            field.placeholder = placeholder;
            request.Fields.Add(field);

            if (request.Popup == EPopup.PasswordInputFieldPopup || (request.Popup == EPopup.AccountLoginAndPass && i == 1))
            {
                field.contentType = InputField.ContentType.Password;
                Toggle showPassword = FindOrCreateToggle(popup, SHOW_PASSWORD_TOGGLE_NAME, "ShowPasswordId");
                showPassword.onValueChanged.AddListener((bool show) => field.contentType = show ? InputField.ContentType.Standard : InputField.ContentType.Password);
            }
        }

        if (request.Popup == EPopup.CreateAccountPopup)
        {
            request.Newsletter = FindOrCreateToggle(popup, NEWSLETTER_TOGGLE_NAME, "CreateAccountSpamId");
        }
        else if (request.Popup == EPopup.AccountWelcomePopup)
        {
            MenuElementSpawner.FindOrCreateText(popup, OR_NAME).text = LocalizationManager.Instance.GetString("AccountWelcomeOrId");
        }
    }

    private static Toggle FindOrCreateToggle(Transform parent, string name, string labelId)
    {
        Toggle toggle = MenuElementSpawner.FindOrCreateComponent<Toggle>(parent, name);
        MenuElementSpawner.FindOrCreateText(toggle.transform, "Label").text = LocalizationManager.Instance.GetString(labelId);
        return toggle;
    }
}
