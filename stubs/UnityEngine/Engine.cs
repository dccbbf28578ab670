// Stand-in for the Unity engine, written for this project: the host's frame loop, the loaded scene
// and the messages Unity sends to scripts by name. The player and the tests drive the game
// through it; Unity's own scripts never see it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static readonly Queue<AsyncOperation> loads = new Queue<AsyncOperation>();

        /// <summary>The scenes the host can build, by build index (Unity's build settings).</summary>
        public static readonly Dictionary<int, Action> Scenes = new Dictionary<int, Action>();
        public static int LoadedScene { get; private set; } = -1;
        /// <summary>How many scene loads there have been, reloads of the same scene included.</summary>
        public static int SceneLoads { get; private set; }
        public static readonly List<Exception> Errors = new List<Exception>();
        /// <summary>Runs after the scripts' Update each frame; the tween library steps here.</summary>
        public static event Action<float> AfterUpdate;

        /// <summary>Every object of the loaded scene, inactive ones too.</summary>
        public static IReadOnlyList<GameObject> Objects => objects;

        internal static AsyncOperation RequestScene(AsyncOperation load)
        {
            loads.Enqueue(load);
            return load;
        }

        /// <summary>One frame: the next scene load unless it is held back, Start on scripts not yet
        /// started, Update, tweens, then OnRenderImage on camera scripts.</summary>
        public static void Frame()
        {
            if (loads.Count > 0 && loads.Peek().allowSceneActivation)
            {
                ClearScene();
                LoadedScene = loads.Dequeue().scene;
                SceneLoads++;
                Scenes[LoadedScene]();
            }
            var scripts = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (var m in scripts)
                if (!m.started && m.enabled && m.gameObject.activeInHierarchy && !m.destroyed)
                {
                    m.started = true;
                    var update = Find(m.GetType(), "Update", 0);
                    if (update != null) m.update = (Action)update.CreateDelegate(typeof(Action), m);
                    Send(m, "Start");
                }
            foreach (var m in scripts)
                if (m.started && m.update != null && m.enabled && m.gameObject.activeInHierarchy && !m.destroyed)
                    Call(m.update.Invoke);
            AfterUpdate?.Invoke(Time.deltaTime);
            var camera = Camera.main;
            if (camera != null)
                foreach (var c in camera.gameObject.components.ToArray())
                    if (c is MonoBehaviour m && m.enabled)
                        Send(m, "OnRenderImage", new RenderTexture(camera.pixelWidth, camera.pixelHeight, 24), null);
            Input.EndFrame();
        }

        /// <summary>Sends OnMouseDown to an active object whose BoxCollider2D is enabled; false
        /// when the object can't be tapped.</summary>
        public static bool MouseDown(GameObject go)
        {
            var collider = go.GetComponent<BoxCollider2D>();
            if (go.destroyed || !go.activeInHierarchy || collider == null || !collider.enabled) return false;
            foreach (var c in go.components.ToArray()) Send(c, "OnMouseDown");
            return true;
        }

        /// <summary>OnMouseUp goes to the object that was pressed, as in Unity.</summary>
        public static void MouseUp(GameObject go)
        {
            if (go.destroyed) return;
            foreach (var c in go.components.ToArray()) Send(c, "OnMouseUp");
        }

        /// <summary>Clears the scene, input, sound and errors, as a fresh start of the program.</summary>
        public static void Reset()
        {
            ClearScene();
            loads.Clear();
            LoadedScene = -1;
            AudioListener.volume = 1;
            Errors.Clear();
            Input.EndFrame();
        }

        /// <summary>Destroys every object of the loaded scene, each once, from its root.</summary>
        static void ClearScene()
        {
            foreach (var o in objects.Where(o => o.transform.parent == null).ToArray()) Destroy(o);
            objects.Clear();
        }

        internal static void Destroy(GameObject go)
        {
            go.destroyed = true;
            foreach (var c in go.components)
            {
                c.destroyed = true;
                if (c is Renderer r && r.ownMaterial != null) r.ownMaterial.destroyed = true;
            }
            for (int i = 0; i < go.transform.childCount; i++) Destroy(go.transform.GetChild(i).gameObject);
            objects.Remove(go);
        }

        /// <summary>OnDisable for the enabled scripts of an object that went inactive and of its
        /// children that were active with it.</summary>
        internal static void Disabled(GameObject go)
        {
            foreach (var c in go.components.ToArray())
                if (c is MonoBehaviour m && m.enabled) Send(m, "OnDisable");
            for (int i = 0; i < go.transform.childCount; i++)
                if (go.transform.GetChild(i).gameObject.activeSelf) Disabled(go.transform.GetChild(i).gameObject);
        }

        /// <summary>Calls a script's method by name, private ones included; false when it has
        /// none. An exception is logged and the frame goes on, as in Unity.</summary>
        internal static bool Send(Component target, string method, params object[] args)
        {
            if (!(target is MonoBehaviour)) return false;
            var info = Find(target.GetType(), method, args.Length);
            if (info == null) return false;
            var parameters = info.GetParameters();
            for (int i = 0; i < args.Length; i++)
                if (args[i] != null && !parameters[i].ParameterType.IsInstanceOfType(args[i]))
                    args[i] = Convert.ChangeType(args[i], parameters[i].ParameterType, System.Globalization.CultureInfo.InvariantCulture);
            Call(() => info.Invoke(target, args));
            return true;
        }

        static MethodInfo Find(Type type, string method, int arguments)
        {
            var key = (type, method, arguments);
            if (methods.TryGetValue(key, out var found)) return found;
            for (var t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == method && m.GetParameters().Length == arguments);
            return methods[key] = found;
        }

        static void Call(Action action)
        {
            try { action(); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            catch (Exception e) { Debug.LogException(e); }
        }
    }
}
