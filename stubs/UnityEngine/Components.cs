// Stand-in for the Unity engine, written for this project: the components the game's scripts use.
// Nothing is drawn and no sound is played; each keeps the state the scripts set and read.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        internal Material ownMaterial;
        public bool enabled = true;

        /// <summary>A material of this renderer's own, made on first use.</summary>
        public Material material
        {
            get => ownMaterial ??= new Material((Shader)null) { name = gameObject.name + " (Instance)" };
            set => ownMaterial = value;
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class Shader : Object
    {
        public bool isSupported = true;
        public Shader(string name) { this.name = name; }
    }

    public class Material : Object
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        readonly Dictionary<string, Vector2> vectors = new Dictionary<string, Vector2>();
        public Shader shader;
        public Color color = new Color(1, 1, 1, 1);

        public Material(Shader shader) { this.shader = shader; }
        public void SetFloat(string name, float value) => floats[name] = value;
        public float GetFloat(string name) => floats.TryGetValue(name, out var v) ? v : 0;
        public void SetVector(string name, Vector2 value) => vectors[name] = value;
        public Vector2 GetVector(string name) => vectors.TryGetValue(name, out var v) ? v : default;
    }

    public class RenderTexture : Object
    {
        public int width, height;
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
    }

    /// <summary>Nothing is rendered here, so a blit draws nothing.</summary>
    public static class Graphics
    {
        public static void Blit(RenderTexture source, RenderTexture dest, Material mat) { }
    }

    public static class SystemInfo
    {
        public static bool supportsImageEffects = true;
    }

    public enum DepthTextureMode { None = 0, Depth = 1, DepthNormals = 2, MotionVectors = 4 }

    /// <summary>An orthographic camera looking along +z; its view is orthographicSize units
    /// from the middle to the top.</summary>
    public class Camera : Behaviour
    {
        public int pixelWidth = 1080, pixelHeight = 1920;
        public float orthographicSize = 1.4f;
        public DepthTextureMode depthTextureMode;
        public float aspect => (float)pixelWidth / pixelHeight;

        /// <summary>The first enabled camera of an active object.</summary>
        public static Camera main
        {
            get
            {
                foreach (var o in Engine.objects)
                    if (o.activeInHierarchy && o.GetComponent<Camera>() is Camera c && c.enabled) return c;
                return null;
            }
        }

        float UnitsPerPixel => 2 * orthographicSize / pixelHeight;

        public Vector3 ScreenToWorldPoint(Vector3 p) => transform.position + new Vector3((p.x - pixelWidth / 2f) * UnitsPerPixel, (p.y - pixelHeight / 2f) * UnitsPerPixel, p.z);

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            var d = p - transform.position;
            return new Vector3(d.x / UnitsPerPixel + pixelWidth / 2f, d.y / UnitsPerPixel + pixelHeight / 2f, d.z);
        }
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1, pitch = 1;
        public bool isPlaying;
        public void Play() => isPlaying = true;
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class BoxCollider2D : Behaviour { }

    public class Animator : Behaviour { }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }
}
