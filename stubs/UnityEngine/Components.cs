// Stand-in for the Unity engine's rendering, audio, animation, camera and 2D physics components.
// They keep the values set on them and answer with them; nothing is rendered, played, animated or
// simulated, except that a Rigidbody2D moves its transform by its velocity each fixed step.
// Physics2D queries find no hit. Written from what the scripts in src/ call; not Unity's own code.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object
    {
        public Sprite() { }
        public Sprite(string name) { this.name = name; }
    }
    public struct Bounds
    {
        public Vector3 center, size;
        public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
    }
    public class Texture : Object { }
    public class RenderTexture : Texture { }
    public class Font : Object { }
    public class Material : Object { }
    public static class Graphics
    {
        /// <summary>
        /// Copies nothing, unlike Unity's Blit, which draws src into dst.
        /// </summary>
        public static void Blit(Texture src, RenderTexture dst) { }
        public static void Blit(Texture src, RenderTexture dst, Material mat) { }
    }

    public class Renderer : Behaviour
    {
        public Material material;
        public Material[] materials = new Material[0];
        public int sortingOrder;
        public string sortingLayerName = "Default";
        /// <summary>
        /// Always a unit box at the transform's position, whatever is drawn; Unity's bounds come
        /// from the mesh or sprite.
        /// </summary>
        public Bounds bounds => new Bounds(transform.position, Vector3.one);
    }
    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
        public bool flipX, flipY;
    }
    public class MeshRenderer : Renderer { }
    public class ParticleSystemRenderer : Renderer { public Vector3 pivot; }

    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
    public class TextMesh : Component
    {
        public string text = "";
        public Color color = Color.white;
        public TextAnchor anchor;
    }

    public class Light : Behaviour
    {
        public Color color = Color.white;
        public float intensity = 1f, range = 10f;
    }

    public class ParticleSystem : Component
    {
        bool playing;
        public float startSize = 1f, startLifetime = 1f, startSpeed = 1f, duration = 5f, time;
        public Color startColor = Color.white;
        public int maxParticles = 1000;
        public bool loop = true, playOnAwake = true;
        ShapeModule shapeModule = new ShapeModule();
        EmissionModule emissionModule = new EmissionModule();
        public ShapeModule shape => shapeModule;
        public EmissionModule emission => emissionModule;
        public bool isPlaying => playing;
        public bool isStopped => !playing;
        public void Play() { playing = true; foreach (var p in Children()) p.playing = true; }
        public void Stop() { playing = false; foreach (var p in Children()) p.playing = false; }
        /// <summary>
        /// Does nothing, so isPlaying stays true; in Unity a paused system reports isPlaying false.
        /// </summary>
        public void Pause() { }
        public void Clear() { }
        public void Simulate(float t, bool withChildren, bool restart) { }
        IEnumerable<ParticleSystem> Children() { foreach (Transform c in transform) foreach (var p in c.GetComponentsInChildren<ParticleSystem>(true)) yield return p; }

        public class ShapeModule { public float radius = 1f, angle = 25f, length = 5f; public Vector3 box = Vector3.one; public bool enabled = true; }
        public class EmissionModule { public bool enabled = true; public MinMaxCurve rate = new MinMaxCurve(10); }
        public struct MinMaxCurve
        {
            public float constant;
            public MinMaxCurve(float c) { constant = c; }
        }
    }

    public class AudioClip : Object
    {
        public float length = 1f;
        /// <summary>A blank clip of the given length in seconds.</summary>
        public AudioClip(string name = "clip", float length = 1f) { this.name = name; this.length = length; }
    }
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f, pitch = 1f;
        public bool loop, playOnAwake = true;
        bool playing, paused;
        float startTime, offset;
        /// <summary>Every clip played as a one-shot, in order, with its volume scale.</summary>
        public readonly List<(AudioClip clip, float volumeScale)> oneShots = new List<(AudioClip, float)>();
        public bool isPlaying
        {
            get
            {
                if (!playing || paused) return false;
                if (!loop && clip != null && time >= clip.length) { playing = false; offset = 0; return false; }
                return true;
            }
        }
        public float time
        {
            get
            {
                if (!playing) return offset;
                float t = paused ? offset : offset + (Time.unscaledTime - startTime) * pitch;
                return clip != null && loop && clip.length > 0 ? t % clip.length : t;
            }
            set { offset = value; startTime = Time.unscaledTime; }
        }
        public void Play() { if (!paused) offset = 0; playing = true; paused = false; startTime = Time.unscaledTime; }
        public void Stop() { playing = false; paused = false; offset = 0; }
        public void Pause() { if (playing && !paused) { offset = time; paused = true; } }
        public void PlayOneShot(AudioClip c) => PlayOneShot(c, 1f);
        public void PlayOneShot(AudioClip c, float volumeScale) => oneShots.Add((c, volumeScale));
    }

    public enum AnimatorUpdateMode { Normal, AnimatePhysics, UnscaledTime }
    public struct AnimatorStateInfo
    {
        internal string state;
        /// <summary>
        /// Always 1, whatever state was asked for; in Unity these are the playing clip's length and
        /// speed.
        /// </summary>
        public float length => 1f;
        public float speed => 1f;
        public int nameHash => (state ?? "").GetHashCode();
    }
    /// <summary>Keeps its parameters and the state asked for; no state machine runs.</summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public float speed = 1f;
        public AnimatorUpdateMode updateMode;
        string state = "";
        public string currentState => state;
        public void SetBool(string n, bool v) => parameters[n] = v;
        public bool GetBool(string n) => parameters.TryGetValue(n, out var v) && (bool)v;
        public void SetFloat(string n, float v) => parameters[n] = v;
        public float GetFloat(string n) => parameters.TryGetValue(n, out var v) ? (float)v : 0f;
        public void Play(string s) => state = s;
        public void Play(string s, int layer) => state = s;
        public void Play(string s, int layer, float normalizedTime) => state = s;
        public void Stop() { }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) => new AnimatorStateInfo { state = state };
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f, depth;
        public Rect rect = new Rect(0, 0, 1, 1);
        public static Camera main
        {
            get
            {
                foreach (var go in GameObject.FindGameObjectsWithTag("MainCamera"))
                {
                    var c = go.GetComponent<Camera>();
                    if (c != null && c.enabled) return c;
                }
                return null;
            }
        }
        public float aspect => (float)pixelWidth / pixelHeight;
        int pixelWidth => (int)(Screen.width * rect.width);
        int pixelHeight => (int)(Screen.height * rect.height);
        Vector3 Centre => transform.position;
        public Vector3 ViewportToWorldPoint(Vector3 v) =>
            new Vector3(Centre.x + (v.x - 0.5f) * 2f * orthographicSize * aspect, Centre.y + (v.y - 0.5f) * 2f * orthographicSize, Centre.z + v.z);
        public Vector3 WorldToViewportPoint(Vector3 w) =>
            new Vector3((w.x - Centre.x) / (2f * orthographicSize * aspect) + 0.5f, (w.y - Centre.y) / (2f * orthographicSize) + 0.5f, w.z - Centre.z);
        public Vector3 ScreenToWorldPoint(Vector3 s) => ViewportToWorldPoint(new Vector3(s.x / pixelWidth, s.y / pixelHeight, s.z));
    }

    /// <summary>Moves its transform by its velocity each fixed step; no gravity, no collisions.</summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        /// <summary>
        /// Never applied by Simulate; Unity slows the body by it.
        /// </summary>
        public float drag;
        public bool isKinematic;
        public Vector2 position { get => transform.position; set => transform.position = new Vector3(value.x, value.y, transform.position.z); }
        public float rotation { get => transform.eulerAngles.z; set => transform.rotation = Quaternion.Euler(0, 0, value); }
        public void MovePosition(Vector2 p) => position = p;
        public void Sleep() { }
        internal void Simulate(float dt)
        {
            if (gameObject == null || !gameObject.activeInHierarchy) return;
            if (velocity != Vector2.zero) position += velocity * dt;
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;
        public Bounds bounds => new Bounds(transform.position, Vector3.one);
    }
    public class BoxCollider2D : Collider2D { public Vector2 size = Vector2.one; }
    public class CircleCollider2D : Collider2D { public float radius = 0.5f; }
    public class Collision2D
    {
        public Collider2D collider;
        public GameObject gameObject => collider?.gameObject;
        public Transform transform => collider?.transform;
        public Collision2D(Collider2D collider) { this.collider = collider; }
    }
    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Vector2 point, normal;
        public float distance;
        public Transform transform => collider?.transform;
        public static implicit operator bool(RaycastHit2D h) => h.collider != null;
    }
    public struct RaycastHit { }
    /// <summary>Queries find no hit: no physics world is simulated.</summary>
    public static class Physics2D
    {
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) => default;
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance) => default;
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask) => default;
        public static RaycastHit2D BoxCast(Vector2 origin, Vector2 size, float angle, Vector2 direction) => default;
        public static RaycastHit2D BoxCast(Vector2 origin, Vector2 size, float angle, Vector2 direction, float distance) => default;
        public static RaycastHit2D BoxCast(Vector2 origin, Vector2 size, float angle, Vector2 direction, float distance, int layerMask) => default;
    }
}

namespace UnityEngine.Rendering { }

namespace UnityEngine.Audio
{
    /// <summary>Keeps its exposed parameters.</summary>
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> parameters = new Dictionary<string, float>();
        /// <summary>
        /// Returns true for any name; Unity returns false when the mixer exposes no parameter of
        /// that name.
        /// </summary>
        public bool SetFloat(string name, float value) { parameters[name] = value; return true; }
        public bool GetFloat(string name, out float value) => parameters.TryGetValue(name, out value);
    }
}

namespace UnityEngine.Experimental.Director { }
namespace UnityEngine.SocialPlatforms { }
