// Stand-in for Unity's UnityEngine component and asset types that the scripts touch (Animator,
// SpriteRenderer, ParticleSystem, AudioSource, CanvasGroup, Sprite, Texture, AudioClip): they
// render or play nothing, and keep what was set so the host can read it back. Not Unity's own code.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> m_Bools = new Dictionary<string, bool>();
        readonly Dictionary<string, float> m_Floats = new Dictionary<string, float>();

        /// <summary>A trigger stays set; GetBool reads it.</summary>
        public void SetTrigger(string name) { m_Bools[name] = true; }
        public void SetBool(string name, bool value) { m_Bools[name] = value; }
        public void SetFloat(string name, float value) { m_Floats[name] = value; }
        public bool GetBool(string name) { return m_Bools.TryGetValue(name, out bool v) && v; }
        public float GetFloat(string name) { return m_Floats.TryGetValue(name, out float v) ? v : 0; }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
        public string sortingLayerName = "Default";
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }
    }

    public class AudioSource : Behaviour
    {
        // Host side: the clips this source played.
        public readonly List<AudioClip> played = new List<AudioClip>();

        public void PlayOneShot(AudioClip clip) { played.Add(clip); }
    }

    public class CanvasGroup : Component { }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class Texture : Object
    {
        // Host side: the bytes it was made from.
        public byte[] data;
    }
}
