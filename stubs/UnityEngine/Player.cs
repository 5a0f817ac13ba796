// Stand-in for the Unity player: it holds the objects of the world, runs the frames, loads the
// scenes of a build list, and takes the host's input (mouse, UI buttons and sliders).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Player
    {
        // The build list: each scene's name and the code that builds its objects.
        public static (string name, Action build)[] BuildList;
        public static bool quit;

        internal static readonly List<GameObject> world = new List<GameObject>();
        internal static readonly List<GameObject> toDestroy = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static string sceneName = "";
        internal static double time;
        internal static Vector3 mouse;
        internal static bool mouseDown;
        static int sceneToLoad = -1;
        static Action input;

        // Starts afresh: forgets every object, then builds the scene at that index.
        public static void Open(int sceneIndex)
        {
            world.Clear();
            toDestroy.Clear();
            coroutines.Clear();
            time = 0;
            quit = false;
            sceneToLoad = -1;
            input = null;
            Mouse(0, 0, false);
            Build(sceneIndex);
        }

        public static IEnumerable<GameObject> Objects
        {
            get { return world.Where(g => g.activeInHierarchy).ToList(); }
        }

        public static GameObject Find(string name)
        {
            return Objects.FirstOrDefault(g => g.name == name);
        }

        // A prefab is a template outside the scene: no calls, no physics, not found by tag.
        public static GameObject Prefab(GameObject template)
        {
            world.Remove(template);
            return template;
        }

        public static void Mouse(float x, float y, bool click)
        {
            mouse = new Vector3(x, y, 0);
            mouseDown = click;
        }

        // UI input is taken in the next frame, after Start, as Unity's event system does.
        public static void Press(string name)
        {
            input = () =>
            {
                Button button = Find(name)?.GetComponent<Button>();
                if (button == null || !button.interactable)
                {
                    Console.WriteLine("no button to press: " + name);
                    return;
                }
                button.onClick.Invoke();
            };
        }

        public static void Slide(string name, float value)
        {
            input = () =>
            {
                Slider slider = Find(name)?.GetComponent<Slider>();
                if (slider == null)
                {
                    Console.WriteLine("no slider: " + name);
                    return;
                }
                slider.value = value;
            };
        }

        /// <summary>
        /// Runs FixedUpdate exactly once per frame, where Unity may run it zero or several times;
        /// Awake, OnEnable, LateUpdate and OnDestroy are never called here.
        /// </summary>
        public static void Frame()
        {
            time += Time.deltaTime;
            foreach (MonoBehaviour b in Behaviours().Where(b => !b.started))
            {
                if (b.gameObject.activeInHierarchy)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            }
            foreach (MonoBehaviour b in Behaviours().Where(b => b.started))
            {
                Call(b, "FixedUpdate");
            }
            if (input != null)
            {
                Run(input);
                input = null;
            }
            foreach (MonoBehaviour b in Behaviours().Where(b => b.started))
            {
                Call(b, "Update");
            }
            foreach (Coroutine c in coroutines.ToList())
            {
                if (!c.owner)
                {
                    coroutines.Remove(c);
                }
                else if (time >= c.wakeAt)
                {
                    Step(c);
                }
            }
            foreach (GameObject g in toDestroy)
            {
                // Children are not removed with their parent, unlike Unity's Destroy, which also
                // destroys the children.
                Remove(g);
            }
            toDestroy.Clear();
            if (sceneToLoad >= 0)
            {
                int index = sceneToLoad;
                sceneToLoad = -1;
                // An object kept for the next scene keeps only itself: its children are removed
                // unless they are marked too, while Unity keeps the whole hierarchy.
                foreach (GameObject g in world.Where(g => !g.keepOnLoad).ToList())
                {
                    Remove(g);
                }
                Build(index);
            }
            mouseDown = false;
        }

        internal static void Load(string name)
        {
            int index = Array.FindIndex(BuildList, s => s.name == name);
            if (index < 0)
            {
                throw new ArgumentException("Scene '" + name + "' is not in the build list");
            }
            sceneToLoad = index;
        }

        internal static void Load(int index)
        {
            sceneToLoad = index;
        }

        internal static void Step(Coroutine c)
        {
            bool more = false;
            Run(() => more = c.routine.MoveNext());
            if (!more)
            {
                coroutines.Remove(c);
                return;
            }
            // Any yield other than WaitForSeconds resumes once 0.0009 s of play time have passed,
            // as a null yield does; Unity would wait for a nested coroutine to finish.
            WaitForSeconds wait = c.routine.Current as WaitForSeconds;
            c.wakeAt = time + (wait == null ? 0.001 : wait.seconds) - 0.0001;
        }

        static void Build(int index)
        {
            sceneName = BuildList[index].name;
            BuildList[index].build();
        }

        static void Remove(GameObject g)
        {
            g.destroyed = true;
            foreach (Component c in g.components)
            {
                c.destroyed = true;
            }
            world.Remove(g);
        }

        static List<MonoBehaviour> Behaviours()
        {
            return world.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
        }

        static void Call(MonoBehaviour b, string method)
        {
            MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (m != null && !b.destroyed && b.gameObject.activeInHierarchy)
            {
                Run(() => m.Invoke(b, null));
            }
        }

        // A script's exception is printed, as Unity's console does, and the frame goes on.
        static void Run(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                if (e is TargetInvocationException && e.InnerException != null)
                {
                    e = e.InnerException;
                }
                string where = (e.StackTrace ?? "").Split('\n')[0].Trim();
                Console.WriteLine("error: " + e.GetType().Name + ": " + e.Message + " " + where);
            }
        }
    }
}
