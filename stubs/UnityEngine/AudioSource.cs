// Stand-in for Unity's audio (UnityEngine.AudioSource and AudioClip): clips of a nominal length and sources that hold their settings; nothing is played.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        [SerializeField]
        private float m_Length = 1f;

        public float length
        {
            get { return m_Length; }
            set { m_Length = value; }
        }
    }

    public class AudioSource : Behaviour
    {
        [SerializeField]
        private AudioClip m_Clip;

        [SerializeField]
        private float m_Volume = 1f;

        [SerializeField]
        private float m_Pitch = 1f;

        [SerializeField]
        private bool m_Loop;

        private AudioClip playing;
        private float playStart;

        public AudioClip clip
        {
            get { return m_Clip; }
            set { m_Clip = value; }
        }

        public float volume
        {
            get { return m_Volume; }
            set { m_Volume = Mathf.Clamp01(value); }
        }

        public float pitch
        {
            get { return m_Pitch; }
            set { m_Pitch = value; }
        }

        public bool loop
        {
            get { return m_Loop; }
            set { m_Loop = value; }
        }

        // Audio runs on its own clock: a clip plays for its length over the pitch, in unscaled time.
        public bool isPlaying
        {
            get
            {
                return playing != null && (m_Loop || Time.realtimeSinceStartup - playStart < playing.length / Mathf.Abs(m_Pitch));
            }
        }

        public void Play()
        {
            playing = m_Clip;
            playStart = Time.realtimeSinceStartup;
        }

        public void Stop()
        {
            playing = null;
        }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
        }
    }
}
