// Stand-in for the Unity engine: the player loop (Awake, OnEnable, Start, Update, OnDisable,
// OnDestroy), coroutines, scenes and messages. Engine itself is the host's handle (stand-in only):
// register scene builders, run frames or seconds of game time, reset everything.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal string methodName;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object waitFor;
        internal double resumeAt;
        internal bool done;
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
    }

    public static class Time
    {
        internal static double now;
        /// <summary>
        /// Each frame here is a fixed 0.02 s, whereas Unity measures deltaTime from each real
        /// frame.
        /// </summary>
        public static float deltaTime { get { return Engine.FrameTime; } }
        public static float time { get { return (float)now; } }
    }

    public static class Engine
    {
        public const float FrameTime = 0.02f;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static bool assetMode;
        internal static int suspended;
        private static readonly List<Component> pending = new List<Component>();
        private static readonly List<Coroutine> routines = new List<Coroutine>();
        private static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        private static readonly List<string> loadedScenes = new List<string>();
        private static readonly List<Action> nextFrame = new List<Action>();
        private static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        private static string buildingScene;

        public static string ActiveScene { get { return loadedScenes.FirstOrDefault(); } }
        public static IReadOnlyList<string> LoadedScenes { get { return loadedScenes; } }

        /// <summary>Registers the code that builds a scene's objects, as the scene file would hold them.</summary>
        public static void RegisterScene(string name, Action build) { builders[name] = build; }

        public static T[] FindAll<T>() { return objects.ToList().SelectMany(g => g.components.OfType<T>()).ToArray(); }

        public static void RunSeconds(float seconds) { RunFrames((int)Math.Ceiling(seconds / FrameTime - 1e-4)); }

        public static void RunFrames(int count)
        {
            for (int i = 0; i < count; i++) Frame();
        }

        /// <summary>Forgets every object, scene, coroutine and static state of the stand-ins.</summary>
        public static void Reset()
        {
            objects.Clear(); pending.Clear(); routines.Clear(); loadedScenes.Clear(); nextFrame.Clear();
            suspended = 0; assetMode = false; Time.now = 0;
            Resources.cache.Clear();
            RenderSettings.skybox = null;
            strange.extensions.context.impl.Context.ResetAll();
            HedgehogTeam.EasyTouch.EasyTouch.ResetAll();
            DG.Tweening.Tweener.all.Clear();
        }

        private static void Frame()
        {
            Time.now += FrameTime;
            var actions = nextFrame.ToList();
            nextFrame.Clear();
            foreach (var a in actions) a();
            foreach (var b in FindAll<MonoBehaviour>())
            {
                if (b.started || !Runs(b)) continue;
                b.started = true;
                Send(b, "Start");
            }
            foreach (var b in FindAll<MonoBehaviour>().Where(b => b.started))
                if (Runs(b)) Send(b, "Update");
            foreach (var r in routines.ToList())
            {
                if (r.done) continue;
                if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy) { r.done = true; continue; }
                if (Ready(r)) Step(r);
            }
            routines.RemoveAll(r => r.done);
        }

        private static bool Runs(MonoBehaviour b) { return !b.destroyed && b.awoken && b.enabled && b.gameObject.activeInHierarchy; }

        private static bool Ready(Coroutine r)
        {
            switch (r.waitFor)
            {
                case WaitForSeconds _: return Time.now >= r.resumeAt - 1e-6;
                case Coroutine c: return c.done;
                case AsyncOperation op: return op.isDone;
                default: return true;
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var r = new Coroutine { owner = owner, methodName = methodName };
            r.stack.Push(routine);
            routines.Add(r);
            Step(r);
            return r;
        }

        internal static void StopCoroutines(MonoBehaviour owner, string methodName)
        {
            foreach (var r in routines.Where(r => r.owner == owner && (methodName == null || r.methodName == methodName))) r.done = true;
        }

        private static void Step(Coroutine r)
        {
            while (!r.done)
            {
                IEnumerator top = r.stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); r.done = true; return; }
                if (!moved)
                {
                    r.stack.Pop();
                    if (r.stack.Count == 0) r.done = true;
                    continue;
                }
                object current = top.Current;
                if (current is IEnumerator nested) { r.stack.Push(nested); continue; }
                r.waitFor = current;
                if (current is WaitForSeconds w) r.resumeAt = Time.now + w.seconds;
                return;
            }
        }

        internal static void Register(GameObject go)
        {
            if (go.isAsset) return;
            go.scene = buildingScene ?? ActiveScene;
            objects.Add(go);
        }

        internal static void Added(Component c)
        {
            if (c.gameObject.isAsset) return;
            if (suspended > 0) pending.Add(c);
            else Wake(c);
        }

        private static void Wake(Component c)
        {
            if (c.awoken || c.destroyed || !c.gameObject.activeInHierarchy) return;
            c.awoken = true;
            Send(c, "Awake");
            if (c is Behaviour b && b.enabled && !c.destroyed && c.gameObject.activeInHierarchy) Send(c, "OnEnable");
        }

        private static void Resume()
        {
            if (--suspended > 0) return;
            var list = pending.ToList();
            pending.Clear();
            foreach (var c in list) Wake(c);
        }

        internal static IEnumerable<GameObject> Hierarchy(GameObject go)
        {
            yield return go;
            foreach (var child in go.transform.children.ToList())
                foreach (var g in Hierarchy(child.gameObject)) yield return g;
        }

        internal static void ActiveChanged(GameObject go, bool nowActive)
        {
            if (go.isAsset || suspended > 0) return;
            var affected = ActiveSubtree(go).ToList();
            foreach (var c in affected.SelectMany(g => g.components).ToList())
            {
                if (!c.awoken)
                {
                    if (nowActive) Wake(c);
                    continue;
                }
                if (c is Behaviour b && b.enabled && !c.destroyed) Send(c, nowActive ? "OnEnable" : "OnDisable");
                if (!nowActive && c is MonoBehaviour m) StopCoroutines(m, null);
            }
        }

        private static IEnumerable<GameObject> ActiveSubtree(GameObject go)
        {
            yield return go;
            foreach (var child in go.transform.children.ToList())
                if (child.gameObject.active)
                    foreach (var g in ActiveSubtree(child.gameObject)) yield return g;
        }

        internal static void MoveToScene(GameObject go, string scene)
        {
            foreach (var g in Hierarchy(go)) g.scene = scene;
        }

        internal static Object Clone(Object original)
        {
            GameObject source = original is GameObject g ? g : ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            suspended++;
            GameObject copy = Copy(source, null, map);
            // Only fields declared with a UnityEngine.Object type are pointed at the copies.
            // References kept in arrays or lists still point into the source hierarchy, whereas
            // Unity's Instantiate also remaps the references in serialized collections.
            foreach (var c in map.Values.OfType<Component>().Where(c => !(c is Transform)))
                for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (typeof(Object).IsAssignableFrom(f.FieldType) && f.GetValue(c) is Object v && map.TryGetValue(v, out var mapped))
                            f.SetValue(c, mapped);
            copy.name = source.name + "(Clone)";
            copy.transform.position = source.transform.position;
            copy.transform.rotation = source.transform.rotation;
            Resume();
            return original is GameObject ? copy : map[original];
        }

        private static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name) { tag = source.tag, layer = source.layer, active = source.active };
            map[source] = copy;
            map[source.transform] = copy.transform;
            if (parent != null) copy.transform.SetParent(parent, false);
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            foreach (var c in source.components.Where(c => !(c is Transform)))
            {
                var clone = (Component)c.ShallowCopy();
                clone.awoken = clone.started = clone.destroyed = false;
                copy.Attach(clone);
                map[c] = clone;
                pending.Add(clone);
            }
            foreach (var child in source.transform.children.ToList()) Copy(child.gameObject, copy.transform, map);
            return copy;
        }

        /// <summary>
        /// This destroys the object at once, as DestroyImmediate would. Unity's Destroy delays the
        /// destruction until after the current Update loop, so there the object stays usable until
        /// then.
        /// </summary>
        internal static void Destroy(Object obj)
        {
            if (obj == null) return;
            // A Transform falls through to the code below and destroys its whole GameObject,
            // whereas Unity refuses to destroy a Transform and logs an error.
            if (obj is Component comp && !(comp is Transform))
            {
                Teardown(new List<Component> { comp });
                comp.gameObject.components.Remove(comp);
                return;
            }
            GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
            var all = Hierarchy(go).ToList();
            if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
            Teardown(all.SelectMany(g => g.components).ToList());
            foreach (var g in all) { g.destroyed = true; objects.Remove(g); }
        }

        private static void Teardown(List<Component> components)
        {
            foreach (var c in components.Where(c => c.awoken && c.gameObject.activeInHierarchy && c is Behaviour b && b.enabled).ToList())
                Send(c, "OnDisable");
            foreach (var c in components.OfType<MonoBehaviour>()) StopCoroutines(c, null);
            foreach (var c in components.Where(c => c.awoken).ToList()) Send(c, "OnDestroy");
            foreach (var c in components) c.destroyed = true;
        }

        internal static AsyncOperation LoadScene(string name, bool additive)
        {
            if (!builders.TryGetValue(name, out Action build))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
                return null;
            }
            var op = new AsyncOperation();
            nextFrame.Add(() =>
            {
                if (!additive) foreach (var s in loadedScenes.ToList()) UnloadNow(s);
                loadedScenes.Add(name);
                buildingScene = name;
                suspended++;
                try { build(); }
                finally { buildingScene = null; Resume(); }
                op.isDone = true;
            });
            return op;
        }

        internal static AsyncOperation UnloadScene(string name)
        {
            if (!loadedScenes.Contains(name))
            {
                Debug.LogError("Scene to unload is invalid: " + name);
                return null;
            }
            var op = new AsyncOperation();
            nextFrame.Add(() => { UnloadNow(name); op.isDone = true; });
            return op;
        }

        private static void UnloadNow(string name)
        {
            foreach (var go in objects.Where(g => g.scene == name && g.transform.parent == null).ToList()) Destroy(go);
            loadedScenes.Remove(name);
        }

        internal static MethodInfo FindMethod(Type type, string name, int parameterCount)
        {
            var key = (type, name, parameterCount);
            if (methods.TryGetValue(key, out var found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameterCount);
            return methods[key] = found;
        }

        /// <summary>Calls a message method by name, as Unity does; false when the component has none.</summary>
        internal static bool Send(Component c, string name, object arg = null)
        {
            MethodInfo m = arg == null ? FindMethod(c.GetType(), name, 0) : null;
            object[] args = null;
            if (m == null)
            {
                m = FindMethod(c.GetType(), name, 1);
                args = new[] { arg };
                if (m == null && arg != null) { m = FindMethod(c.GetType(), name, 0); args = null; }
            }
            if (m == null) return false;
            try { m.Invoke(c, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            return true;
        }
    }
}
