// Stand-in for the engine's AudioSource and AudioClip (UnityEngine): they keep their state; no sound is output.
using System;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        private AudioClip()
        {
        }

        // Stand-in only: for Resources.Load.
        public AudioClip(string name)
        {
            this.name = name;
        }
    }

    public class AudioSource : Behaviour
    {
        [SerializeField] private AudioClip m_Clip;
        [SerializeField] private float m_Volume = 1f;
        [SerializeField] private bool m_Loop;
        [SerializeField] private bool m_PlayOnAwake = true;
        [NonSerialized] private bool m_Playing;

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

        public bool loop
        {
            get { return m_Loop; }
            set { m_Loop = value; }
        }

        public bool playOnAwake
        {
            get { return m_PlayOnAwake; }
            set { m_PlayOnAwake = value; }
        }

        // Clips have no length here.
        public bool isPlaying
        {
            get { return m_Playing; }
        }

        public void Play()
        {
            if (m_Clip != null && isActiveAndEnabled)
                m_Playing = true;
        }

        public void Pause()
        {
            m_Playing = false;
        }

        public void Stop()
        {
            m_Playing = false;
        }

        /// <summary>
        /// Empty here, so no sound starts; the engine plays the clip once at volume times
        /// volumeScale, alongside whatever is already playing.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
        }

        void OnEnable()
        {
            if (m_PlayOnAwake && m_Clip != null)
                m_Playing = true;
        }

        void OnDisable()
        {
            m_Playing = false;
        }
    }
}
