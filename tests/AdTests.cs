using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AdTests : SceneTest
{
    AdMoveControl control;
    HintManager hints;
    Button button;
    Image icon;

    void Stage()
    {
        Load(() =>
        {
            Make<AdMove>();
            new GameObject("Canvas").tag = "MainCanvas";
            hints = Hints();
            control = Make<AdMoveControl>();
            control.hintManager = hints;
            button = control.gameObject.AddComponent<Button>();
            icon = Make<Image>("Icon");
            control.buttons = new[] { button };
            control.Icos = new[] { icon };
            control.color = Color.black;
            control.loadingBlockPrefab = PlayerLoop.Prefab("Loading");
            control.messageWindowPrefab = PlayerLoop.Prefab("NoVideo");
        });
    }

    /// <summary>
    /// Locked means the button is not interactable and the icon has control.color, black as set in
    /// Stage; unlocked means interactable and white.
    /// </summary>
    void AssertLocked(bool locked)
    {
        Assert.Equal(!locked, button.interactable);
        Assert.Equal(locked ? Color.black : Color.white, icon.color);
    }

    [Fact]
    public void ALoadedVideoOpensTheNextHint()
    {
        Stage();
        control.ShowVideo();
        AssertLocked(true);
        Assert.NotNull(GameObject.Find("Loading(Clone)"));
        // One frame is enough here: after it the hint is open, the lock lifted and the loading
        // copy gone.
        PlayerLoop.Frame();

        Assert.True(hints.hintObj[0].activeSelf);
        AssertLocked(false);
        Assert.Null(GameObject.Find("Loading(Clone)"));
        Assert.True(AdMove.ins.rewardBasedVideo.IsLoaded());
    }

    [Fact]
    public void NoVideoWithinFiveSecondsShowsTheMessage()
    {
        // The network is unreachable only while Stage builds and starts the scene, and reachable
        // again when ShowVideo runs.
        Application.internetReachability = NetworkReachability.NotReachable;
        Stage();
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        control.ShowVideo();
        // Wait(4) runs 240 frames of 1/60 s and Wait(1.1f) 66 more, so the message is expected
        // between 4 and 5.1 seconds after ShowVideo.
        Wait(4);
        AssertLocked(true);
        Assert.Null(GameObject.Find("NoVideo(Clone)"));
        Wait(1.1f);

        AssertLocked(false);
        Assert.NotNull(GameObject.Find("NoVideo(Clone)"));
        Assert.Null(GameObject.Find("Loading(Clone)"));
        Assert.False(hints.hintObj[0].activeSelf);
    }

    [Fact]
    public void OfflineShowsTheMessageAtOnce()
    {
        Stage();
        Application.internetReachability = NetworkReachability.NotReachable;
        control.ShowVideo();
        Assert.NotNull(GameObject.Find("NoVideo(Clone)"));
        Assert.Null(GameObject.Find("Loading(Clone)"));
        Wait(6);
        Assert.False(hints.hintObj[0].activeSelf);
        AssertLocked(false);
    }

    [Fact]
    public void TheBannerHidesAndShows()
    {
        HidBunner hid = null;
        Load(() =>
        {
            new GameObject("AD").AddComponent<AdBanner>().adUnitId = "banner";
            hid = Make<HidBunner>();
        });
        hid.HideBanner();
        hid.ShowBunner();
        // The console is redirected to log by SceneTest; the first shown line comes before the two
        // calls, from loading the scene.
        Assert.Equal("Banner banner shown\nBanner banner hidden\nBanner banner shown\n", log.ToString());
    }

    [Fact]
    public void ScenesLoadByNameAndRestart()
    {
        // Title is index 0 and Stage index 1 in the build order, since the constructor cleared the
        // scenes.
        PlayerLoop.AddScene("Title", () =>
        {
            Music();
            new GameObject("Menu").tag = "Menu";
            new GameObject("AD").AddComponent<AdBanner>();
        });
        PlayerLoop.AddScene("Stage", () => Make<LoadScene>("Stage"));
        Application.LoadLevel("Title");
        PlayerLoop.Frame();
        MusicPlayer.SetMusic(1);

        GameObject.Find("AD").AddComponent<LoadScene>().LoadSceneByName("Stage");
        PlayerLoop.Frame();
        var stage = GameObject.Find("Stage");
        Assert.Equal(1, Application.loadedLevel);
        stage.AddComponent<RestartScene>().RestartThisScene();
        PlayerLoop.Frame();
        Assert.True(GameObject.Find("Stage") && !stage);

        // StageMenu is not a registered scene; the test expects it to bring back Title, index 0,
        // with clip 0.
        GameObject.Find("Stage").GetComponent<LoadScene>().LoadSceneByName("StageMenu");
        PlayerLoop.Frame();
        Assert.Equal(0, Application.loadedLevel);
        Assert.True(GameObject.Find("Menu").activeSelf);
        Assert.Equal("0", MusicPlayer.player.audioSource.clip.name);

        GameObject.Find("AD").AddComponent<LoadScene>().LoadSceneByName("Title");
        // Before any frame runs, the music is already stopped and the banner hidden; the load
        // itself waits for the next frame.
        Assert.False(MusicPlayer.player.audioSource.isPlaying);
        Assert.EndsWith("hidden\n", log.ToString());
        PlayerLoop.Frame();
        Assert.Null(GameObject.Find("Menu"));
    }
}
