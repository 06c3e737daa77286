/*
 * Unlocks as many stage buttons as the saved "stage" count, starting from the first. Each unlocked
 * button becomes interactable, with child 0 shown and child 1 hidden. For example, a count of 3
 * unlocks indices 0 to 2.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StageManager : MonoBehaviour
{
    public List<GameObject> StageButtons = new List<GameObject>();

    void Start()
    {
        if (StageButtons.Count >0)
        {
            var n = PlayerPrefs.GetInt("stage");
            // A saved count larger than StageButtons.Count makes the indexing throw.
            for (int i = 0; i < n; i++)
            {
                StageButtons[i].GetComponent<Button>().interactable = true;
                StageButtons[i].transform.GetChild(0).gameObject.SetActive(true);
                StageButtons[i].transform.GetChild(1).gameObject.SetActive(false);
            }
        }
    }

    public void SaveClearStage(int stage)
    {
        // Only raises the saved count, so replaying an earlier stage keeps later unlocks.
        if (PlayerPrefs.GetInt("stage") < stage)
        {
            Debug.Log("stageSave"+stage);
            PlayerPrefs.SetInt("stage", stage);
        }
    }

    [ContextMenu("Reset")]
    public void ResetStage()
    {
        PlayerPrefs.DeleteKey("stage");
    }
}
