// Stand-in for the Unity engine: only the members that src/ calls, by Unity's names, doing the real work.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    }

    public struct Quaternion { }

    public static class Mathf
    {
        public const float PI = MathF.PI;
        public const float Deg2Rad = PI / 180;
        public static float Sin(float f) => MathF.Sin(f);
        public static float Cos(float f) => MathF.Cos(f);
        public static float Clamp01(float f) => Math.Clamp(f, 0, 1);
    }

    public static class Random
    {
        static System.Random r = new System.Random();
        public static float Range(float a, float b) => a + (float)r.NextDouble() * (b - a);
        public static int Range(int a, int b) => r.Next(a, b);
    }

    public class Object
    {
        public string name;
        internal static List<GameObject> kesu = new List<GameObject>();

        public static T Instantiate<T>(T o, Vector3 p, Quaternion q) where T : Object
        {
            GameObject g = Kopi(o as GameObject);
            g.transform.localPosition = p;
            g.transform.rotation = q;
            return g as T;
        }

        static GameObject Kopi(GameObject o)
        {
            GameObject g = new GameObject(o.name) { tag = o.tag };
            g.transform.localPosition = o.transform.localPosition;
            g.transform.localScale = o.transform.localScale;
            foreach (Component c in o.comps)
            {
                if (c is Transform) continue;
                Component k = (Component)c.MemberwiseClone();
                k.gameObject = g;
                foreach (FieldInfo f in k.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    if (f.GetValue(k) is Array a) f.SetValue(k, a.Clone());
                g.comps.Add(k);
            }
            foreach (Transform ko in o.transform.kids) Kopi(ko.gameObject).transform.SetParent(g.transform, false);
            return g;
        }

        /// <summary>
        /// The cast throws for anything but a GameObject, whereas Unity can destroy a single
        /// component.
        /// </summary>
        public static void Destroy(Object o) => kesu.Add((GameObject)o);
    }

    public class Sprite : Object { }
    public class AudioClip : Object { }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component { public bool enabled = true; }
    public class MonoBehaviour : Behaviour { }
    public class Collider : Component { public bool enabled = true; }
    public class SphereCollider : Collider { public float radius; }
    public class BoxCollider : Collider { public Vector3 size; }

    public class Transform : Component
    {
        public Vector3 localPosition, localScale = new Vector3(1, 1, 1);
        public Quaternion rotation;
        public Transform parent;
        internal List<Transform> kids = new List<Transform>();
        /// <summary>
        /// A parent's rotation and scale are ignored here, whereas in Unity they change a child's
        /// world position.
        /// </summary>
        public Vector3 position => parent == null ? localPosition : parent.position + localPosition;

        /// <summary>
        /// worldPositionStays is ignored and localPosition is always kept. This matches Unity only
        /// for false; with true, Unity recomputes the local position to keep the world position.
        /// </summary>
        public void SetParent(Transform p, bool worldPositionStays)
        {
            parent?.kids.Remove(this);
            parent = p;
            p.kids.Add(this);
        }

        public Transform Find(string n) => kids.Find(k => k.gameObject.name == n);
    }

    public class RectTransform : Transform { }

    public class GameObject : Object
    {
        internal static List<GameObject> shiin = new List<GameObject>();
        internal List<Component> comps = new List<Component>();
        public string tag;
        public Transform transform;

        public GameObject(string n)
        {
            name = n;
            transform = AddComponent<RectTransform>();
            shiin.Add(this);
        }

        public T GetComponent<T>() => (T)(object)comps.Find(c => c is T);

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            comps.Add(c);
            return c;
        }

        public static GameObject Find(string n) => shiin.Find(g => g.name == n);
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public void PlayOneShot(AudioClip c, float v) => Console.WriteLine($"oto {c.name} {v * volume}");
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour { public Sprite sprite; }
}
