/*
 * One-time save migration. A saved stage of 5 becomes 6 unless the "up5to10" flag is already
 * "true", and the flag is set afterwards in every case.
 */
using UnityEngine;

public class UpdateSaveLoad : MonoBehaviour
{

    void Start()
    {
        int tempStage = PlayerPrefs.GetInt("stage");

        if (tempStage == 5)
        {
            if (PlayerPrefs.GetString("up5to10") != "true")
            {
                PlayerPrefs.SetInt("stage", 6);
            }
        }

        PlayerPrefs.SetString("up5to10", "true");
    }
	
}
