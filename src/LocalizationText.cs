using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The texts of the languages zh, ja and en, read from Resources/Localization: a line a key, then
/// its zh, ja and en texts, separated by tabs. Any other code gives the en text.
/// </summary>
public static class LocalizationText
{
    private static string language;
    private static Dictionary<string, string[]> texts;

    public static void SetLanguage(string code)
    {
        language = code;
    }

    /// <summary>
    /// Before any SetLanguage, the code saved under "language" is given.
    /// </summary>
    public static string GetLanguage()
    {
        if (language == null)
        {
            return PlayerPrefs.GetString("language");
        }
        return language;
    }

    /// <summary>
    /// A key with no line gives the key itself.
    /// </summary>
    public static string GetText(string key)
    {
        if (texts == null)
        {
            texts = new Dictionary<string, string[]>();
            foreach (var line in Resources.Load<TextAsset>("Localization").text.Split('\n'))
            {
                var cells = line.TrimEnd('\r').Split('\t');
                if (cells.Length == 4)
                {
                    texts[cells[0]] = cells;
                }
            }
        }

        string[] row;
        if (!texts.TryGetValue(key, out row))
        {
            return key;
        }
        switch (GetLanguage())
        {
            case "zh":
                return row[1];
            case "ja":
                return row[2];
            default:
                return row[3];
        }
    }
}
