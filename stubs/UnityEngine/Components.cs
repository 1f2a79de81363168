// Stand-in for the Unity engine (not Unity): audio, animation, rendering, physics and UI components hold
// state only; nothing is drawn or heard.
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    /// <summary>As in Unity, a clip is not made with new: Create makes a blank one.</summary>
    public class AudioClip : Object
    {
        AudioClip() { }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name };
        }
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1f;

        public bool isPlaying { get; private set; }

        /// <summary>
        /// Play only raises isPlaying, and nothing is heard; in Unity isPlaying also turns false on
        /// its own when a non-looping clip ends, which never happens here.
        /// </summary>
        public void Play() { isPlaying = true; }

        public void Stop() { isPlaying = false; }

        public void Pause() { isPlaying = false; }
    }

    public class Animation : Component
    {
        /// <summary>
        /// Both Play overloads do nothing here, whereas Unity's start the default or the named
        /// clip.
        /// </summary>
        public void Play() { }

        public void Play(string animation) { }
    }

    public class Sprite : Object { }

    public class Material
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

        public Color color { get { colors.TryGetValue("_Color", out Color c); return c; } set { colors["_Color"] = value; } }

        public void SetColor(string name, Color value) { colors[name] = value; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material[] materials = new Material[0];
    }

    public class TrailRenderer : Renderer
    {
        public Color startColor = Color.white;
    }

    public class Rigidbody2D : Component { }

    /// <summary>A box of size in its object's local units, scaled by its lossy scale.</summary>
    public class Collider2D : Component
    {
        public Vector2 size;
    }

    public class Canvas : Component { }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) { listeners.Add(call); }

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray()) call();
        }

        internal UnityEvent Copy() { return new UnityEvent { listeners = new List<UnityAction>(listeners) }; }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }

    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class Image : Component
    {
        public Color color = Color.white;
        public Sprite sprite;
    }

    /// <summary>A pointer click invokes onClick.</summary>
    public class Button : Component, IPointerClickHandler
    {
        public UnityEvent onClick = new UnityEvent();

        public Image image { get { return GetComponent<Image>(); } }

        public void OnPointerClick(PointerEventData eventData) { onClick.Invoke(); }

        internal override Component Copy()
        {
            Button c = (Button)base.Copy();
            c.onClick = onClick.Copy();
            return c;
        }
    }
}
