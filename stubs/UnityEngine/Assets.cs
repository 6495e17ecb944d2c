// Stand-in for the Unity engine (UnityEngine): the assets the scripts hold (TextAsset, Sprite, Material) and
// Renderer, which only keeps its material and enabled flag (nothing is drawn).
using System;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        readonly string content;
        public TextAsset(string text) { content = text; }
        public string text => content;
    }

    public class Sprite : Object
    {
        public static Sprite Create(string name) => new Sprite { name = name };
    }

    public class Material : Object
    {
        Color tint = Color.white;

        // Not in Unity (which needs a Shader): a blank white material.
        public Material() { }

        public Material(Material source)
        {
            name = source.name;
            tint = source.tint;
        }

        public Color color { get => tint; set => tint = value; }
    }

    public class Renderer : Component
    {
        Material shared;
        [NonSerialized] Material instance;

        public Material sharedMaterial
        {
            get => shared;
            set { shared = value; instance = null; }
        }

        // This renderer's own copy of its material, made on first use.
        public Material material
        {
            get
            {
                if (instance == null && shared != null)
                {
                    instance = new Material(shared) { name = shared.name + " (Instance)" };
                    shared = instance;
                }
                return instance;
            }
            set => sharedMaterial = value;
        }
    }

    public class MeshRenderer : Renderer { }
}
