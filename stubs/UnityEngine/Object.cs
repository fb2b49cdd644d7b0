// Stand-in for the game engine (not the engine): objects, components and behaviours, as the game's scripts use them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal float destroyAt = float.PositiveInfinity;
        internal virtual bool Dead => false;

        static bool Alive(Object o) => o is not null && !o.Dead;
        // A destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b) => Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => Alive(o);

        // Takes effect at the end of the frame that reaches Time.time + t.
        public static void Destroy(Object obj, float t = 0f)
        {
            // Only a GameObject is marked here; a component passed in stays, unlike Unity, which
            // removes that component.
            if (obj is GameObject go) go.destroyAt = Math.Min(go.destroyAt, Time.time + t);
        }

        public static void DontDestroyOnLoad(Object target) => ((target as Component)?.gameObject ?? (GameObject)target).keep = true;

        // Clones a prefab with copies of its components' fields; references within the prefab point at the clone.
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // The original must be a GameObject in this stub; a component throws here, unlike
            // Unity, which clones its object and returns the copied component.
            var src = original as GameObject;
            var clone = new GameObject(src.name + "(Clone)") { tag = src.tag, layer = src.layer };
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            clone.transform.localScale = src.transform.localScale;
            var map = new Dictionary<Object, Object> { [src] = clone, [src.transform] = clone.transform };
            foreach (var c in src.components.Skip(1))
                clone.components.Add((Component)(map[c] = (Component)c.MemberwiseClone()));
            foreach (var k in clone.components)
                for (var t = k.GetType(); t != typeof(Object); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.GetValue(k) is Object v && map.TryGetValue(v, out var w)) f.SetValue(k, w);
            Engine.Wake();
            return clone as T;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new();
        internal bool dead, keep, active = true;
        public string tag = "Untagged";
        public int layer;

        public GameObject(string name)
        {
            this.name = name;
            components.Add(new Transform { gameObject = this });
            Engine.objects.Add(this);
        }

        internal override bool Dead => dead;
        public Transform transform => (Transform)components[0];
        public bool activeInHierarchy => active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            active = value;
            if (value) Engine.Wake();
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            Engine.Wake();
            return c;
        }

        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool received = false;
            if (activeInHierarchy)
                foreach (var b in components.OfType<MonoBehaviour>().ToList()) received |= Engine.Call(b, methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver) Debug.Log("SendMessage " + methodName + " has no receiver!");
        }

        public static GameObject Find(string name) => Engine.Active.FirstOrDefault(o => o.name == name);
        /// <summary>
        /// An undefined tag gives null here, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Engine.Active.FirstOrDefault(o => o.tag == tag);
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Active.Where(o => o.tag == tag).ToArray();
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        internal override bool Dead => gameObject.Dead;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        // Runs the routine to its first yield now, then once a frame.
        public void StartCoroutine(IEnumerator routine)
        {
            if (Engine.Resume(routine)) Engine.routines.Add((this, routine));
        }
    }

    public class ScriptableObject : Object { }

    // Only the z rotation is kept; a child's position turns with its parent.
    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        float angle;
        public Transform parent { get; private set; }

        float ParentAngle => parent is null ? 0 : parent.rotation.eulerAngles.z;

        public void SetParent(Transform p)
        {
            var (pos, rot) = (position, rotation);
            parent = p;
            (position, rotation) = (pos, rot);
        }

        public Vector3 position
        {
            get => parent is null ? localPosition : parent.position + Quaternion.Euler(0, 0, ParentAngle) * localPosition;
            set => localPosition = parent is null ? value : Quaternion.Euler(0, 0, -ParentAngle) * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => Quaternion.Euler(0, 0, ParentAngle + angle);
            set => angle = value.eulerAngles.z - ParentAngle;
        }

        public void Translate(Vector3 translation) => position += rotation * translation;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }

    public class CreateAssetMenuAttribute : Attribute
    {
        public string fileName { get; set; }
        public string menuName { get; set; }
    }
}
