/*
 * Checks single behaviours by building each in its own scene, advancing time with Wait at 60
 * frames a second and reading the effects: fired events, played clips, moved positions, camera
 * field of view and mesh colours.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BehaviourTests : SceneTest
{
    [Fact]
    public void DelayedEventFiresAfterItsDelay()
    {
        var fired = 0;
        DlaeyEvent delay = null;
        Load(() =>
        {
            delay = Make<DlaeyEvent>();
            delay.DealyEvent.AddListener(() => fired++);
        });
        // Two calls in a row start two delays, and both fire at the one-second mark: 54 frames
        // leave none fired, 6 more fire both.
        delay.StartDealy(1);
        delay.StartDealy(1);
        Wait(0.9f);
        Assert.Equal(0, fired);
        Wait(0.1f);
        Assert.Equal(2, fired);
    }

    [Fact]
    public void AnimationEndFiresOnceWhenTheClipHasPlayed()
    {
        var ended = 0;
        OnAnimationEnd end = null;
        Load(() =>
        {
            end = Make<Animation>().gameObject.AddComponent<OnAnimationEnd>();
            end.GetComponent<Animation>().clip = new AnimationClip { length = 1 };
            end.OnAniEnd.AddListener(() => ended++);
        });
        // With a one-second clip, 0.9 s ends nothing and 1.4 s ends it once, after which the
        // component is disabled.
        Wait(0.9f);
        Assert.Equal(0, ended);
        Wait(0.5f);
        Assert.Equal(1, ended);
        Assert.False(end.enabled);
    }

    [Fact]
    public void AnimationEventsCallTheirMethods()
    {
        MusicPlayer music = null;
        var called = 0;
        Load(() =>
        {
            music = Music();
            var animation = Make<Animation>();
            animation.clip = new AnimationClip { length = 2 };
            animation.clip.events = new[]
            {
                new AnimationEvent { time = 0.5f, functionName = "PlayBGMSingle" },
                new AnimationEvent { time = 1, functionName = "Event02" },
                new AnimationEvent { time = 1.5f, functionName = "PlayBGMSingle" }
            };
            animation.gameObject.AddComponent<AnimationSoundEvent>().OnCall02.AddListener(() => called++);
        });
        // Events sit at 0.5, 1 and 1.5 s: the first is expected to play clip 0; after SetMusic(2),
        // the test expects the event at 1.5 s to play clip 2, while the one at 1 s calls OnCall02
        // once.
        Wait(0.5f);
        Assert.Equal("0", music.audioSource.clip.name);
        Assert.True(music.audioSource.isPlaying);
        MusicPlayer.SetMusic(2);
        Wait(1);
        Assert.Equal(1, called);
        Assert.Equal("2", music.audioSource.clip.name);
    }

    [Fact]
    public void OneShotSoundLastsAcrossASceneLoad()
    {
        SceneSoundPlay play = null;
        Load(() =>
        {
            play = Make<SceneSoundPlay>();
            play.sound = new AudioClip { name = "click", length = 0.5f };
        });
        play.PlaySoundOnLoad();
        // The empty scene replaces the one that played the sound, yet an object named sound keeps
        // playing the clip until its 0.5 s length has passed.
        Load(() => { });
        var sound = GameObject.Find("sound").GetComponent<AudioSource>();
        Assert.Equal("click", sound.clip.name);
        Assert.True(sound.isPlaying);
        Wait(0.5f);
        Assert.Null(GameObject.Find("sound"));
    }

    [Fact]
    public void MoveToReachesTheTargetThenCompletes()
    {
        var completed = 0;
        MoveTo move = null;
        Load(() =>
        {
            move = Make<MoveTo>();
            move.rectTrans = (RectTransform)move.transform;
            move.targetPos = new GameObject("Target");
            move.targetPos.transform.localPosition = new Vector3(100, 50, 0);
            move.onComplete.AddListener(() => completed++);
        });
        move.SetConfingPositon();
        Wait(0.5f);
        Assert.Equal(0, completed);
        // Half a second in, x is expected between 50 and 100; two seconds more complete the move
        // once and disable it.
        Assert.InRange(move.transform.localPosition.x, 50, 100);
        Wait(2);
        Assert.Equal(1, completed);
        Assert.False(move.enabled);
    }

    /// <summary>
    /// Both rows fit 60 degrees scaled by the height-to-width ratio over 4:3: 2340/1080 is 1.625
    /// times 4/3, giving 97.5, and 2048/1536 is exactly 4/3.
    /// </summary>
    [Theory]
    [InlineData(1080, 2340, 97.5f)]
    [InlineData(1536, 2048, 60f)]
    public void CameraFieldOfViewGrowsWithTheScaledHeight(int width, int height, float fieldOfView)
    {
        Screen.width = width;
        Screen.height = height;
        Camera cam = null;
        Load(() =>
        {
            cam = Make<Camera>();
            cam.gameObject.AddComponent<CameraScale>();
        });
        Assert.Equal(fieldOfView, cam.fieldOfView, 3);
    }

    [Fact]
    public void TextGradientColoursFromBottomToTop()
    {
        var mesh = new VertexHelper();
        foreach (var y in new[] { 10f, 0, 5 })
        {
            mesh.AddVert(new UIVertex { position = new Vector3(0, y, 0) });
        }
        var gradient = Make<TextGradient>();
        gradient.ModifyMesh(mesh);

        var colours = Enumerable.Range(0, 3).Select(i =>
        {
            var v = new UIVertex();
            mesh.PopulateUIVertex(ref v, i);
            return v.color.r;
        });
        // Red runs from 0 at the lowest y to 255 at the highest; y 5, halfway, gives 127.5,
        // expected as 128.
        Assert.Equal(new byte[] { 255, 0, 128 }, colours);
    }
}
