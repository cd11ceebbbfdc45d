// Stand-in for the Unity engine's player loop, coroutines and Instantiate's copying, plus the host's
// part that a loaded scene and the device would play (EngineHost: stepping frames, building
// prefabs, resetting between runs). Written from what the scripts in src/ call; not Unity's own code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public void Reset() { }
    }
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator root;
        internal string methodName;
        internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object wait;
        internal float resumeAt;
        internal int yieldFrame;
        internal bool done;
    }

    /// <summary>The host's part: steps frames in the engine's order and builds what a scene holds.</summary>
    public static class EngineHost
    {
        public const float FrameTime = 1f / 60f;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Object> destroyQueue = new List<Object>();
        internal static List<(float, Object)> timedDestroys = new List<(float, Object)>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static bool buildingPrefab;
        internal static string pendingScene;
        /// <summary>Exceptions the scripts threw; the engine logs them and goes on, as Unity does.</summary>
        public static List<Exception> errors = new List<Exception>();
        /// <summary>Called after a scene load has ended the old scene's objects, to build the new one.</summary>
        public static Action<string> sceneBuilder;
        static Dictionary<FieldInfo, object> statics;

        /// <summary>Ends every object and restores the scripts' static fields, PlayerPrefs, time and input.</summary>
        public static void Reset()
        {
            foreach (var go in objects.ToArray()) DestroyNow(go);
            objects.Clear(); destroyQueue.Clear(); timedDestroys.Clear(); coroutines.Clear(); errors.Clear();
            pendingScene = null; sceneBuilder = null; buildingPrefab = false;
            PlayerPrefs.DeleteAll();
            Time.Reset(); Input.Reset(); Random.InitState(1);
            SceneManagement.SceneManager.activeName = "";
            Application.screenshots.Clear(); Application.quitCalled = false;
            Resources.assets.Clear();
            UnitySampleAssets.CrossPlatformInput.CrossPlatformInputManager.Reset();
            if (statics == null)
            {
                statics = new Dictionary<FieldInfo, object>();
                foreach (var t in typeof(EngineHost).Assembly.GetTypes().Where(t => t.Namespace == null && !t.IsGenericTypeDefinition))
                    foreach (var f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                        if (!f.IsLiteral && !f.IsInitOnly) statics[f] = Snapshot(f.GetValue(null));
            }
            foreach (var kv in statics) kv.Key.SetValue(null, Snapshot(kv.Value));
        }
        static object Snapshot(object v) => v is Array a ? a.Clone() : v;

        /// <summary>Builds a prefab: objects created inside build are outside the scene and their scripts don't run.</summary>
        public static GameObject Prefab(string name, Action<GameObject> build = null)
        {
            bool was = buildingPrefab;
            buildingPrefab = true;
            try { var go = new GameObject(name); build?.Invoke(go); return go; }
            finally { buildingPrefab = was; }
        }

        /// <summary>Loads built objects as a scene load does: all are active before any of them wakes.</summary>
        public static void Load(IEnumerable<GameObject> roots)
        {
            var all = roots.Where(g => g != null).ToArray();
            foreach (var go in all) go.activeSelfValue = true;
            foreach (var go in all) Refresh(go);
        }

        public static void Run(float seconds) { int n = Mathf.CeilToInt(seconds / FrameTime - 1e-3f); for (int i = 0; i < n; i++) Step(); }
        public static void Step(int frames)
        {
            for (int i = 0; i < frames; i++) Step();
        }

        public static void Step()
        {
            Time.BeginFrame();
            Input.BeginFrame();
            foreach (var b in Live()) if (!b.started && b.enabled) { b.started = true; Call(b, "Start", null); }
            if (Time.fixedDeltaTime > 0)
            {
                Time.fixedAccum += Time.deltaTime;
                while (Time.fixedAccum >= Time.fixedDeltaTime - 1e-6f && Time.deltaTime > 0)
                {
                    Time.fixedAccum -= Time.fixedDeltaTime;
                    Time.inFixed = true;
                    Time.fixedTime += Time.fixedDeltaTime;
                    foreach (var b in Live()) if (b.started && b.enabled) Call(b, "FixedUpdate", null);
                    foreach (var rb in Object.FindObjectsOfType<Rigidbody2D>()) rb.Simulate(Time.fixedDeltaTime);
                    ResumeWhere(c => c.wait is WaitForFixedUpdate);
                    Time.inFixed = false;
                }
            }
            foreach (var b in Live()) if (b.started && b.enabled) Call(b, "Update", null);
            ResumeWhere(c => c.yieldFrame < Time.frameCount && Ready(c));
            foreach (var b in Live()) if (b.started && b.enabled) Call(b, "LateUpdate", null);
            ResumeWhere(c => c.wait is WaitForEndOfFrame);
            foreach (var (t, o) in timedDestroys.ToArray()) if (t <= Time.time) { timedDestroys.Remove((t, o)); Object.Destroy(o); }
            foreach (var o in destroyQueue.ToArray()) DestroyNow(o);
            destroyQueue.Clear();
            if (pendingScene != null) LoadNow();
        }

        static bool Ready(Coroutine c)
        {
            switch (c.wait)
            {
                case null: return true;
                case WaitForSeconds _: return Time.time >= c.resumeAt;
                case WaitForFixedUpdate _: case WaitForEndOfFrame _: return false;
                case Coroutine other: return other.done;
                default: return true;
            }
        }

        static void ResumeWhere(Func<Coroutine, bool> test)
        {
            foreach (var c in coroutines.ToArray())
                if (!c.done && test(c)) Advance(c);
        }

        static IEnumerable<MonoBehaviour> Live()
        {
            foreach (var go in objects.ToArray())
            {
                if (go.destroyed || !go.activeInHierarchy) continue;
                foreach (var c in go.comps.ToArray())
                    if (c is MonoBehaviour m && !m.destroyed && m.awoken && go.activeInHierarchy) yield return m;
            }
        }

        internal static Coroutine StartCo(MonoBehaviour owner, IEnumerator routine, string name)
        {
            if (routine == null) return null;
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = owner, root = routine, methodName = name };
            c.stack.Push(routine);
            owner.coroutines.Add(c);
            coroutines.Add(c);
            Advance(c);
            return c;
        }

        internal static void StopCo(Coroutine c)
        {
            c.done = true;
            c.owner?.coroutines.Remove(c);
            coroutines.Remove(c);
        }

        static void Advance(Coroutine c)
        {
            while (!c.done)
            {
                var top = c.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Report(e); StopCo(c); return; }
                if (c.done) return;
                if (!more)
                {
                    c.stack.Pop();
                    if (c.stack.Count == 0) { StopCo(c); return; }
                    continue;
                }
                var y = top.Current;
                if (y is IEnumerator e2 && !(y is CustomYieldInstruction)) { c.stack.Push(e2); continue; }
                if (y is CustomYieldInstruction cy) { c.stack.Push(cy); y = null; }
                c.wait = y;
                c.yieldFrame = Time.frameCount;
                if (y is WaitForSeconds w) c.resumeAt = Time.time + w.seconds;
                return;
            }
        }

        static Dictionary<(Type, string, int), MethodInfo> methodCache = new Dictionary<(Type, string, int), MethodInfo>();
        internal static MethodInfo FindMethod(Type t, string name, int args)
        {
            if (methodCache.TryGetValue((t, name, args), out var m)) return m;
            for (var tt = t; tt != null && m == null; tt = tt.BaseType)
                m = tt.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                      .FirstOrDefault(mi => mi.Name == name && mi.GetParameters().Length == args);
            return methodCache[(t, name, args)] = m;
        }

        /// <summary>Delivers a message as the engine does: by name, private or public, a coroutine if it returns IEnumerator.</summary>
        internal static void Call(Component target, string method, object arg)
        {
            if (!(target is MonoBehaviour mb)) return;
            var m = arg != null ? FindMethod(mb.GetType(), method, 1) : null;
            if (m != null && !m.GetParameters()[0].ParameterType.IsInstanceOfType(arg)) m = null;
            object[] args = m != null ? new[] { arg } : null;
            m = m ?? FindMethod(mb.GetType(), method, 0);
            if (m == null) return;
            try
            {
                var r = m.Invoke(mb, args);
                if (r is IEnumerator e) StartCo(mb, e, null);
            }
            catch (TargetInvocationException e) { Report(e.InnerException); }
        }

        static void Report(Exception e)
        {
            errors.Add(e);
            Console.Error.WriteLine("[engine] " + e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n')[0].Trim());
        }

        internal static void Wake(Component c)
        {
            if (!(c is Behaviour b) || b.destroyed) return;
            if (!b.awoken) { b.awoken = true; Call(b, "Awake", null); }
            if (b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) Call(b, "OnEnable", null);
        }

        /// <summary>Sends the activation messages to every object under go whose active state changed.</summary>
        internal static void Refresh(GameObject go)
        {
            if (go == null || go.destroyed) return;
            bool now = go.activeInHierarchy;
            if (now != go.wasActive)
            {
                go.wasActive = now;
                foreach (var c in go.comps.ToArray())
                {
                    if (now) { if (go.activeInHierarchy) Wake(c); }
                    else if (c is MonoBehaviour m)
                    {
                        if (m.awoken && m.enabled) Call(m, "OnDisable", null);
                        m.StopAllCoroutines();
                    }
                }
            }
            foreach (var ch in go.transform.children.ToArray()) Refresh(ch.gameObject);
        }

        internal static void DestroyNow(Object o)
        {
            if (ReferenceEquals(o, null) || o.destroyed) return;
            if (o is GameObject go)
            {
                foreach (var ch in go.transform.children.ToArray()) DestroyNow(ch.gameObject);
                foreach (var c in go.comps.ToArray()) if (!(c is Transform)) DestroyNow(c);
                go.transform.parentT?.children.Remove(go.transform);
                go.transform.destroyed = true;
                go.destroyed = true;
                objects.Remove(go);
            }
            else if (o is Component c)
            {
                if (c is Transform) { DestroyNow(c.gameObject); return; }
                if (c is MonoBehaviour m)
                {
                    if (m.awoken && m.enabled && m.gameObject.wasActive) Call(m, "OnDisable", null);
                    if (m.awoken) Call(m, "OnDestroy", null);
                    m.StopAllCoroutines();
                }
                c.gameObject?.comps.Remove(c);
                c.destroyed = true;
            }
            else o.destroyed = true;
        }

        internal static void LoadNow()
        {
            var name = pendingScene;
            pendingScene = null;
            foreach (var go in objects.ToArray())
                if (go.transform.parentT == null && !go.isPrefab) DestroyNow(go);
            foreach (var c in coroutines.ToArray()) if (c.owner == null || c.owner.destroyed) StopCo(c);
            SceneManagement.SceneManager.activeName = name;
            sceneBuilder?.Invoke(name);
        }

    }

    /// <summary>Instantiate: copies an object with its children and its components' field values;
    /// references that point inside the copied object point at the copy; then the copy wakes.</summary>
    static class Cloner
    {
        internal static Object Clone(Object original, Vector3? pos, Quaternion? rot, Transform parent, bool worldStays)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            var srcGo = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            var copy = CopyTree(srcGo, map);
            copy.name = srcGo.name + "(Clone)";
            foreach (var kv in map)
                if (kv.Key is Component sc && !(sc is Transform)) CopyFields(sc, (Component)kv.Value, map);
            copy.activeSelfValue = srcGo.activeSelfValue;
            if (parent != null) { copy.transform.parentT = parent; parent.children.Add(copy.transform); }
            if (pos.HasValue)
            {
                if (parent != null && !worldStays) copy.transform.localPosition = pos.Value;
                else copy.transform.position = pos.Value;
                copy.transform.rotation = rot.Value;
            }
            else if (parent != null && worldStays) copy.transform.position = srcGo.transform.position;
            EngineHost.Refresh(copy);
            return map[original];
        }

        static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map)
        {
            bool was = EngineHost.buildingPrefab;
            EngineHost.buildingPrefab = false;
            GameObject go;
            try { go = new GameObject(src.name, src.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]); }
            finally { EngineHost.buildingPrefab = was; }
            go.activeSelfValue = false;
            go.wasActive = false;
            go.tag = src.tag; go.layer = src.layer;
            var t = go.transform;
            t.localPos = src.transform.localPos; t.localRot = src.transform.localRot; t.localScl = src.transform.localScl;
            map[src] = go; map[src.transform] = t;
            if (src.transform is RectTransform sr) ((RectTransform)t).sizeDelta = sr.sizeDelta;
            foreach (var c in src.comps)
            {
                if (c is Transform) continue;
                var nc = (Component)Activator.CreateInstance(c.GetType(), true);
                nc.go = go;
                go.comps.Add(nc);
                map[c] = nc;
            }
            foreach (var ch in src.transform.children)
            {
                var cc = CopyTree(ch.gameObject, map);
                cc.activeSelfValue = ch.gameObject.activeSelfValue;
                cc.transform.parentT = t;
                t.children.Add(cc.transform);
            }
            return go;
        }

        static bool Serialized(FieldInfo f)
        {
            if (f.IsStatic || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute))) return false;
            if (f.DeclaringType.Namespace != null) return true; // the stand-in's own components keep all their state
            if (f.IsInitOnly) return false;
            return f.IsPublic || f.IsDefined(typeof(SerializeField));
        }

        static void CopyFields(object src, object dst, Dictionary<Object, Object> map)
        {
            for (var t = src.GetType(); t != null && t != typeof(Object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (Serialized(f) && Copyable(f.FieldType, f.DeclaringType.Namespace != null)) f.SetValue(dst, CopyValue(f.GetValue(src), map, f.DeclaringType.Namespace != null));
        }

        static bool Copyable(Type t, bool engine)
        {
            if (engine || t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            // Jagged arrays and nested lists pass this check and get copied here, whereas Unity's
            // serializer skips multilevel containers, so in Unity such a field keeps its default
            // value in the clone.
            if (t.IsArray) return Copyable(t.GetElementType(), false);
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Copyable(t.GetGenericArguments()[0], false);
            if (t.Namespace != null && t.Namespace.StartsWith("UnityEngine")) return true;
            return t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(t);
        }

        static object CopyValue(object v, Dictionary<Object, Object> map, bool engine)
        {
            switch (v)
            {
                // A null array, list or [Serializable] class field stays null in the copy, whereas
                // Unity's serializer gives the clone an empty container or a new instance in its
                // place.
                case null: return null;
                case Object o: return map.TryGetValue(o, out var m) ? m : o;
                case string _: return v;
                case Array a:
                    {
                        var n = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                        for (int i = 0; i < a.Length; i++) n.SetValue(CopyValue(a.GetValue(i), map, false), i);
                        return n;
                    }
                case IList l when v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>):
                    {
                        var n = (IList)Activator.CreateInstance(v.GetType());
                        foreach (var e in l) n.Add(CopyValue(e, map, false));
                        return n;
                    }
                case Events.UnityEventBase ev: return ev.Copy();
            }
            var t = v.GetType();
            if (t.IsValueType || engine || t.Namespace != null) return v;
            var copy = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null ? Activator.CreateInstance(t, true) : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
            CopyFields(v, copy, map);
            return copy;
        }
    }
}
