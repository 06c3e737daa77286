/*
 * On first run, picks a language code from the system language, stores it under "language" and
 * marks "First" as "false". Later runs load the stored code into LocalizationText. SetLanguage
 * switches language at runtime, saves it and refreshes every listed localized component.
 */
using UnityEngine;

public class LanguageManager : MonoBehaviour {

    public LanguageSprite[] languageSprite;
    public LanguageText[] languageText;
    public LanguageActive[] languageActive;
    public LanguageKeyText languageKeyText;

    private void Start()
    {
        string value = PlayerPrefs.GetString("First");

        // A missing "First" key reads as an empty string, so any value other than "false" counts
        // as first run. MusicPlayer.Awake also reads "First" and relies on it still being empty on
        // the first launch.
        if (value != "false")
        {
            switch (Application.systemLanguage)
            {
                case SystemLanguage.English:
                    PlayerPrefs.SetString("language", "en");
                    break;
                case SystemLanguage.ChineseTraditional:
                    PlayerPrefs.SetString("language", "zh");
                    break;
                // Both Chinese variants share the code zh.
                case SystemLanguage.ChineseSimplified:
                    PlayerPrefs.SetString("language", "zh");
                    break;
                case SystemLanguage.Japanese:
                    PlayerPrefs.SetString("language", "ja");
                    break;
                // Any other system language falls back to en.
                default:
                    PlayerPrefs.SetString("language", "en");
                    break;
            }
            PlayerPrefs.SetString("First", "false");
            Debug.Log("First: "+PlayerPrefs.GetString("language"));
            LocalizationText.SetLanguage(PlayerPrefs.GetString("language"));
        }
        else
        {
            LocalizationText.SetLanguage(PlayerPrefs.GetString("language"));
            Debug.Log("NoFirst: "+PlayerPrefs.GetString("language"));
        }
    }

    public void SetLanguage(string language)
    {
        LocalizationText.SetLanguage(language);
        PlayerPrefs.SetString("language",language);
        languageKeyText.Set();
        for (int i = 0;i < this.languageSprite.Length; i++)
        {
            this.languageSprite[i].Set();
        }
        for (int i = 0;i < this.languageText.Length; i++)
        {
            this.languageText[i].Set();
        }
        for (int i = 0;i < this.languageActive.Length; i++)
        {
            this.languageActive[i].Set();
        }
    }

}
