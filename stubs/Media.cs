// Stand-in for Unity's sound, renderers, materials, particles, line renderers, UI and audio mixers: nothing
// is heard or drawn; each keeps what it was asked so that a run can show it.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public readonly List<(AudioClip clip, float volume)> played = new List<(AudioClip, float)>();

        public void PlayOneShot(AudioClip clip, float volumeScale) => played.Add((clip, volumeScale));
    }

    public class Material : Object
    {
        public Color color;

        public void Lerp(Material start, Material end, float t)
        {
            t = System.Math.Clamp(t, 0, 1);
            Color a = start.color, b = end.color;
            color = new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
        }
    }

    public class Renderer : Component
    {
        public Material material;
    }

    public class LineRenderer : Renderer
    {
        readonly Vector3[] positions = new Vector3[2];
        public float startWidth, endWidth;

        public void SetWidth(float start, float end)
        {
            startWidth = start;
            endWidth = end;
        }

        public void SetPosition(int index, Vector3 position) => positions[index] = position;

        public Vector3 GetPosition(int index) => positions[index];
    }

    public class ParticleSystem : Component
    {
        double lastStarted = Host.time;
        public int emitted;
        public float emissionRate = 10;
        public float startLifetime = 5;

        public void Emit(int count)
        {
            emitted += count;
            lastStarted = Host.time;
        }

        /// <summary>
        /// This returns true for startLifetime seconds after creation or the last Emit, whatever
        /// was emitted; Unity's IsAlive reports live particles or ongoing emission.
        /// </summary>
        public bool IsAlive() => Host.time - lastStarted < startLifetime;
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> values = new Dictionary<string, float>();

        public bool SetFloat(string name, float value)
        {
            values[name] = value;
            // Any name is stored and true is returned; Unity returns false for a parameter that
            // the mixer does not expose.
            return true;
        }

        public bool GetFloat(string name, out float value) => values.TryGetValue(name, out value);
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
        public Color color = new Color(1, 1, 1, 1);
        public float fillAmount = 1;
    }

    public class RawImage : Behaviour
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Slider : Behaviour
    {
        public float value;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}
