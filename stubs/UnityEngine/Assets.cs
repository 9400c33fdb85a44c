// Stand-in for the Unity engine: assets, sound, animation and physics components. Nothing is
// rendered, played or simulated; OnRenderImage is never called and Graphics.Blit does nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { texture = texture, rect = rect }; }
    }

    public class Shader : Object { }

    public class Material : Object
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public Material(Shader shader) { }
        public Material(Material source) { floats = new Dictionary<string, float>(source.floats); }
        public void SetFloat(string name, float value) { floats[name] = value; }
        public float GetFloat(string name) { return floats.TryGetValue(name, out float v) ? v : 0; }
        public void SetInt(string name, int value) { SetFloat(name, value); }
        /// <summary>
        /// This stub drops the values; Unity stores them on the material.
        /// </summary>
        public void SetFloatArray(string name, float[] values) { }
    }

    public static class Graphics
    {
        public static void Blit(Texture source, RenderTexture dest) { }
        public static void Blit(Texture source, RenderTexture dest, Material mat) { }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true until Stop; in Unity it turns false when the clip ends.
        /// </summary>
        public void Play() { isPlaying = clip != null; }
        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip clip) { }
    }

    public class Camera : Behaviour { }
    public class Renderer : Component { public Material material; }
    public class MeshRenderer : Renderer { }

    public class Animator : Behaviour
    {
        public void SetBool(string name, bool value) { }
    }

    public enum RigidbodyConstraints2D { None = 0, FreezePositionX = 1, FreezePositionY = 2, FreezeRotation = 4, FreezeAll = 7 }

    public class Rigidbody2D : Component
    {
        public RigidbodyConstraints2D constraints;
        public Vector2 velocity;
        public void AddForce(Vector2 force) { }
    }

    public class Collider2D : Behaviour { }
    public class BoxCollider2D : Collider2D { }
    public class Collision2D
    {
        public GameObject gameObject;
    }
}

namespace UnityEngine
{
    public static class Canvas
    {
        public static void ForceUpdateCanvases() { }
    }
}
