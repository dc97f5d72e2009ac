/*
 * Fills a Text or TextMeshProUGUI on the same object with the string for a serialized key from the
 * registered LocalizationManager, on start, on each later enable, and on demand.
 */
using UnityEngine;
using UnityEngine.UI;
using Localization;
using TMPro;

public class LocalizeText : MonoBehaviour {

	[SerializeField] private string localizationKey;

    private Text textLabel;
    private TextMeshProUGUI textMeshProLabel;

    /// <summary>
    /// Unity calls OnEnable before Start on first activation, so this flag keeps OnEnable from
    /// refreshing before the labels are cached.
    /// </summary>
    private bool firstEnable = true;

    public string LocalizationKey
    {
        set { localizationKey = value; }
    }

    void Start()
    {
        textLabel = GetComponent<Text>();
        textMeshProLabel = GetComponent<TextMeshProUGUI>();
        
        Refresh();

        firstEnable = false;
	}

    void OnEnable()
    {
        if (!firstEnable)
        {
            Refresh();
        }
    }


    /// <summary>
    /// Replaces the key and redraws at once.
    /// </summary>
    public void Refresh (string newKey)
    {
        LocalizationKey = newKey;
        Refresh();
    }

	public void Refresh ()
    {        
        if(LocalizationManager.Instance == null)
        {
            Debug.LogError("LocalizationManager not initialized!");
            return;
        }
        
        
        if(textLabel != null) {
            textLabel.text = LocalizationManager.Instance.GetString(localizationKey);
        }

        if (textMeshProLabel != null) {
            textMeshProLabel.text = LocalizationManager.Instance.GetString(localizationKey);
        }
	}
}
