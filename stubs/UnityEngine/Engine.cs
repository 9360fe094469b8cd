// Stand-in for the Unity engine's player loop: MonoBehaviour with its coroutines and Invoke, the
// frame (Start, Update, coroutines, LateUpdate), level loading, Time and Application. The console
// host registers the levels and runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Component
    {
        internal bool started;
        internal List<Routine> routines = new List<Routine>();
        internal List<KeyValuePair<string, float>> invokes = new List<KeyValuePair<string, float>>();

        /// <summary>
        /// Runs the routine at once up to its first yield, as the engine does.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Begin(new Routine { body = routine });
        }

        public void StartCoroutine(string methodName)
        {
            MethodInfo method = Engine.Method(GetType(), methodName, 0);
            Begin(new Routine { body = (IEnumerator)method.Invoke(this, null), name = methodName });
        }

        public void StopCoroutine(string methodName)
        {
            routines.RemoveAll(r => r.name == methodName);
        }

        public void StopAllCoroutines()
        {
            routines.Clear();
        }

        public void Invoke(string methodName, float time)
        {
            invokes.Add(new KeyValuePair<string, float>(methodName, Time.time + time));
        }

        private void Begin(Routine routine)
        {
            routines.Add(routine);
            Engine.Step(this, routine);
        }

        internal override Component Copy(GameObject owner)
        {
            MonoBehaviour copy = (MonoBehaviour)base.Copy(owner);
            copy.started = false;
            copy.routines = new List<Routine>();
            copy.invokes = new List<KeyValuePair<string, float>>();
            return copy;
        }
    }

    internal class Routine
    {
        public IEnumerator body;
        public string name;
        public int frame;
        public float time;
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Time
    {
        public static float time;
        public static float deltaTime;
        public static float timeScale = 1f;
    }

    public static class Application
    {
        public static void LoadLevel(int index)
        {
            Engine.pendingLevel = index;
        }

        public static void Quit()
        {
            Debug.Log("Application.Quit");
            Engine.quit = true;
        }

        public static void OpenURL(string url)
        {
            // This stub only prints the address, unlike Unity, which opens it in the system
            // browser.
            Debug.Log("OpenURL " + url);
        }
    }

    internal static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static readonly Dictionary<int, Action> levels = new Dictionary<int, Action>();
        public static bool loading;
        public static bool quit;
        public static int pendingLevel = -1;
        private static int frameCount;

        public static List<T> Active<T>()
        {
            return objects.Where(o => o.active).SelectMany(o => o.components).OfType<T>().ToList();
        }

        /// <summary>
        /// Destroys every object that DontDestroyOnLoad does not keep, then builds the level. Its
        /// objects wake after the whole level and its fields are set, in the order they were made.
        /// </summary>
        public static void Load(int level)
        {
            pendingLevel = -1;
            foreach (GameObject old in objects.Where(o => !Root(o).kept).ToList())
            {
                if (old.active)
                {
                    Toggle(old, false);
                }
                foreach (MonoBehaviour script in old.components.OfType<MonoBehaviour>().Where(c => c.awake))
                {
                    Call(script, "OnDestroy");
                }
                old.destroyed = true;
                old.components.ForEach(c => c.destroyed = true);
                objects.Remove(old);
            }
            int first = objects.Count;
            loading = true;
            levels[level]();
            loading = false;
            foreach (GameObject made in objects.Skip(first).ToList())
            {
                if (made.active)
                {
                    made.components.ForEach(Wake);
                }
            }
        }

        /// <summary>
        /// One frame of 1/60 s, scaled by Time.timeScale.
        /// </summary>
        public static void Frame()
        {
            frameCount++;
            // Each frame advances time by exactly 1/60 s times timeScale, whatever real time
            // passes; in Unity, deltaTime follows the measured frame time instead. A wait of 2
            // seconds is thus 120 frames at scale 1.
            Time.deltaTime = Time.timeScale / 60f;
            Time.time += Time.deltaTime;
            Physics.Step();
            List<MonoBehaviour> scripts = Active<MonoBehaviour>();
            foreach (MonoBehaviour script in scripts.Where(s => !s.started && s.gameObject.active))
            {
                script.started = true;
                Call(script, "Start");
            }
            Run(scripts, "Update");
            foreach (MonoBehaviour script in scripts.Where(s => !s.gameObject.destroyed))
            {
                foreach (KeyValuePair<string, float> due in script.invokes.Where(i => i.Value <= Time.time).ToList())
                {
                    script.invokes.Remove(due);
                    Call(script, due.Key);
                }
                foreach (Routine routine in script.routines.Where(r => r.frame <= frameCount && r.time <= Time.time).ToList())
                {
                    Step(script, routine);
                }
            }
            Run(Active<MonoBehaviour>(), "LateUpdate");
            if (pendingLevel >= 0)
            {
                Load(pendingLevel);
            }
        }

        private static void Run(List<MonoBehaviour> scripts, string methodName)
        {
            foreach (MonoBehaviour script in scripts.Where(s => s.gameObject.active))
            {
                Call(script, methodName);
            }
        }

        internal static void Step(MonoBehaviour script, Routine routine)
        {
            if (!script.routines.Contains(routine))
            {
                return;
            }
            if (!routine.body.MoveNext())
            {
                script.routines.Remove(routine);
                return;
            }
            WaitForSeconds wait = routine.body.Current as WaitForSeconds;
            routine.frame = frameCount + 1;
            // Any yielded value other than WaitForSeconds, such as null or another IEnumerator,
            // resumes on the next frame here. Unity instead runs a yielded IEnumerator as a nested
            // coroutine and waits for it to finish.
            routine.time = wait == null ? 0f : Time.time + wait.seconds;
        }

        /// <summary>
        /// Runs Awake the first time an object is active, then OnEnable.
        /// </summary>
        public static void Wake(Component component)
        {
            MonoBehaviour script = component as MonoBehaviour;
            if (!component.awake)
            {
                component.awake = true;
                if (script) Call(script, "Awake");
            }
            if (script) Call(script, "OnEnable");
        }

        public static void Toggle(GameObject target, bool on)
        {
            foreach (Component component in target.components.ToList())
            {
                MonoBehaviour script = component as MonoBehaviour;
                if (on)
                {
                    Wake(component);
                }
                else if (script && script.awake)
                {
                    Call(script, "OnDisable");
                    script.routines.Clear();
                }
            }
            foreach (Transform child in target.transform.children.Where(c => c.gameObject.activeSelf).ToList())
            {
                Toggle(child.gameObject, on);
            }
        }

        public static MethodInfo Method(Type type, string name, int arguments)
        {
            for (; type != null; type = type.BaseType)
            {
                MethodInfo method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == arguments);
                if (method != null) return method;
            }
            return null;
        }

        /// <summary>
        /// Calls a script's method by name. An exception is printed and the frame goes on, as the
        /// engine logs it.
        /// </summary>
        public static bool Call(MonoBehaviour script, string name, params object[] args)
        {
            MethodInfo method = Method(script.GetType(), name, args.Length);
            if (method == null)
            {
                return false;
            }
            try
            {
                method.Invoke(script, args);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
            }
            return true;
        }

        private static GameObject Root(GameObject target)
        {
            return target.transform.parent == null ? target : Root(target.transform.parent.gameObject);
        }
    }
}
