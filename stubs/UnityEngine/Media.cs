// Stand-in of Unity's engine (UnityEngine), not Unity itself: assets, sound, animation and camera.
// Nothing is heard or drawn: a clip is a name and a length, a source plays for that long, and an
// Animation calls its clip's events by method name on its object's components at their times.

namespace UnityEngine
{
    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool loop;
        public bool playOnAwake = true;
        bool playing;
        float startTime;

        public bool isPlaying
        {
            get { return playing && clip != null && (loop || Time.time - startTime < clip.length); }
        }

        void Awake()
        {
            if (playOnAwake && clip != null)
            {
                Play();
            }
        }

        public void Play()
        {
            playing = true;
            startTime = Time.time;
        }

        public void Stop()
        {
            playing = false;
        }
    }

    public class AnimationEvent
    {
        public float time;
        public string functionName;
    }

    public class AnimationClip : Object
    {
        public float length;
        public AnimationEvent[] events = new AnimationEvent[0];
    }

    public class Animation : Behaviour
    {
        public AnimationClip clip;
        public bool playAutomatically = true;
        bool playing;
        float startTime;
        int fired;

        public bool isPlaying
        {
            get { return playing && Time.time - startTime < clip.length; }
        }

        void Start()
        {
            if (playAutomatically && clip != null)
            {
                Play();
            }
        }

        public bool Play()
        {
            playing = true;
            startTime = Time.time;
            fired = 0;
            return true;
        }

        void Update()
        {
            while (playing && fired < clip.events.Length && clip.events[fired].time <= Time.time - startTime + 0.0001f)
            {
                var functionName = clip.events[fired++].functionName;
                foreach (var c in gameObject.components.ToArray())
                {
                    PlayerLoop.Call(c, functionName);
                }
            }
        }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
    }
}
