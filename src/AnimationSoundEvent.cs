/*
 * Forwards three animation-event hooks to inspector-set UnityEvents and starts music track 0 on
 * the shared player only when nothing is playing.
 */
using UnityEngine;
using UnityEngine.Events;

public class AnimationSoundEvent : MonoBehaviour
{

    public UnityEvent OnCall;
    public UnityEvent OnCall02;
    public UnityEvent OnCall03;

    AudioSource target;
    private void Start()
    {
        // Reads the shared player in Start, so MusicPlayer must have run its Awake before this.
        target = MusicPlayer.player.audioSource;
    }

    public void Event()
    {
        OnCall.Invoke();
    }
    public void Event02()
    {
        OnCall02.Invoke();
    }
    public void Event03()
    {
        OnCall03.Invoke();
    }
    public void PlayBGMSingle()
    {
        if (!target.isPlaying)
        {
            MusicPlayer.SetMusic(0);
        }
    }

}
