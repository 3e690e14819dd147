// Stand-in for UnityEngine.Animation (Unity engine): named clips of a nominal length; Play keeps isPlaying true for that long (scaled time).
using System.Collections.Generic;

namespace UnityEngine
{
    public class AnimationClip : Object
    {
        [SerializeField]
        private float m_Length = 1f;

        public float length
        {
            get { return m_Length; }
            set { m_Length = value; }
        }
    }

    public class Animation : Behaviour
    {
        [SerializeField]
        private AnimationClip m_Clip;

        [SerializeField]
        private List<AnimationClip> m_Clips = new List<AnimationClip>();

        private AnimationClip playing;
        private float playStart;

        public AnimationClip clip
        {
            get { return m_Clip; }
            set { m_Clip = value; }
        }

        public bool isPlaying
        {
            get { return playing != null && Time.time - playStart < playing.length; }
        }

        public void AddClip(AnimationClip clip, string newName)
        {
            clip.name = newName;
            m_Clips.Add(clip);
            if (m_Clip == null)
            {
                m_Clip = clip;
            }
        }

        public AnimationClip GetClip(string name)
        {
            return m_Clips.Find(c => c.name == name);
        }

        public bool Play()
        {
            return Begin(m_Clip);
        }

        public bool Play(string animation)
        {
            return Begin(GetClip(animation));
        }

        public void Stop()
        {
            playing = null;
        }

        private bool Begin(AnimationClip clip)
        {
            if (clip == null)
            {
                Debug.LogWarning("The animation state could not be played because it couldn't be found on " + name);
                return false;
            }
            playing = clip;
            playStart = Time.time;
            return true;
        }
    }
}
