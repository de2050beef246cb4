// Stand-in for Unity's rendering, animation and audio classes. Nothing is drawn or heard: renderers,
// materials, sprites and animators keep their state; each sound an AudioSource plays is one log
// line naming the clip; GUI.Label keeps its text for the player's screen.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        [NonSerialized] private Material m_Material;

        /// <summary>This renderer's own material, made on first use.</summary>
        public Material material
        {
            get { return m_Material ?? (m_Material = new Material { name = name }); }
            set { m_Material = value; }
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Color color = Color.white;
        public Sprite sprite;
    }

    public class Material : Object
    {
        public int renderQueue = 2000;
        public readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        public readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public void SetColor(string propertyName, Color value) { colors[propertyName] = value; }

        public void SetFloat(string propertyName, float value) { floats[propertyName] = value; }
    }

    public class Sprite : Object
    {
    }

    public class Texture2D : Object
    {
    }

    public class Rigidbody2D : Component
    {
    }

    public struct AnimatorStateInfo
    {
        public float length;
    }

    public class Animator : Behaviour
    {
        /// <summary>The length of the clip the animator plays.</summary>
        public float length = 1f;

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo { length = length };
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool mute;

        public void Play()
        {
            if (!mute && clip != null) Debug.Log("[sound] " + clip.name + (loop ? " (loop)" : ""));
        }

        public void PlayOneShot(AudioClip oneShot, float volumeScale = 1f)
        {
            if (!mute && oneShot != null) Debug.Log("[sound] " + oneShot.name);
        }
    }

    public enum TextAnchor
    {
        UpperLeft
    }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public class GUIStyle
    {
        public TextAnchor alignment;
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
    }

    public static class GUI
    {
        internal static readonly List<string> labels = new List<string>();

        public static void Label(Rect position, string text, GUIStyle style)
        {
            labels.Add(text);
        }
    }

    public static class Gizmos
    {
        public static void DrawWireSphere(Vector3 center, float radius)
        {
        }
    }
}
