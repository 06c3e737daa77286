/*
 * Picks the Image sprite for the language code stored in PlayerPrefs: index 0 for zh, 1 for ja,
 * and 2 for en or any other code. It runs on Start and again from LanguageManager.SetLanguage.
 */
using UnityEngine;
using UnityEngine.UI;

public class LanguageSprite : MonoBehaviour
{
    public Sprite[] sprites = new Sprite[3];

    private void Start()
    {
        Set();
    }

    public void Set()
    {
        var key = PlayerPrefs.GetString("language");
        var image = gameObject.GetComponent<Image>();
        switch (key)
        {
            case "zh":
                image.sprite = sprites[0];
                break;
            case "ja":
                image.sprite = sprites[1];
                break;
            case "en":
                image.sprite = sprites[2];
                break;
            default:
                image.sprite = sprites[2];
                break;
        }
    }

}
