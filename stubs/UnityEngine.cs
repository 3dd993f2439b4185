// Stand-in for the Unity engine: the members that src/ calls, and what example/Program.cs needs to
// play the engine's part (messages, keys, a clock, coroutines and scenes). No physics or rendering.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) => (this.x, this.y) = (x, y);
        public static Vector2 zero => new Vector2(0, 0);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public override string ToString() => $"({x}, {y})";
    }

    /// <summary>
    /// This stub has only three keys, numbered 0, 1 and 2 in order, unlike Unity's KeyCode, where A
    /// is 97, D is 100 and Space is 32.
    /// </summary>
    public enum KeyCode
    {
        A, D, Space
    }

    public class Component
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        /// <summary>
        /// StartCoroutine returns nothing in this stub, whereas Unity's StartCoroutine returns a
        /// Coroutine.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) => Engine.Step(this, routine);
    }

    public class Transform
    {
        public Vector3 position;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public class Collider2D : Component
    {
        public bool isTrigger;
    }

    public class Collision2D
    {
        public GameObject gameObject;
        public Collider2D collider;
    }

    public class SpriteRenderer : Component
    {
        public bool enabled = true;
        public Sprite sprite;
    }

    public class Sprite
    {
        public string name;
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class GameObject
    {
        public string name;
        public string tag = "Untagged";
        public Transform transform = new Transform();
        public bool activeSelf { get; private set; } = true;
        readonly List<Component> components = new List<Component>();

        // A new object joins the scene being built.
        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
        }
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public void SetActive(bool value) => activeSelf = value;
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.activeSelf && o.name == name);

        // Delivers an engine message to each script's method of that name, private ones too.
        internal void Send(string message, object arg = null)
        {
            foreach (var component in components.ToArray())
            {
                var method = component.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (activeSelf && method != null)
                {
                    method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { arg }, null);
                }
            }
        }
    }

    public static class Input
    {
        public static bool GetKey(KeyCode key) => Engine.held.Contains(key);
        public static bool GetKeyUp(KeyCode key) => Engine.up.Contains(key);
    }

    public static class Application
    {
        /// <summary>
        /// This stub only sets a flag that Program's loop checks, whereas Unity's Application.Quit
        /// closes the running player.
        /// </summary>
        public static void Quit() => Engine.quit = true;
    }

    // The host's side: scenes, keys, contacts and time.
    public static class Engine
    {
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static string scene = "";
        public static bool quit;
        public static float time;
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine, float wake)> routines = new List<(MonoBehaviour, IEnumerator, float)>();

        public static void SetKey(KeyCode key, bool down)
        {
            if (down)
            {
                held.Add(key);
            }
            else if (held.Remove(key))
            {
                up.Add(key);
            }
        }

        // Update to every object, then due coroutines; a released key counts for one frame.
        public static void Frame()
        {
            foreach (var o in objects.ToArray())
            {
                o.Send("Update");
            }
            Resume();
            up.Clear();
        }

        public static void Wait(float seconds)
        {
            time += seconds;
            Resume();
        }

        // A trigger on either side makes it a trigger for both, else a collision.
        public static void Touch(GameObject a, GameObject b)
        {
            Collider2D colliderA = a.GetComponent<Collider2D>(), colliderB = b.GetComponent<Collider2D>();
            if (colliderA.isTrigger || colliderB.isTrigger)
            {
                a.Send("OnTriggerEnter2D", colliderB);
                b.Send("OnTriggerEnter2D", colliderA);
            }
            else
            {
                a.Send("OnCollisionEnter2D", new Collision2D { gameObject = b, collider = colliderB });
                b.Send("OnCollisionEnter2D", new Collision2D { gameObject = a, collider = colliderA });
            }
        }

        // Runs a coroutine to its next yield; it goes on once its WaitForSeconds is over.
        internal static void Step(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                routines.Add((owner, routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
            }
        }

        // A coroutine stops when its object is deactivated or unloaded.
        static void Resume()
        {
            foreach (var r in routines.ToArray())
            {
                bool active = r.owner.gameObject.activeSelf;
                if (!active || r.wake <= time)
                {
                    routines.Remove(r);
                    if (active)
                    {
                        Step(r.owner, r.routine);
                    }
                }
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Clears the old scene, builds the new one and sends Start.
        public static void LoadScene(string sceneName)
        {
            if (!Engine.scenes.TryGetValue(sceneName, out var build))
            {
                Console.WriteLine($"Scene '{sceneName}' is not in the build settings");
                return;
            }
            // The switch happens at once, inside this call. Unity's LoadScene in single mode
            // finishes loading only at the end of the current frame.
            foreach (var o in Engine.objects)
            {
                o.SetActive(false);
            }
            Engine.objects.Clear();
            Engine.scene = sceneName;
            build();
            foreach (var o in Engine.objects.ToArray())
            {
                o.Send("Start");
            }
        }
    }
}
