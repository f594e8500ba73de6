// Stand-in for the Unity engine, not Unity itself: objects, components, scripts and the frame
// that runs them, in plain form. Engine is the host's side: make and clear scenes, run frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }

        public static implicit operator bool(Object o) => o != null && !o.destroyed;
        public override string ToString() => name;

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Only GameObjects can be copied in this stub: a component throws
            // InvalidCastException, whereas Unity's Instantiate clones the component's object and
            // returns the matching component.
            var copy = Copy((GameObject)original, null);
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        // A copy with its children and scripts, their fields as they stand.
        static GameObject Copy(GameObject o, Transform parent)
        {
            var c = new GameObject(o.name) { tag = o.tag, active = o.active };
            c.transform.Attach(parent);
            c.transform.localPosition = o.transform.localPosition;
            c.transform.localRotation = o.transform.localRotation;
            c.transform.localScale = o.transform.localScale;
            foreach (var k in o.components.Where(k => !(k is Transform)))
            {
                var n = (Component)k.MemberwiseClone();
                n.gameObject = c;
                if (n is MonoBehaviour m) m.started = false;
                c.components.Add(n);
            }
            foreach (Transform child in o.transform) Copy(child.gameObject, c.transform);
            return c;
        }

        public static void Destroy(Object obj, float t = 0) => Engine.destroys.Add((obj, Time.time + t));
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool active = true;
        public bool prefab; // kept out of the scene
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = (Transform)AddComponent(typeof(Transform));
            Engine.objects.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeInHierarchy => !destroyed && active && !prefab && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

        public Component AddComponent(Type componentType)
        {
            var c = (Component)Activator.CreateInstance(componentType);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

        /// <summary>
        /// A message with no receiver passes silently in this stub, whereas Unity's SendMessage by
        /// default logs an error for it.
        /// </summary>
        public void SendMessage(string methodName, object value = null) => Send(methodName, value);

        public void BroadcastMessage(string methodName)
        {
            if (!Broadcast(methodName)) Debug.Log("BroadcastMessage " + methodName + " has no receiver!");
        }

        bool Broadcast(string methodName)
        {
            var got = Send(methodName, null);
            foreach (Transform child in transform) got |= child.gameObject.Broadcast(methodName);
            return got;
        }

        internal bool Send(string methodName, object value)
        {
            var got = false;
            foreach (var c in components.ToList()) got |= Engine.Call(c, methodName, value);
            return got;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public Component GetComponent(Type type) => gameObject.GetComponent(type);
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
    }

    public class Transform : Component, IEnumerable
    {
        Transform _parent;
        readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        // Like Unity's, a new parent keeps the world position and rotation.
        public Transform parent
        {
            get => _parent;
            set { var p = position; var r = rotation; Attach(value); position = p; rotation = r; }
        }

        internal void Attach(Transform p)
        {
            _parent?.children.Remove(this);
            _parent = p;
            p?.children.Add(this);
        }

        internal Vector3 lossyScale => _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale);

        public Vector3 position
        {
            get => _parent == null ? localPosition : _parent.position + _parent.rotation * Vector3.Scale(_parent.lossyScale, localPosition);
            set
            {
                if (_parent == null) { localPosition = value; return; }
                var s = _parent.lossyScale;
                localPosition = Vector3.Scale(Quaternion.Inverse(_parent.rotation) * (value - _parent.position), new Vector3(1 / s.x, 1 / s.y, 1 / s.z));
            }
        }

        public Quaternion rotation
        {
            get => _parent == null ? localRotation : _parent.rotation * localRotation;
            set => localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value;
        }

        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }

        public void Translate(Vector3 translation) => position += rotation * translation;
        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;

        public void LookAt(Transform target)
        {
            var d = target.position - position;
            if (d.magnitude > 0)
                rotation = Quaternion.Euler(new Vector3((float)(Math.Asin(-d.y / d.magnitude) * 180 / Math.PI), (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI), 0));
        }

        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
    }

    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(Object obj, float due)> destroys = new List<(Object, float)>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        internal static IEnumerable<T> Live<T>() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>());

        // One frame: new scripts get Awake, then Main and Start; all get Update; then triggers and due destroys.
        public static void Frame(float dt)
        {
            Time.deltaTime = dt * Time.timeScale;
            Time.time += Time.deltaTime;
            var fresh = Live<MonoBehaviour>().Where(m => !m.started).ToList();
            // Awake waits for the next Frame in this stub, whereas Unity calls it during
            // Instantiate or AddComponent on an active object.
            foreach (var m in fresh) { m.started = true; Call(m, "Awake"); }
            foreach (var m in fresh) { Call(m, "Main"); Call(m, "Start"); }
            foreach (var m in Live<MonoBehaviour>().Where(m => m.started).ToList()) Call(m, "Update");
            Triggers();
            foreach (var d in destroys.Where(d => d.due <= Time.time).ToList())
            {
                destroys.Remove(d);
                Remove(d.obj);
            }
            if (Application.loading) Clear();
            Application.loading = false;
        }

        // Messages go by name, to private methods too; a script's exception is printed and play goes on.
        internal static bool Call(Component c, string methodName, object value = null)
        {
            var m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return false;
            try { m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value }); }
            catch (TargetInvocationException e) { Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message); }
            return true;
        }

        static void Triggers()
        {
            var all = Live<Collider>().ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                    if ((all[i].isTrigger || all[j].isTrigger) && all[i].Overlaps(all[j])) now.Add((all[i], all[j]));
            foreach (var (a, b) in now.Except(touching).ToList())
            {
                a.gameObject.SendMessage("OnTriggerEnter", b);
                b.gameObject.SendMessage("OnTriggerEnter", a);
            }
            touching = now;
        }

        static void Remove(Object o)
        {
            if (!o) return;
            o.destroyed = true;
            if (o is Component c) { c.gameObject.components.Remove(c); return; }
            var g = (GameObject)o;
            foreach (Transform child in g.transform) Remove(child.gameObject);
            foreach (var k in g.components) k.destroyed = true;
            g.transform.Attach(null);
            objects.Remove(g);
        }

        public static void Clear()
        {
            objects.Clear();
            destroys.Clear();
            touching.Clear();
        }

        // Afresh: an empty scene, time at 0, no input held, nothing stored.
        public static void Reset()
        {
            Clear();
            Time.time = 0;
            Time.timeScale = 1;
            Input.axes.Clear();
            PlayerPrefs.ints.Clear();
            Application.loadedLevelName = null;
        }
    }
}
