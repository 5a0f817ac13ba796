// Stand-in for Unity (UnityEngine): input, camera, 2D box colliders and layers, sprites and their
// sheets, animator, audio, screen, application and log. Nothing is drawn or played: the calls
// keep their state and print what happened.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Input
    {
        public static Vector3 mousePosition
        {
            get { return Player.mouse; }
        }

        /// <summary>
        /// Only button 0 is ever reported down, and only for the frame of a click; Unity also
        /// reports the other mouse buttons.
        /// </summary>
        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && Player.mouseDown;
        }
    }

    public class Camera : Component
    {
        public static Camera main
        {
            get { return GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>(); }
        }

        // The host gives mouse positions in world units.
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return position;
        }
    }

    public class Collider2D : Component
    {
        public int layerOverridePriority;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        internal bool Contains(Vector2 point)
        {
            // Only the position and size count here, while Unity's box also follows the collider
            // offset and the transform's scale and rotation.
            Vector3 centre = transform.position;
            return Math.Abs(point.x - centre.x) <= size.x / 2 && Math.Abs(point.y - centre.y) <= size.y / 2;
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
    }

    public static class Physics2D
    {
        static List<BoxCollider2D> CollidersAt(Vector2 point)
        {
            return Player.Objects.SelectMany(g => g.components.OfType<BoxCollider2D>()).Where(c => c.Contains(point)).ToList();
        }

        public static Collider2D OverlapPoint(Vector2 point, int layerMask)
        {
            return CollidersAt(point).FirstOrDefault(c => (layerMask & (1 << c.gameObject.layer)) != 0);
        }

        // No ray is cast: the scripts cast with a zero direction, which hits what holds the point.
        public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction)
        {
            return CollidersAt(origin).Select(c => new RaycastHit2D { collider = c }).ToArray();
        }
    }

    public struct LayerMask
    {
        static readonly List<string> layers = new List<string> { "Default" };

        // A layer name gets its number on first use.
        public static int NameToLayer(string layerName)
        {
            // Unity returns -1 for a name that is not a defined layer; this stub always gives a
            // number.
            if (!layers.Contains(layerName))
            {
                layers.Add(layerName);
            }
            return layers.IndexOf(layerName);
        }

        public static int GetMask(params string[] layerNames)
        {
            int mask = 0;
            foreach (string layerName in layerNames)
            {
                mask |= 1 << NameToLayer(layerName);
            }
            return mask;
        }
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public int sortingOrder;
    }

    public static class Resources
    {
        static readonly Dictionary<string, Sprite[]> sheets = new Dictionary<string, Sprite[]>();

        // Reads the sheet Resources/<path>.png.meta beside the program: one Sprite per "- name: X" entry.
        public static T[] LoadAll<T>(string path) where T : Object
        {
            if (!sheets.TryGetValue(path, out Sprite[] sprites))
            {
                string meta = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png.meta");
                sprites = !File.Exists(meta) ? new Sprite[0] : File.ReadAllLines(meta).Select(l => l.Trim())
                    .Where(l => l.StartsWith("- name: ")).Select(l => new Sprite { name = l.Substring(8) }).ToArray();
                sheets[path] = sprites;
            }
            return sprites.OfType<T>().ToArray();
        }
    }

    public class Animator : Component
    {
        public string trigger;

        public void SetTrigger(string name)
        {
            // Only the last trigger name is kept and printed; unlike Unity's Animator, no state
            // changes.
            trigger = name;
            Console.WriteLine(gameObject.name + " animates: " + name);
        }
    }

    public class AudioSource : Component
    {
        public float volume = 1;
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
            Console.WriteLine(gameObject.name + ": music plays");
        }

        public void Stop()
        {
            isPlaying = false;
            Console.WriteLine(gameObject.name + ": music stops");
        }
    }

    public static class Screen
    {
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Console.WriteLine("screen: " + width + "x" + height + (fullscreen ? " full screen" : ""));
        }
    }

    public static class Application
    {
        public static void Quit()
        {
            Player.quit = true;
            Console.WriteLine("application quits");
        }
    }

    public static class Debug
    {
        public static void LogWarning(object message)
        {
            Console.WriteLine("warning: " + message);
        }
    }
}
