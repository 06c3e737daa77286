/*
 * Fills the sibling Text with the localized string for key and turns literal backslash-n sequences
 * into real line breaks.
 */
using UnityEngine;
using UnityEngine.UI;

public class LanguageText : MonoBehaviour {

    public string key;

    private void Start()
    {
        Set();
    }

    public void Set()
    {
        gameObject.GetComponent<Text>().text = LocalizationText.GetText(key);
        gameObject.GetComponent<Text>().text=gameObject.GetComponent<Text>().text.Replace("\\n", "\n");
    }

}
