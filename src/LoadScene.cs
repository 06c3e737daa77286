/*
 * Loads a scene by name with side effects. "Title" stops the music and hides the banner on the
 * object named "AD". "StageMenu" plays track 0 and loads the Title scene. In both cases nowScene
 * is set so MusicPlayer.Awake can set up the menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadScene : MonoBehaviour
{
    public void LoadSceneByName(string name)
    {
        switch (name)
        {
            case "Title":
                MusicPlayer.StopMusic();
                MusicPlayer.nowScene = name;
                var adView=GameObject.Find("AD").GetComponent<AdBanner>();
                adView.HideBanner();
                break;
            case "StageMenu":
                MusicPlayer.nowScene = name;
                // The stage menu lives in the Title scene, so only the load target is swapped
                // while nowScene keeps "StageMenu".
                name = "Title";
                MusicPlayer.SetMusic(0);
                break;
        }
        Application.LoadLevel(name);
    }
}
