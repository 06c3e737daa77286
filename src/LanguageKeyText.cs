/*
 * Points the sibling LanguageText at a key that names the current language, then refreshes it.
 * Running in Awake puts the key in place before LanguageText.Start uses it.
 */
using UnityEngine;
using UnityEngine.UI;

public class LanguageKeyText : MonoBehaviour
{
    LanguageText text;

    private void Awake()
    {
        text = GetComponent<LanguageText>();
        Set();
    }

    public void Set()
    {
        // Codes other than zh, ja and en leave the key unchanged.
        switch (LocalizationText.GetLanguage())
        {
            case "zh":
                text.key = "Language_TW";
                break;
            case "ja":
                text.key = "Language_JP";
                break;
            case "en":
                text.key = "Language_US";
                break;
        }

        text.Set();
    }
}
