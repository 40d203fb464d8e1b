// Stand-in for the Unity engine (UnityEngine): the host's part. Engine.Step plays one frame: it
// advances Time, sends Start and Update as Unity does, then carries out the due Destroy calls and a
// requested scene load. Time and Input are what the host sets.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
        internal static string sceneToLoad;
        private static readonly Dictionary<(System.Type, string), MethodInfo> messages = new Dictionary<(System.Type, string), MethodInfo>();

        /// <summary>
        /// Calls a message method found by name, of any visibility, on the most derived class that
        /// declares it. Nothing happens when there is none.
        /// </summary>
        internal static void Send(MonoBehaviour target, string name, object value)
        {
            var key = (target.GetType(), name);
            if (!messages.TryGetValue(key, out MethodInfo m))
            {
                for (System.Type t = key.Item1; m == null && t != null; t = t.BaseType)
                {
                    m = t.GetMethod(name, AnyInstance | BindingFlags.DeclaredOnly);
                }
                messages[key] = m;
            }
            try
            {
                m?.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        /// <summary>
        /// One frame of play.
        /// </summary>
        public static void Step(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.fixedTime += deltaTime;
            Time.realtimeSinceStartup += deltaTime;

            var live = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (var b in live.Where(b => b.enabled && !b.started).ToList())
            {
                b.started = true;
                Send(b, "Start", null);
            }
            foreach (var b in live.Where(b => b.started))
            {
                if (b.enabled && b.gameObject.activeInHierarchy) Send(b, "Update", null);
            }

            foreach (var d in doomed.Where(d => d.Value <= Time.fixedTime).ToList())
            {
                doomed.Remove(d);
                Remove(d.Key);
            }
            if (sceneToLoad != null)
            {
                Clear();
                SceneManagement.SceneManager.active = sceneToLoad;
                sceneToLoad = null;
            }
        }

        /// <summary>
        /// An empty scene, with Time and Input set back.
        /// </summary>
        public static void Reset()
        {
            Clear();
            sceneToLoad = null;
            SceneManagement.SceneManager.active = null;
            Time.deltaTime = Time.fixedTime = Time.realtimeSinceStartup = 0;
            Input.Reset();
        }

        private static void Clear()
        {
            foreach (var o in objects.ToList()) Remove(o);
            doomed.Clear();
        }

        private static void Remove(Object obj)
        {
            obj.destroyed = true;
            if (obj is Component c)
            {
                c.gameObject.components.Remove(c);
                return;
            }
            var go = obj as GameObject;
            objects.Remove(go);
            go.transform.parent = null;
            foreach (Component comp in go.components) comp.destroyed = true;
            foreach (Transform child in go.transform.children.ToList()) Remove(child.gameObject);
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float fixedTime { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
    }

    public static class Input
    {
        private static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        private static readonly HashSet<string> buttons = new HashSet<string>();
        public static Vector3 mousePosition;

        public static float GetAxisRaw(string axisName)
        {
            return axes.TryGetValue(axisName, out float v) ? v : 0;
        }

        public static bool GetButton(string buttonName)
        {
            return buttons.Contains(buttonName);
        }

        public static void SetAxisRaw(string axisName, float value)
        {
            axes[axisName] = value;
        }

        public static void SetButton(string buttonName, bool held)
        {
            if (held) buttons.Add(buttonName);
            else buttons.Remove(buttonName);
        }

        internal static void Reset()
        {
            axes.Clear();
            buttons.Clear();
            mousePosition = new Vector3(0, 0, 0);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            System.Console.WriteLine(message);
        }
    }

    public static class QualitySettings
    {
        public static int vSyncCount = 1;
    }

    public static class Application
    {
        public static int targetFrameRate = -1;
    }

    public static class Resources
    {
        /// <summary>
        /// A Font for a file Resources/path.* beside the program, else null.
        /// </summary>
        public static Object Load(string path)
        {
            string dir = System.IO.Path.Combine(System.AppContext.BaseDirectory, "Resources");
            return System.IO.Directory.Exists(dir) && System.IO.Directory.GetFiles(dir, path + ".*").Length > 0 ? new Font() : null;
        }
    }

    public class HideInInspectorAttribute : System.Attribute
    {
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        internal static string active;

        /// <summary>
        /// At the end of the frame every object of the scene is destroyed and name becomes the
        /// active scene, which stays empty until the host builds it.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            Engine.sceneToLoad = sceneName;
        }

        public static Scene GetActiveScene()
        {
            return new Scene { name = active };
        }
    }
}
