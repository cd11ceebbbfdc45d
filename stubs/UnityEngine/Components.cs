// Stand-in for the Unity engine's rendering, audio, animation, camera and 2D physics components.
// They keep the values set on them and answer with them; nothing is rendered, played, animated or
// simulated, except that a Rigidbody2D moves its transform by its velocity each fixed step.
// Physics2D queries find no hit. Written from what the scripts in src/ call; not Unity's own code.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object
    {
        public Sprite() { }
        public Sprite(string name) { this.name = name; }
        public Rect rect => new Rect(0, 0, 100, 100);
        public Vector2 pivot => new Vector2(50, 50);
        public Bounds bounds => new Bounds(Vector3.zero, Vector3.one);
    }
    public struct Bounds
    {
        public Vector3 center, size;
        public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
        public Vector3 extents => size * 0.5f;
    }
    public class Texture : Object { public int width = 1, height = 1; }
    public class Texture2D : Texture { public Texture2D(int w, int h) { width = w; height = h; } }
    public class RenderTexture : Texture { public RenderTexture(int w, int h, int d) { width = w; height = h; } }
    public class Font : Object { }
    public class Shader : Object { public static Shader Find(string name) => new Shader { name = name }; }
    public class Material : Object
    {
        readonly Dictionary<string, object> props = new Dictionary<string, object>();
        public Shader shader;
        public Color color = Color.white;
        public Texture mainTexture;
        public Material(Shader s) { shader = s; }
        public Material(Material m) { shader = m.shader; color = m.color; mainTexture = m.mainTexture; props = new Dictionary<string, object>(m.props); }
        public void SetFloat(string n, float v) => props[n] = v;
        public float GetFloat(string n) => props.TryGetValue(n, out var v) ? (float)v : 0f;
        public void SetColor(string n, Color v) => props[n] = v;
        public Color GetColor(string n) => props.TryGetValue(n, out var v) ? (Color)v : Color.white;
        public void SetTexture(string n, Texture v) => props[n] = v;
        public void SetVector(string n, Vector4 v) => props[n] = v;
        public void SetInt(string n, int v) => props[n] = (float)v;
    }
    public static class Graphics
    {
        public static void Blit(Texture src, RenderTexture dst) { }
        public static void Blit(Texture src, RenderTexture dst, Material mat) { }
    }

    public class Renderer : Behaviour
    {
        public Material material, sharedMaterial;
        public Material[] materials = new Material[0], sharedMaterials = new Material[0];
        public int sortingOrder;
        public string sortingLayerName = "Default";
        public int sortingLayerID;
        public bool isVisible = true;
        public Rendering.ShadowCastingMode shadowCastingMode;
        public bool receiveShadows;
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
    public class LineRenderer : Renderer { }

    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
    public class TextMesh : Component
    {
        public string text = "";
        public Color color = Color.white;
        public TextAnchor anchor;
        public int fontSize;
        public float characterSize = 1;
        public Font font;
    }

    public class Light : Behaviour
    {
        public Color color = Color.white;
        public float intensity = 1f, range = 10f, spotAngle = 30f, shadowStrength = 1f;
        public LightShadows shadows;
        public LightType type = LightType.Point;
    }
    public enum LightShadows { None, Hard, Soft }
    public enum LightType { Spot, Directional, Point, Area }

    public class ParticleSystem : Component
    {
        bool playing;
        public float startSize = 1f, startLifetime = 1f, startSpeed = 1f, emissionRate = 10f, playbackSpeed = 1f, startRotation, gravityModifier, duration = 5f, time;
        public Color startColor = Color.white;
        public int maxParticles = 1000;
        public bool loop = true, playOnAwake = true;
        public int particleCount => playing ? 1 : 0;
        ShapeModule shapeModule = new ShapeModule();
        EmissionModule emissionModule = new EmissionModule();
        MainModule mainModule = new MainModule();
        public ShapeModule shape => shapeModule;
        public EmissionModule emission => emissionModule;
        public MainModule main => mainModule;
        public bool isPlaying => playing;
        public bool isStopped => !playing;
        public bool isPaused { get; private set; }
        public bool isEmitting => playing;
        public void Play() { playing = true; isPaused = false; foreach (var p in Children()) p.playing = true; }
        public void Play(bool withChildren) => Play();
        public void Stop() { playing = false; foreach (var p in Children()) p.playing = false; }
        public void Stop(bool withChildren) => Stop();
        public void Pause() { isPaused = true; }
        public void Clear() { }
        public void Emit(int count) { }
        public void Simulate(float t) { }
        public void Simulate(float t, bool withChildren, bool restart) { }
        IEnumerable<ParticleSystem> Children() { foreach (Transform c in transform) foreach (var p in c.GetComponentsInChildren<ParticleSystem>(true)) yield return p; }

        public class ShapeModule { public float radius = 1f, angle = 25f, arc = 360f, length = 5f; public Vector3 box = Vector3.one; public bool enabled = true; }
        public class EmissionModule { public bool enabled = true; public MinMaxCurve rateOverTime = new MinMaxCurve(10); public MinMaxCurve rate = new MinMaxCurve(10); }
        public class MainModule { public MinMaxCurve startSize = new MinMaxCurve(1), startLifetime = new MinMaxCurve(1), startSpeed = new MinMaxCurve(1); public MinMaxGradient startColor = new MinMaxGradient(Color.white); public bool loop = true; public float simulationSpeed = 1f; public int maxParticles = 1000; }
        public struct MinMaxCurve
        {
            public float constant, constantMin, constantMax;
            public MinMaxCurve(float c) { constant = constantMin = constantMax = c; }
            public MinMaxCurve(float min, float max) { constant = max; constantMin = min; constantMax = max; }
            public static implicit operator MinMaxCurve(float c) => new MinMaxCurve(c);
        }
        public struct MinMaxGradient
        {
            public Color color;
            public MinMaxGradient(Color c) { color = c; }
            public static implicit operator MinMaxGradient(Color c) => new MinMaxGradient(c);
        }
    }

    public class AudioClip : Object
    {
        public float length = 1f;
        public int samples = 44100, frequency = 44100, channels = 1;
        /// <summary>A blank clip of the given length in seconds.</summary>
        public AudioClip(string name = "clip", float length = 1f) { this.name = name; this.length = length; samples = (int)(length * frequency); }
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip(name, (float)lengthSamples / frequency) { channels = channels, frequency = frequency, samples = lengthSamples };
    }
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f, pitch = 1f, panStereo, spatialBlend;
        public bool loop, mute, playOnAwake = true, ignoreListenerPause;
        public Audio.AudioMixerGroup outputAudioMixerGroup;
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
        public int timeSamples { get => (int)(time * (clip?.frequency ?? 44100)); set => time = (float)value / (clip?.frequency ?? 44100); }
        public void Play() { playing = true; paused = false; offset = 0; startTime = Time.unscaledTime; }
        public void Play(ulong delay) => Play();
        public void Stop() { playing = false; paused = false; offset = 0; }
        public void Pause() { if (playing && !paused) { offset = time; paused = true; } }
        public void UnPause() { if (paused) { paused = false; startTime = Time.unscaledTime; } }
        public void PlayOneShot(AudioClip c) => PlayOneShot(c, 1f);
        public void PlayOneShot(AudioClip c, float volumeScale) => oneShots.Add((c, volumeScale));
        public static void PlayClipAtPoint(AudioClip c, Vector3 p) { }
    }

    public enum AnimatorUpdateMode { Normal, AnimatePhysics, UnscaledTime }
    public struct AnimatorStateInfo
    {
        internal string state;
        internal float started;
        public float normalizedTime => Time.time - started;
        public float length => 1f;
        public float speed => 1f;
        public int nameHash => shortNameHash;
        public bool IsName(string name) => state == name || (state != null && state.EndsWith("." + name));
        public int shortNameHash => Animator.StringToHash(state ?? "");
        public int fullPathHash => shortNameHash;
    }
    public class RuntimeAnimatorController : Object { }
    /// <summary>Keeps its parameters and the state asked for; no state machine runs.</summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public readonly List<string> triggers = new List<string>();
        public float speed = 1f;
        public AnimatorUpdateMode updateMode;
        public RuntimeAnimatorController runtimeAnimatorController;
        public bool applyRootMotion;
        string state = "";
        float stateStart;
        public string currentState => state;
        public void SetBool(string n, bool v) => parameters[n] = v;
        public bool GetBool(string n) => parameters.TryGetValue(n, out var v) && (bool)v;
        public void SetFloat(string n, float v) => parameters[n] = v;
        public float GetFloat(string n) => parameters.TryGetValue(n, out var v) ? (float)v : 0f;
        public void SetInteger(string n, int v) => parameters[n] = v;
        public int GetInteger(string n) => parameters.TryGetValue(n, out var v) ? (int)v : 0;
        public void SetTrigger(string n) { parameters[n] = true; triggers.Add(n); }
        public void ResetTrigger(string n) => parameters[n] = false;
        public void Play(string s) => Play(s, -1, 0f);
        public void Play(string s, int layer) => Play(s, layer, 0f);
        public void Play(string s, int layer, float normalizedTime) { state = s; stateStart = Time.time - normalizedTime; }
        public void Rebind() { }
        public void Stop() { }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) => new AnimatorStateInfo { state = state, started = stateStart };
        public static int StringToHash(string n) => n.GetHashCode();
    }

    public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }
    public class Camera : Behaviour
    {
        public bool orthographic = true;
        public float orthographicSize = 5f, fieldOfView = 60f, depth, nearClipPlane = 0.3f, farClipPlane = 1000f;
        public Color backgroundColor = Color.black;
        public int cullingMask = -1;
        public CameraClearFlags clearFlags = CameraClearFlags.SolidColor;
        public RenderTexture targetTexture;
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
        public int pixelWidth => (int)(Screen.width * rect.width);
        public int pixelHeight => (int)(Screen.height * rect.height);
        Vector3 Centre => transform.position;
        public Vector3 ViewportToWorldPoint(Vector3 v) =>
            new Vector3(Centre.x + (v.x - 0.5f) * 2f * orthographicSize * aspect, Centre.y + (v.y - 0.5f) * 2f * orthographicSize, Centre.z + v.z);
        public Vector3 WorldToViewportPoint(Vector3 w) =>
            new Vector3((w.x - Centre.x) / (2f * orthographicSize * aspect) + 0.5f, (w.y - Centre.y) / (2f * orthographicSize) + 0.5f, w.z - Centre.z);
        public Vector3 ScreenToWorldPoint(Vector3 s) => ViewportToWorldPoint(new Vector3(s.x / pixelWidth, s.y / pixelHeight, s.z));
        public Vector3 WorldToScreenPoint(Vector3 w) { var v = WorldToViewportPoint(w); return new Vector3(v.x * pixelWidth, v.y * pixelHeight, v.z); }
        public Vector3 ScreenToViewportPoint(Vector3 s) => new Vector3(s.x / pixelWidth, s.y / pixelHeight, s.z);
        public Vector3 ViewportToScreenPoint(Vector3 v) => new Vector3(v.x * pixelWidth, v.y * pixelHeight, v.z);
    }

    public enum RigidbodyType2D { Dynamic, Kinematic, Static }
    public enum ForceMode2D { Force, Impulse }
    public enum RigidbodyConstraints2D { None = 0, FreezePositionX = 1, FreezePositionY = 2, FreezeRotation = 4, FreezePosition = 3, FreezeAll = 7 }
    /// <summary>Moves its transform by its velocity each fixed step; no gravity, no collisions.</summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity, gravityScale = 1f, mass = 1f, drag, angularDrag = 0.05f;
        public bool isKinematic, simulated = true, freezeRotation;
        public RigidbodyType2D bodyType;
        public RigidbodyConstraints2D constraints;
        public Vector2 position { get => transform.position; set => transform.position = new Vector3(value.x, value.y, transform.position.z); }
        public float rotation { get => transform.eulerAngles.z; set => transform.rotation = Quaternion.Euler(0, 0, value); }
        public void MovePosition(Vector2 p) => position = p;
        public void MoveRotation(float r) => rotation = r;
        public void AddForce(Vector2 f) => AddForce(f, ForceMode2D.Force);
        public void AddForce(Vector2 f, ForceMode2D mode) { if (!isKinematic) velocity += mode == ForceMode2D.Impulse ? f / mass : f / mass * Time.fixedDeltaTime; }
        public void AddTorque(float t) { if (!isKinematic) angularVelocity += t / mass; }
        public bool IsSleeping() => false;
        public void Sleep() { }
        public void WakeUp() { }
        internal void Simulate(float dt)
        {
            if (!simulated || gameObject == null || !gameObject.activeInHierarchy) return;
            if (velocity != Vector2.zero) position += velocity * dt;
            if (angularVelocity != 0 && !freezeRotation) rotation += angularVelocity * dt;
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;
        public Rigidbody2D attachedRigidbody => GetComponentInParent<Rigidbody2D>();
        public Bounds bounds => new Bounds(transform.position, Vector3.one);
        public bool OverlapPoint(Vector2 p) => false;
        public bool IsTouching(Collider2D other) => false;
    }
    public class BoxCollider2D : Collider2D { public Vector2 size = Vector2.one; }
    public class CircleCollider2D : Collider2D { public float radius = 0.5f; }
    public class PolygonCollider2D : Collider2D { }
    public class EdgeCollider2D : Collider2D { }
    public class ContactPoint2D { public Vector2 point, normal; }
    public class Collision2D
    {
        public Collider2D collider;
        public Collider2D otherCollider;
        public Rigidbody2D rigidbody => collider?.attachedRigidbody;
        public GameObject gameObject => collider?.gameObject;
        public Transform transform => collider?.transform;
        public ContactPoint2D[] contacts = new ContactPoint2D[0];
        public Vector2 relativeVelocity;
        public Collision2D(Collider2D collider) { this.collider = collider; }
    }
    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Vector2 point, normal;
        public float distance, fraction;
        public Transform transform => collider?.transform;
        public Rigidbody2D rigidbody => collider?.attachedRigidbody;
        public static implicit operator bool(RaycastHit2D h) => h.collider != null;
    }
    public struct RaycastHit
    {
        public Vector3 point, normal;
        public float distance;
        public Transform transform => null;
    }
    /// <summary>Queries find no hit: no physics world is simulated.</summary>
    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0, -9.81f);
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) => default;
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance) => default;
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask) => default;
        public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity, int layerMask = -1) => new RaycastHit2D[0];
        public static RaycastHit2D BoxCast(Vector2 origin, Vector2 size, float angle, Vector2 direction) => default;
        public static RaycastHit2D BoxCast(Vector2 origin, Vector2 size, float angle, Vector2 direction, float distance) => default;
        public static RaycastHit2D BoxCast(Vector2 origin, Vector2 size, float angle, Vector2 direction, float distance, int layerMask) => default;
        public static RaycastHit2D CircleCast(Vector2 origin, float radius, Vector2 direction, float distance = float.PositiveInfinity, int layerMask = -1) => default;
        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask = -1) => null;
        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask = -1) => new Collider2D[0];
        public static Collider2D OverlapPoint(Vector2 point, int layerMask = -1) => null;
        public static Collider2D OverlapBox(Vector2 point, Vector2 size, float angle, int layerMask = -1) => null;
    }
    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance = float.PositiveInfinity, int layerMask = -1) { hit = default; return false; }
    }
    public class SortingLayer { public static int NameToID(string name) => 0; public static string IDToName(int id) => "Default"; }
}

namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode { Off, On, TwoSided, ShadowsOnly }
}

namespace UnityEngine.Audio
{
    public class AudioMixerGroup : Object { public AudioMixer audioMixer; }
    /// <summary>Keeps its exposed parameters.</summary>
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> parameters = new Dictionary<string, float>();
        public bool SetFloat(string name, float value) { parameters[name] = value; return true; }
        public bool GetFloat(string name, out float value) => parameters.TryGetValue(name, out value);
        public bool ClearFloat(string name) => parameters.Remove(name);
    }
}

namespace UnityEngine.Experimental.Director { }
namespace UnityEngine.SocialPlatforms { }
