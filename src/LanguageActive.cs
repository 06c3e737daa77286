/*
 * Shows its game object only when key equals the current language code from LocalizationText.
 * LanguageManager calls Set again after a language change.
 */
using UnityEngine;

public class LanguageActive : MonoBehaviour
{
    public string key;
    private void Start()
    {
        Set();
    }

    public void Set()
    {
        if (key == LocalizationText.GetLanguage())
        {
            gameObject.SetActive(true);
        }
        else
        {
            gameObject.SetActive(false);
        }

    }

}
