// Stand-in for Unity's engine, written for these scripts: objects, components and engine services, only the members they call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static void Destroy(Object obj) { PlayerLoop.destroyed.Add(obj); }

        // copies the object with its components; the copy joins the scene
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = new GameObject(original.name + "(Clone)") { layer = original.layer, tag = original.tag };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (Component c in original.components.Where(c => !(c is Transform)))
            {
                Component k = (Component)c.MemberwiseClone();
                k.gameObject = copy;
                copy.components.Add(k);
            }
            return copy;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return PlayerLoop.Active().SelectMany(g => g.components).OfType<T>().FirstOrDefault();
        }
    }

    public class GameObject : Object
    {
        public int layer;
        public string tag = "Untagged";
        public bool activeSelf = true;
        public readonly List<Component> components = new List<Component>();
        public readonly Transform transform;

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = AddComponent<Transform>();
            PlayerLoop.objects.Add(this);
        }

        public void SetActive(bool value) { activeSelf = value; }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T c = t.GetComponent<T>();
                if (c != null) return c;
            }
            return default;
        }

        public bool CompareTag(string tag) { return this.tag == tag; }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        public bool CompareTag(string tag) { return gameObject.CompareTag(tag); }

        // the physics step's part for this component
        internal virtual void Step(float dt) { }
    }

    public enum Space { World, Self }

    public class Transform : Component
    {
        Vector3 _local;
        Transform _parent;
        public Quaternion rotation = Quaternion.identity;

        // a child keeps its world position when its parent is set, then moves with it
        public Transform parent { get => _parent; set { Vector3 p = position; _parent = value; position = p; } }
        public Vector3 position { get => _parent == null ? _local : _parent.position + _local; set => _local = _parent == null ? value : value - _parent.position; }

        public void Translate(Vector3 translation, Space relativeTo) { position += relativeTo == Space.Self ? rotation * translation : translation; }

        public void Rotate(Vector3 axis, float angle, Space relativeTo)
        {
            Quaternion q = Quaternion.AngleAxis(angle, axis);
            rotation = relativeTo == Space.Self ? rotation * q : q * rotation;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public Coroutine StartCoroutine(string methodName) { return StartCoroutine((IEnumerator)PlayerLoop.Find(GetType(), methodName).Invoke(this, null)); }

        // runs to the first yield at once
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = this, routine = routine };
            PlayerLoop.Resume(c);
            return c;
        }

        public void StopCoroutine(Coroutine routine) { PlayerLoop.coroutines.Remove(routine); }
    }

    public class ScriptableObject : Object { }

    public class Texture2D : Object { }

    public class AnimationClip : Object { }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float until;
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForSecondsRealtime : WaitForSeconds
    {
        public WaitForSecondsRealtime(float time) : base(time) { }
    }

    public class Animator : Behaviour
    {
        public readonly HashSet<string> flags = new HashSet<string>();

        public void SetBool(string name, bool value) { if (value) flags.Add(name); else flags.Remove(name); }

        public bool GetBool(string name) { return flags.Contains(name); }
    }

    public class Renderer : Component
    {
        // plain rule: seen while within 20 units of the main camera
        public bool isVisible => (transform.position - Camera.main.transform.position).magnitude < 20;
    }

    public class Camera : Behaviour
    {
        public static Camera main => PlayerLoop.Active().Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled && c.CompareTag("MainCamera"));

        // plain rule: screen units are world units about the camera, z along its view
        public Vector3 ScreenToWorldPoint(Vector3 position) { return transform.position + transform.rotation * position; }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1;
        Vector3? last;
        bool sleeping;

        public void AddForce(Vector3 force) { velocity += force / mass * Time.deltaTime; }

        public void AddRelativeForce(Vector3 force) { AddForce(transform.rotation * force); }

        public bool IsSleeping() { return sleeping; }

        // moves by its velocity; it sleeps while it did not move since the last step
        internal override void Step(float dt)
        {
            Vector3 p = transform.position + velocity * dt;
            sleeping = p == (last ?? p);
            transform.position = p;
            last = p;
        }
    }

    public class Collider : Component
    {
        public bool isTrigger;
        public Vector3 size = new Vector3(1, 1, 1);

        public Bounds bounds => new Bounds { center = transform.position, extents = size / 2 };
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public struct RaycastHit
    {
        public Transform transform;
    }

    public static class Physics
    {
        // the nearest collider box along the ray that does not hold its origin
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            float best = maxDistance;
            bool found = false;
            foreach (Collider c in PlayerLoop.Colliders())
            {
                Bounds b = c.bounds;
                if (PlayerLoop.Within(origin - b.center, b.extents)) continue;
                float near = 0, far = best;
                for (int i = 0; i < 3; i++)
                {
                    float lo = b.center[i] - b.extents[i] - origin[i], hi = b.center[i] + b.extents[i] - origin[i], d = direction[i];
                    if (d == 0) { if (lo > 0 || hi < 0) far = -1; }
                    else { near = Math.Max(near, Math.Min(lo / d, hi / d)); far = Math.Min(far, Math.Max(lo / d, hi / d)); }
                }
                if (near > far) continue;
                best = near;
                found = true;
                hitInfo.transform = c.transform;
            }
            return found;
        }
    }

    public enum KeyCode { Space, A, D, F5, Alpha1, Keypad1 }

    public static class Input
    {
        // the keys held in this frame and the mouse are set by the host; the loop keeps the frame before's keys
        public static HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> last = new HashSet<KeyCode>();
        public static Vector3 mousePosition;

        public static bool GetKey(KeyCode key) { return keys.Contains(key); }

        public static bool GetKeyDown(KeyCode key) { return keys.Contains(key) && !last.Contains(key); }
    }

    public static class Time
    {
        public static float deltaTime = 0.02f, time;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static float Range(float minInclusive, float maxInclusive) { return minInclusive + (float)random.NextDouble() * (maxInclusive - minInclusive); }
    }

    public static class Gizmos
    {
        public static Color color;
        // what was drawn in the last frame, for the host to show
        public static readonly List<string> drawn = new List<string>();

        public static void DrawWireSphere(Vector3 center, float radius) { drawn.Add($"sphere {center} r{radius} {color}"); }
    }

    public static class Application
    {
        public static event Action quitting;

        public static void Quit() { quitting?.Invoke(); }
    }

    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent) { }
    }

    public class CreateAssetMenu : Attribute
    {
        public string fileName, menuName;
        public int order;
    }
}
