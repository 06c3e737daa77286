/*
 * Keeps one music player across scene loads through the static player. Any later copy destroys its
 * own game object. Awake restores the saved volume, defaulting to 1 before the first-run flag
 * exists, and shows or hides the Menu and Block objects according to nowScene. The static SetMusic
 * and StopMusic always act on the kept instance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MusicPlayer : MonoBehaviour
{

    public static string nowScene = "Title";
    public static MusicPlayer player;
    public AudioSource audioSource;
    public Slider musicSlider;

    public List<AudioClip> musics = new List<AudioClip>();

    private void Awake()
    {
        if (player == null)
        {
            player = this;
            DontDestroyOnLoad(gameObject);
        }
        else if (player != this)
        {
            // The rest of Awake still runs for the duplicate. Because SetVolume writes through
            // player, it changes the kept instance.
            Destroy(gameObject);
        }

        var isFirst = PlayerPrefs.GetString("First");
        float volume = 0;
        // "First" stays empty until LanguageManager.Start sets it, so the volume defaults to 1
        // only on the first launch.
        if (isFirst == null || isFirst == string.Empty)
        {
            volume = 1;
            PlayerPrefs.SetFloat("MusicVolume", 1);
        }
        else
        {
            volume = PlayerPrefs.GetFloat("MusicVolume");
        }

        SetVolume(volume);

        if (musicSlider != null)
        {
            musicSlider.value = volume;
        }


        var menu = GameObject.FindGameObjectWithTag("Menu");
        switch (nowScene)
        {
            case "Title":
                if (menu != null)
                {
                    menu.SetActive(false);
                }
                break;
            case "StageMenu":
                if (menu != null)
                {
                    menu.SetActive(true);
                }
                var block = GameObject.FindGameObjectWithTag("Block");
                if (block != null)
                {
                    block.SetActive(false);
                }
                // Cleared so that later scene loads do not reopen the menu.
                nowScene = string.Empty;
                break;
        }
    }

    public static void SetMusic(int index)
    {
        // index selects from musics. In this code 0 is used for the menu, 1 in stages, 2 on clear
        // and 3 on fail.
        player.audioSource.clip = player.musics[index];
        player.audioSource.Play();
    }

    public static void StopMusic()
    {
        player.audioSource.Stop();
    }

    public void SetVolume(float v)
    {
        player.audioSource.volume = v;
        PlayerPrefs.SetFloat("MusicVolume", v);
    }

    IEnumerator SetMenu()
    {
        yield return new WaitForSeconds(0.1f);
    }
}
