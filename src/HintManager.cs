using UnityEngine;

/// <summary>
/// Reveals up to three hints that persist in PlayerPrefs under hintKey and keys.
/// </summary>
public class HintManager : MonoBehaviour {

    [HideInInspector]
    public int hintCount;
    public string hintKey;
    public string[] keys = new string[3];
    public GameObject[] hintObj;
    private void Start()
    {
        hintCount = PlayerPrefs.GetInt(hintKey);

        for (int i = 0; i < keys.Length; i++)
        {
            string opened = PlayerPrefs.GetString(keys[i]);
            // hintCount is the count of opened hints, so index i is shown while it is above i.
            if (opened == "true" || hintCount > i)
            {
                hintObj[i].SetActive(true);
            }
        }
    }

    public void OpenHint(string key)
    {
        // The index is capped at 2, so hintObj needs at least three entries.
        if (hintCount > 2)
            return;

        hintObj[hintCount].SetActive(true);
        PlayerPrefs.SetString(key, "true");
        hintCount++;
        // Stores the count of opened hints, which Start reads back.
        PlayerPrefs.SetInt(hintKey, hintCount);
    }
}
