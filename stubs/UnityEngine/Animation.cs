// Stand-in for UnityEngine.Animation (Unity engine): named clips of a nominal length; Play keeps isPlaying true for that long (scaled time)
// and moves the transform along a clip's position curves where a scene gave it some (AnimationClip.SetCurve).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AnimationClip : Object
    {
        [SerializeField]
        private float m_Length = 1f;

        internal readonly List<KeyValuePair<string, AnimationCurve>> positionCurves = new List<KeyValuePair<string, AnimationCurve>>();

        public float length
        {
            get { return m_Length; }
            set { m_Length = value; }
        }

        // Only the transform's own localPosition.x/y/z are animated here; the clip lasts until its last key.
        public void SetCurve(string relativePath, Type type, string propertyName, AnimationCurve curve)
        {
            positionCurves.Add(new KeyValuePair<string, AnimationCurve>(propertyName, curve));
            foreach (Keyframe key in curve.keys)
            {
                m_Length = Mathf.Max(m_Length, key.time);
            }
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
            Sample();
            return true;
        }

        private void Update()
        {
            if (playing != null)
            {
                Sample();
                if (!isPlaying)
                {
                    playing = null;
                }
            }
        }

        private void Sample()
        {
            float t = Mathf.Min(Time.time - playStart, playing.length);
            foreach (KeyValuePair<string, AnimationCurve> curve in playing.positionCurves)
            {
                Vector3 p = transform.localPosition;
                float value = curve.Value.Evaluate(t);
                transform.localPosition = curve.Key == "localPosition.x" ? new Vector3(value, p.y, p.z)
                    : curve.Key == "localPosition.y" ? new Vector3(p.x, value, p.z) : new Vector3(p.x, p.y, value);
            }
        }
    }
}
