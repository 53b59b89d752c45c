// Stand-in for the Unity engine's player loop (not rebuilt): the host builds objects, then runs
// frames through Engine; scenes, time, saved data, input and the log as the scripts use them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The host's side of the engine: prefabs, frames and a fresh start.
    /// </summary>
    public static class Engine
    {
        const float FixedStep = 0.02f;

        internal class Invocation { public MonoBehaviour target; public string method; public float time; }
        internal class Routine { public MonoBehaviour owner; public IEnumerator routine; public float time; public int frame; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> fresh = new List<Component>();
        internal static readonly List<Object> doomed = new List<Object>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<Routine> routines = new List<Routine>();
        internal static readonly string[] scenes = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "ProjectSettings", "EditorBuildSettings.txt"))
            .Select(line => line.Trim()).Where(line => line.Length > 0).ToArray();
        internal static int pendingLoad = -1;
        static float fixedClock;
        static int frameCount;

        /// <summary>
        /// A prefab: an object kept out of the scene (never woken, found or unloaded) to be instantiated.
        /// </summary>
        public static GameObject Prefab(string name)
        {
            return new GameObject(name) { asset = true };
        }

        /// <summary>
        /// Runs one frame of the given length in seconds.
        /// </summary>
        public static void Frame(float seconds)
        {
            frameCount++;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            List<Component> built = fresh.ToList();
            fresh.Clear();
            foreach (Component c in built)
                if (c.gameObject.inScene && c.gameObject.activeInHierarchy && !c.awoken)
                    Wake(c);
            foreach (MonoBehaviour script in Scripts())
                if (script.awoken && !script.started && script.enabled && script.gameObject.activeInHierarchy)
                {
                    script.started = true;
                    Call(script, "Start");
                }
            float frameTime = Time.deltaTime;
            for (fixedClock += frameTime; fixedClock >= FixedStep - 1e-5f; fixedClock -= FixedStep)
            {
                Time.deltaTime = FixedStep;
                Send("FixedUpdate");
                foreach (Rigidbody body in Active().SelectMany(go => go.components.OfType<Rigidbody>()))
                {
                    // No gravity and no drag are applied, unlike Unity, where a rigidbody falls
                    // under Physics.gravity by default.
                    body.velocity += body.force * (FixedStep / body.mass);
                    body.force = Vector3.zero;
                    body.transform.position += body.velocity * FixedStep;
                }
            }
            Time.deltaTime = frameTime;
            // Only FixedUpdate and Update are sent to scripts; Unity also calls LateUpdate and
            // OnGUI every frame, which this loop never does.
            Send("Update");
            foreach (Invocation due in invokes.Where(i => i.time <= Time.time).OrderBy(i => i.time).ToList())
            {
                invokes.Remove(due);
                if (due.target)
                    Call(due.target, due.method);
            }
            foreach (Routine routine in routines.Where(r => r.frame < frameCount && r.time <= Time.time).ToList())
            {
                routines.Remove(routine);
                if (routine.owner)
                    Resume(routine);
            }
            foreach (Object obj in doomed.ToList())
                Remove(obj);
            doomed.Clear();
            if (pendingLoad >= 0)
            {
                foreach (GameObject go in objects.Where(go => !go.transform.parent && !go.asset && !go.kept).ToList())
                    Remove(go);
                // Only the index and name change: the new scene brings no objects of its own,
                // whereas Unity builds the scene's contents on load.
                Application.loadedLevel = pendingLoad;
                Application.loadedLevelName = scenes[pendingLoad];
                pendingLoad = -1;
            }
            invokes.RemoveAll(i => !i.target);
            routines.RemoveAll(r => !r.owner);
            Input.touches = Input.touches.Where(t => t.phase != TouchPhase.Ended)
                .Select(t => { t.phase = TouchPhase.Stationary; return t; }).ToArray();
        }

        /// <summary>
        /// Starts afresh, as a new launch of the game: no objects, no saved data, time and input cleared.
        /// </summary>
        public static void Reset()
        {
            foreach (GameObject go in objects)
            {
                go.destroyed = true;
                go.components.ForEach(c => c.destroyed = true);
            }
            objects.Clear();
            fresh.Clear();
            doomed.Clear();
            invokes.Clear();
            routines.Clear();
            pendingLoad = -1;
            fixedClock = 0;
            Time.time = Time.deltaTime = 0;
            Time.timeScale = 1;
            Application.loadedLevel = -1;
            Application.loadedLevelName = "";
            PlayerPrefs.DeleteAll();
            Input.touches = new Touch[0];
            Input.heldKeys.Clear();
            Input.axes.Clear();
            AudioListener.pause = false;
            AudioListener.volume = 1;
            RenderSettings.fog = false;
            RenderSettings.fogDensity = 0;
            QualitySettings.SetQualityLevel(0);
        }

        internal static IEnumerable<GameObject> Active()
        {
            return objects.Where(go => go.inScene && go.activeInHierarchy).ToList();
        }

        static IEnumerable<MonoBehaviour> Scripts()
        {
            return Active().SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();
        }

        static void Send(string message)
        {
            foreach (MonoBehaviour script in Scripts())
                if (script && script.started && script.enabled && script.gameObject.activeInHierarchy)
                    Call(script, message);
        }

        static void Wake(Component c)
        {
            c.awoken = true;
            if (c is MonoBehaviour)
                Call(c, "Awake");
        }

        internal static void AwakeTree(GameObject go)
        {
            if (!go.inScene || !go.activeInHierarchy)
                return;
            foreach (Component c in go.components.ToList())
                if (!c.awoken && !fresh.Contains(c))
                    Wake(c);
            foreach (Transform child in go.transform.children.ToList())
                AwakeTree(child.gameObject);
        }

        /// <summary>
        /// Calls a script's method by name, public or private; false when it has none.
        /// </summary>
        internal static bool Call(Component script, string method, params object[] args)
        {
            MethodInfo info = script.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(m => m.Name == method && m.GetParameters().Length == args.Length);
            if (info == null)
                return false;
            try
            {
                info.Invoke(script, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
            return true;
        }

        internal static void Resume(Routine routine)
        {
            bool more;
            try
            {
                more = routine.routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogError(e);
                return;
            }
            if (!more)
                return;
            // Only WaitForSeconds sets a delay. Any other yielded value, including a nested
            // coroutine, WaitForFixedUpdate or WaitForEndOfFrame, resumes on the next frame. Unity
            // instead waits for a nested coroutine to finish, and for the fixed step or the end of
            // the frame.
            WaitForSeconds wait = routine.routine.Current as WaitForSeconds;
            routine.time = Time.time + (wait != null ? wait.seconds : 0);
            routine.frame = frameCount;
            routines.Add(routine);
        }

        static void Remove(Object obj)
        {
            if (obj.destroyed)
                return;
            GameObject go = obj as GameObject;
            if (ReferenceEquals(go, null))
            {
                Component c = (Component)obj;
                if (!(c is Transform))
                    c.gameObject.components.Remove(c);
                c.destroyed = true;
                return;
            }
            foreach (Transform child in go.transform.children.ToList())
                Remove(child.gameObject);
            go.transform.parent = null;
            go.destroyed = true;
            go.components.ForEach(c => c.destroyed = true);
            objects.Remove(go);
        }

        internal static Object Clone(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = CloneTree(source, null, map);
            foreach (KeyValuePair<Object, Object> pair in map)
                if (pair.Key is Component && !(pair.Key is Transform))
                    CopyFields((Component)pair.Key, (Component)pair.Value, map);
            copy.name = source.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            AwakeTree(copy);
            return map[original];
        }

        static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(source.name) { tag = source.tag, activeSelf = source.activeSelf };
            go.transform.parent = parent;
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localRotation = source.transform.localRotation;
            map[source] = go;
            map[source.transform] = go.transform;
            foreach (Component c in source.components.Skip(1))
            {
                Component twin = (Component)Activator.CreateInstance(c.GetType());
                go.Attach(twin);
                map[c] = twin;
            }
            foreach (Transform child in source.transform.children)
                CloneTree(child.gameObject, go.transform, map);
            return go;
        }

        /// <summary>
        /// Copies what the engine would serialize: a script's public fields, an engine component's state.
        /// </summary>
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type type = from.GetType(); type != typeof(Component); type = type.BaseType)
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (type.Assembly == typeof(Engine).Assembly || (field.IsPublic && !field.IsDefined(typeof(NonSerializedAttribute), false)))
                        field.SetValue(to, Remap(field.GetValue(from), map));
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            Object obj = value as Object;
            if (!ReferenceEquals(obj, null) && map.ContainsKey(obj))
                return map[obj];
            Array array = value as Array;
            if (array == null)
                return value;
            Array copy = (Array)array.Clone();
            for (int i = 0; i < copy.Length; i++)
                copy.SetValue(Remap(array.GetValue(i), map), i);
            return copy;
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; } = "";
        public static int loadedLevel { get; internal set; } = -1;

        /// <summary>
        /// Loads at the end of the frame; names match the build's scene list without regard to case.
        /// </summary>
        public static void LoadLevel(string name)
        {
            int index = Array.FindIndex(Engine.scenes, scene => string.Equals(scene, name, StringComparison.OrdinalIgnoreCase));
            if (index < 0)
                Debug.LogError("Scene '" + name + "' is not in the build's scene list");
            else
                Engine.pendingLoad = index;
        }

        public static void LoadLevel(int index)
        {
            if (index < 0 || index >= Engine.scenes.Length)
                Debug.LogError("Scene index " + index + " is not in the build's scene list");
            else
                Engine.pendingLoad = index;
        }

        /// <summary>
        /// Only logs the address; Unity opens it in the system browser.
        /// </summary>
        public static void OpenURL(string url)
        {
            Debug.Log("OpenURL " + url);
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live in memory for this run only, and ints are the only type; Unity's PlayerPrefs
        /// also hold floats and strings and persist between launches.
        /// </summary>
        static readonly Dictionary<string, int> saved = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            return GetInt(key, 0);
        }

        public static int GetInt(string key, int defaultValue)
        {
            int value;
            return saved.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            saved[key] = value;
        }

        public static void DeleteAll()
        {
            saved.Clear();
        }
    }

    public enum KeyCode { C, K, P }

    /// <summary>
    /// There is no Canceled phase, unlike Unity's TouchPhase.
    /// </summary>
    public enum TouchPhase { Began, Moved, Stationary, Ended }

    public struct Touch
    {
        public Vector2 position;
        public Vector2 deltaPosition;
        public TouchPhase phase;
        public int fingerId;
    }

    /// <summary>
    /// The input device, set by the host. A touch that began or moved is stationary on the next
    /// frame, and an ended touch is gone.
    /// </summary>
    public static class Input
    {
        /// <summary>
        /// The host assigns this field directly; in Unity, Input.touches is read-only and filled
        /// from the device.
        /// </summary>
        public static Touch[] touches = new Touch[0];
        public static readonly HashSet<KeyCode> heldKeys = new HashSet<KeyCode>();
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static int touchCount { get { return touches.Length; } }

        public static Touch GetTouch(int index)
        {
            return touches[index];
        }

        public static bool GetKey(KeyCode key)
        {
            return heldKeys.Contains(key);
        }

        public static float GetAxis(string axisName)
        {
            float value;
            return axes.TryGetValue(axisName, out value) ? value : 0;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        internal static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Application.LoadLevel(sceneName);
        }
    }
}
