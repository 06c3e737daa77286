/*
 * Tests stage save upgrades, stage-button unlocking, clear and fail music timing, and music-player
 * persistence. Each test builds its objects inside a Load callback with Make, then drives the
 * components and checks PlayerPrefs, clip names and UI state. PlayerPrefs and the static
 * MusicPlayer fields carry over between Load calls, which the single-upgrade and second-title-load
 * checks depend on.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StageTests : SceneTest
{
    [Fact]
    public void UpdateSaveLoadMovesStage5To6Once()
    {
        PlayerPrefs.SetInt("stage", 5);
        Load(() => Make<UpdateSaveLoad>());
        Assert.Equal(6, PlayerPrefs.GetInt("stage"));

        // A second load with stage 5 keeps 5, so the upgrade runs only once.
        PlayerPrefs.SetInt("stage", 5);
        Load(() => Make<UpdateSaveLoad>());
        Assert.Equal(5, PlayerPrefs.GetInt("stage"));

        // With the "up5to10" key deleted, stage 3 still stays 3, so only a saved 5 is moved.
        PlayerPrefs.DeleteKey("up5to10");
        PlayerPrefs.SetInt("stage", 3);
        Load(() => Make<UpdateSaveLoad>());
        Assert.Equal(3, PlayerPrefs.GetInt("stage"));
    }

    [Fact]
    public void StageButtonsBelowTheSavedStageUnlock()
    {
        PlayerPrefs.SetInt("stage", 2);
        StageManager stages = null;
        Load(() =>
        {
            stages = Make<StageManager>();
            for (int i = 0; i < 3; i++)
            {
                var button = Make<Button>("Stage" + i, stages.transform);
                button.interactable = false;
                new GameObject("open").transform.parent = button.transform;
                new GameObject("lock").transform.parent = button.transform;
                // The button starts disabled with "open" hidden, so a passing check shows
                // StageManager switched them.
                button.transform.GetChild(0).gameObject.SetActive(false);
                stages.StageButtons.Add(button.gameObject);
            }
        });

        // A button counts as open when it is interactable, child 0 ("open") is shown and child 1
        // ("lock") is hidden.
        var open = stages.StageButtons.Select(b => b.GetComponent<Button>().interactable && b.transform.GetChild(0).gameObject.activeSelf && !b.transform.GetChild(1).gameObject.activeSelf);
        // A saved stage of 2 unlocks indices 0 and 1, and index 2 stays locked.
        Assert.Equal(new[] { true, true, false }, open);

        // Clearing stage 1 leaves the saved 2, while clearing 3 raises it to 3.
        stages.SaveClearStage(1);
        Assert.Equal(2, PlayerPrefs.GetInt("stage"));
        stages.SaveClearStage(3);
        Assert.Equal(3, PlayerPrefs.GetInt("stage"));
        stages.ResetStage();
        Assert.Equal(0, PlayerPrefs.GetInt("stage"));
    }

    [Fact]
    public void StageClearAndFailPlayTheirMusicAfterTheirDelays()
    {
        MusicPlayer music = null;
        StageControl control = null;
        var events = new List<string>();
        Load(() =>
        {
            music = Music();
            control = Make<StageControl>();
            control.clearDelay = 1;
            control.failDelay = 0.5f;
            control.OnClear.AddListener(() => events.Add("clear"));
            control.OnFial.AddListener(() => events.Add("fail"));
        });
        Assert.Equal("1", music.audioSource.clip.name);

        control.ClearStage();
        // At 0.9 s of the 1 s clear delay nothing has fired yet, and 0.1 s more reaches the delay
        // and switches to clip "2".
        Wait(0.9f);
        Assert.Empty(events);
        Wait(0.1f);
        Assert.Equal("2", music.audioSource.clip.name);

        control.FailStage();
        Wait(0.5f);
        Assert.Equal("3", music.audioSource.clip.name);
        Assert.True(music.audioSource.isPlaying);
        Assert.Equal(new[] { "clear", "fail" }, events);
    }

    [Fact]
    public void OneMusicPlayerKeepsTheVolumeAndOpensTheMenuAskedFor()
    {
        var players = new List<MusicPlayer>();
        var sliders = new List<Slider>();
        GameObject menu = null;
        GameObject block = null;
        // Reused to load the title scene twice with fresh objects each time.
        System.Action title = () =>
        {
            var music = Music();
            players.Add(music);
            music.musicSlider = Make<Slider>();
            music.musicSlider.onValueChanged.AddListener(music.SetVolume);
            sliders.Add(music.musicSlider);
            menu = new GameObject("Menu") { tag = "Menu" };
            block = new GameObject("Block") { tag = "Block" };
        };
        Load(title);
        Assert.Equal(1, sliders[0].value);
        Assert.False(menu.activeSelf);

        PlayerPrefs.SetString("First", "false");
        sliders[0].value = 0.25f;
        MusicPlayer.nowScene = "StageMenu";
        Load(title);

        // The second player is destroyed, and the first remains the static player.
        Assert.True(players[0] && !players[1]);
        Assert.Same(players[0], MusicPlayer.player);
        // The new slider picks up the 0.25 volume set before the reload.
        Assert.Equal(0.25f, sliders[1].value);
        Assert.Equal(0.25f, players[0].audioSource.volume);
        // Asking for "StageMenu" shows Menu, hides Block and clears nowScene.
        Assert.True(menu.activeSelf);
        Assert.False(block.activeSelf);
        Assert.Equal(string.Empty, MusicPlayer.nowScene);
    }
}
