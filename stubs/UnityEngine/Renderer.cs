// Stand-in for Unity's engine: Renderer, MeshRenderer and SpriteRenderer (their settings and bounds; nothing is drawn).
using System;

namespace UnityEngine
{
    public class Renderer : Component
    {
        Material shared;
        // material has made this renderer's own copy of the shared material.
        [NonSerialized] bool ownsMaterial;

        // This renderer's own material: a copy of the shared one made on first use, as in Unity.
        public Material material
        {
            get
            {
                if (!ownsMaterial)
                {
                    shared = (object)shared != null ? shared.Copy() : new Material();
                    ownsMaterial = true;
                }
                return shared;
            }
        }

        // A unit square at the transform, scaled by lossyScale; with a TextMesh, as big as its text.
        public Bounds bounds
        {
            get
            {
                Vector3 scale = transform.lossyScale;
                Vector3 size = new Vector3(Math.Abs(scale.x), Math.Abs(scale.y), 0f);
                TextMesh text = GetComponent<TextMesh>();
                if ((object)text != null)
                {
                    string[] lines = string.IsNullOrEmpty(text.text) ? new string[0] : text.text.Split('\n');
                    int longest = 0;
                    foreach (string line in lines)
                        longest = Math.Max(longest, line.Length);
                    size = new Vector3(longest * text.characterSize * Math.Abs(scale.x), lines.Length * text.characterSize * Math.Abs(scale.y), 0f);
                }
                return new Bounds(transform.position, size);
            }
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public sealed class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
        public bool flipX { get; set; }
    }
}
