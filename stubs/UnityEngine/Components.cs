// Stand-in for the Unity engine's built-in components and assets that the scripts use (TextMesh,
// SpriteRenderer, Sprite, ParticleSystem, Animator, AudioSource, AudioClip, Collider2D,
// BoxCollider2D, LineRenderer). Nothing is drawn or heard; each keeps what the scripts set.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class TextMesh : Component
    {
        public string text = "";
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class ParticleSystem : Component
    {
        public Color startColor = Color.white;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => bools[name] = value;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        /// <summary>What PlayOneShot was asked to play, oldest first; the host may clear it.</summary>
        public readonly List<AudioClip> played = new List<AudioClip>();

        public void PlayOneShot(AudioClip clip) => played.Add(clip);
    }

    public class Collider2D : Behaviour
    {
        public Vector2 offset;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        internal bool Overlaps(BoxCollider2D other)
        {
            Vector2 a = (Vector2)transform.position + offset, b = (Vector2)other.transform.position + other.offset;
            return Math.Abs(a.x - b.x) * 2 < size.x + other.size.x && Math.Abs(a.y - b.y) * 2 < size.y + other.size.y;
        }
    }

    /// <summary>A line through its positions; nothing is drawn.</summary>
    public class LineRenderer : Component
    {
        readonly Vector3[] positions = new Vector3[2];

        public void SetPosition(int index, Vector3 position) => positions[index] = position;
    }
}
