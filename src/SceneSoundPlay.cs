/*
 * PlaySoundOnLoad creates a new object that persists across scene loads, with an AudioSource and
 * this component, and plays the clip on it. That copy's Update destroys the object when playback
 * ends, so the sound survives a scene change.
 */
using UnityEngine;

public class SceneSoundPlay:MonoBehaviour
{
    public AudioClip sound;

    public void PlaySoundOnLoad()
    {
        var soundObject = new GameObject("sound");
        soundObject.AddComponent<AudioSource>();
        soundObject.AddComponent<SceneSoundPlay>();
        DontDestroyOnLoad(soundObject);

        var source = soundObject.GetComponent<AudioSource>();
        source.playOnAwake = false;
        source.clip = sound;
        source.Play();
    }

    private void Update()
    {
        var s = gameObject.GetComponent<AudioSource>();
        // The null check keeps objects without an AudioSource, such as the original caller, alive.
        if (s != null && !s.isPlaying)
        {
            Destroy(gameObject);
        }

    }
}
