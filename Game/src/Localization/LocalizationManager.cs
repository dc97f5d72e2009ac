/*
 * Picks one set of translated strings, shared through static fields, and hands out text from it.
 * Init registers the first instance as the global one and calls SetLanguage. SetLanguage resolves
 * a language from an explicit argument, then the saved user preference, then the device language,
 * and swaps in the matching strings object. GetString and the two Localize overloads then read
 * from that object, so they depend on SetLanguage having run first.
 */
using UnityEngine;
using UnityEngine.UI;
using Common;

namespace Localization
{
    public class LocalizationManager : MonoBehaviour
    {

        /// <summary>
        /// Set only by the first Init call and null until then, which callers can test through
        /// Instance.
        /// </summary>
        static LocalizationManager m_instance = null;
        public static LanguagePref CurrentStringsLanguage = LanguagePref.NotSet;
        /// <summary>
        /// Static, so every instance and caller shares the strings chosen by the last SetLanguage
        /// call.
        /// </summary>
        static DefaultStrings Strings;

        /// <summary>
        /// Returns an Instance of LocalizationManager class
        /// </summary>
        public static LocalizationManager Instance
        {
            get
            {
                return m_instance;
            }
        }

        /// <summary>
        /// Registers this instance and sets the current language
        /// </summary>
        public void Init()
        {
            // Only the first instance to call Init registers and loads strings; later calls, from
            // any instance, do nothing.
            if (m_instance == null)
			{
				m_instance = this;
                Instance.SetLanguage();
            }
        }

        public void SetLanguage(LanguagePref language = LanguagePref.NotSet)
        {
            // A NotSet argument means resolve: the saved preference wins if it is set, else the
            // device language is used.
            if (language == LanguagePref.NotSet)
                language = (UserPreferences.GetLanguage() != LanguagePref.NotSet) ? UserPreferences.GetLanguage() : GetSystemLanguage();
            CurrentStringsLanguage = language;
            // A language outside these five cases updates CurrentStringsLanguage but leaves
            // Strings as the previous set.
            switch (language)
            {
                case LanguagePref.English:
                    Strings = new EnglishStrings();
                    break;
                case LanguagePref.French:
                    Strings = new FrenchStrings();
                    break;
                case LanguagePref.Spanish:
                    Strings = new SpanishStrings();
                    break;
                case LanguagePref.Italian:
                    Strings = new ItalianStrings();
                    break;
                case LanguagePref.German:
                    Strings = new GermanStrings();
                    break;
            }
        }



        LanguagePref GetSystemLanguage()
        {
            // The five supported languages map directly; Unknown and every other system language
            // fall back to English.
            switch (Application.systemLanguage)
            {
                case (SystemLanguage.English):
                    return LanguagePref.English;
                case (SystemLanguage.French):
                    return LanguagePref.French;
                case (SystemLanguage.German):
                    return LanguagePref.German;
                case (SystemLanguage.Italian):
                    return LanguagePref.Italian;
                case (SystemLanguage.Spanish):
                    return LanguagePref.Spanish;
                case (SystemLanguage.Unknown):
                    return LanguagePref.English;
                default:
                    return LanguagePref.English;
            }
        }

        /// <summary>
        /// Returns the string matching the defined language within the Localization Manager
        /// </summary>
        /// <param name="id">The key to search inside the dictionary</param>
        /// <returns>The string matching the key inside Localization Manger language</returns>
        public string GetString(string id)
        {
            if(id != string.Empty && id != System.String.Empty)
                return Strings.GetString(id);
            else
                return string.Empty;
        }

        public void Localize(Text component, string forcedId = null)
        {
            // A forced id wins over both the object name and its current text.
            if (forcedId != null)
                component.text = Strings.GetString(forcedId);
            else
            {
                if (component.text != null || component.text != System.String.Empty)
                {
                    // The object name is tried as the key before the text, so a Text named
                    // "TitleId" is looked up as "TitleId" whatever it shows; text not ending in
                    // "Id" is left untouched.
                    if (component.name.EndsWith("Id"))
                        component.text = Strings.GetString(component.name);
                    else if (component.text.EndsWith("Id"))
                        component.text = Strings.GetString(component.text);
                }
                else
                    Debug.LogError(string.Format("Text field should not be empty! Text name:{0}", component.name));
            }
        }

        public void Localize(Dropdown.OptionData component, string id)
        {
            if (component.text != null || component.text != System.String.Empty)
                component.text = Strings.GetString(id);
            else
                Debug.LogError(string.Format("OptionData text field should not be empty!"));
        }
    }
}
