// Stand-in for the Unity engine: GUI elements, text, art, animation and audio. Nothing is drawn or
// heard; each keeps what the scripts set. Not Unity's code.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's GUI, art and audio classes as plain fields; Animation.Play here returns
    /// true for any name, where Unity returns false when no such clip exists.
    /// </summary>
    public class HideInInspector : Attribute { }

    public class Texture : Object { }
    public class Sprite : Object { }
    public class AudioClip : Object { public float length = 1; }

    public class GUITexture : Behaviour
    {
        public Texture texture;
        public Rect pixelInset;
        public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);

        public Rect GetScreenRect()
        {
            var p = transform.position; var s = transform.localScale;
            return new Rect(p.x * Screen.width - s.x * Screen.width / 2 + pixelInset.x,
                            p.y * Screen.height - s.y * Screen.height / 2 + pixelInset.y,
                            s.x * Screen.width + pixelInset.width, s.y * Screen.height + pixelInset.height);
        }
    }

    public class GUIText : Behaviour
    {
        public string text = "";
        public int fontSize;
    }

    public class TextMesh : Component
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class Animation : Behaviour
    {
        public string playing;
        public bool Play(string animation) { playing = animation; return true; }
    }

    public class Animator : Behaviour { }

    public class AudioSource : Behaviour
    {
        public bool mute;
        /// <summary>The clip last played.</summary>
        public AudioClip clip;
        double until;
        public bool isPlaying => Time.realtime < until;
        /// <summary>
        /// Unity's PlayOneShot leaves the clip property unchanged; this stub stores the played clip
        /// in it.
        /// </summary>
        public void PlayOneShot(AudioClip clip)
        {
            this.clip = clip;
            until = Time.realtime + (clip ? clip.length : 0);
        }
    }

    public static class AudioListener { public static bool pause; }

    public static class GUILayout
    {
        /// <summary>What was drawn this frame, for the host.</summary>
        public static readonly List<string> drawn = new List<string>();
        /// <summary>Button labels the host presses in the next frame.</summary>
        public static readonly HashSet<string> pressed = new HashSet<string>();
        internal static void Clear() { drawn.Clear(); pressed.Clear(); }

        public static void Label(string text) => drawn.Add(text);
        public static bool Button(string text) { drawn.Add(text); return pressed.Contains(text); }
        public static void BeginHorizontal() { }
        public static void EndHorizontal() { }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour { public string text = ""; }
    public class Image : Behaviour { public float fillAmount = 1; }
}
