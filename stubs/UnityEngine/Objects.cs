// Stand-in for Unity's object model: Object, GameObject, Component, Behaviour, MonoBehaviour and Transform.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Keeps game objects, components and transforms as plain managed objects registered with Host.
    /// Transform stores world position, rotation and scale directly and has no local space, so
    /// moving a parent leaves its children where they are, unlike in Unity.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public enum PrimitiveType { Sphere, Capsule, Cylinder, Cube, Plane, Quad }

    public class Object
    {
        string nameValue = "";
        public virtual string name { get => nameValue; set => nameValue = value; }
        internal bool destroyed;

        static bool Alive(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
        public static implicit operator bool(Object o) => Alive(o);
        public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || (!Alive(a) && !Alive(b));
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object other ? this == other : !Alive(this) && o == null;
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name;

        public static void Destroy(Object obj) { if (obj) Host.destroyQueue.Add(obj); }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go) go.kept = true;
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject src = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            Host.loading++;
            GameObject copy;
            try
            {
                copy = Clone(src, null, map);
                copy.name = src.name + "(Clone)";
                copy.transform.position = position;
                copy.transform.rotation = rotation;
                foreach (var c in map.Values.OfType<Component>().ToList()) Remap(c, map);
            }
            finally { Host.loading--; }
            Host.FlushAwake();
            return original is GameObject ? copy : map[original];
        }

        static GameObject Clone(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(src.name, src.transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes);
            go.tag = src.tag;
            go.activeSelfValue = src.activeSelfValue;
            map[src] = go;
            map[src.transform] = go.transform;
            go.transform.position = src.transform.position;
            go.transform.rotation = src.transform.rotation;
            go.transform.localScale = src.transform.localScale;
            if (src.transform is RectTransform r) { ((RectTransform)go.transform).anchoredPosition = r.anchoredPosition; ((RectTransform)go.transform).sizeDelta = r.sizeDelta; }
            if (parent) go.transform.parent = parent;
            foreach (var c in src.components.Skip(1))
            {
                var c2 = c.CloneFor(go);
                go.components.Add(c2);
                map[c] = c2;
            }
            foreach (Transform child in src.transform.children.ToList()) Clone(child.gameObject, go.transform, map);
            foreach (var c in go.components.OfType<MonoBehaviour>()) Host.Added(c);
            return go;
        }

        // Inspector references inside the copied hierarchy point at the copies, as in Unity.
        static void Remap(Component c, Dictionary<Object, Object> map)
        {
            for (var t = c.GetType(); t != null && t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
                {
                    var v = f.GetValue(c);
                    if (v is Object o && map.TryGetValue(o, out var m)) f.SetValue(c, m);
                    else if (v is UI.Button.ButtonClickedEvent e) f.SetValue(c, e.CloneWith(map));
                }
        }

        public static T FindObjectOfType<T>() where T : Object =>
            Host.Objects.SelectMany(g => g.components).OfType<T>().FirstOrDefault(c => c);
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool activeSelfValue = true;
        internal bool kept;
        internal List<Component> components = new List<Component>();
        public Transform transform { get; }

        public GameObject() : this("New Game Object") { }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            transform.gameObject = this;
            this.components.Add(transform);
            if (!Host.detached) Host.objects.Add(this);
            foreach (var t in components.Where(t => t != typeof(RectTransform) && t != typeof(Transform))) AddComponent(t);
        }

        public GameObject gameObject => this;
        public bool activeSelf => activeSelfValue;
        public bool activeInHierarchy => activeSelfValue && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour mb) Host.Added(mb);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value)
        {
            if (value == activeSelfValue) return;
            bool was = activeInHierarchy;
            activeSelfValue = value;
            if (was != activeInHierarchy) Host.ActivationChanged(this, !was);
        }

        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (var mb in components.OfType<MonoBehaviour>().ToList())
                received |= Host.Send(mb, methodName, value);
            if (!received) Host.Print("SendMessage " + methodName + " has no receiver!");
        }

        public static GameObject Find(string name)
        {
            bool root = name.StartsWith("/");
            if (root) name = name.Substring(1);
            return Host.Objects.FirstOrDefault(g => g.name == name && (!root || g.transform.parent == null));
        }

        /// <summary>
        /// An undefined tag just matches nothing here and gives an empty array, unlike Unity, which
        /// throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Host.Objects.Where(g => g.tag == tag).ToArray();

        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();

        public static GameObject CreatePrimitive(PrimitiveType type)
        {
            // Every primitive gets a MeshRenderer and a BoxCollider whatever its type, whereas
            // Unity adds a MeshFilter and a collider suited to the shape, such as a SphereCollider
            // for a sphere.
            var go = new GameObject(type.ToString(), typeof(MeshRenderer), typeof(BoxCollider));
            go.GetComponent<MeshRenderer>().material = Resources.Load("Default-Material", typeof(Material)) as Material;
            return go;
        }
    }

    public class Component : Object
    {
        GameObject owner;
        public GameObject gameObject { get => owner; internal set => owner = value; }
        public Transform transform => owner.transform;
        public string tag { get => owner.tag; set => owner.tag = value; }
        public override string name { get => owner.name; set => owner.name = value; }
        public T GetComponent<T>() => owner.GetComponent<T>();

        internal virtual Component CloneFor(GameObject go)
        {
            // MemberwiseClone copies every field, including private and non-serialized ones, and
            // the copy shares its lists and arrays with the original, whereas Unity's Instantiate
            // copies only serialized fields and gives the copy its own collections.
            var c = (Component)MemberwiseClone();
            c.owner = go;
            return c;
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// Setting enabled here changes only this field and calls no OnEnable or OnDisable, unlike
        /// Unity.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        internal override Component CloneFor(GameObject go)
        {
            var c = (MonoBehaviour)base.CloneFor(go);
            c.awoken = c.started = false;
            return c;
        }

        public static void print(object message) => Debug.Log(message);

        public Coroutine StartCoroutine(IEnumerator routine) => Host.StartCoroutine(this, routine);

        public void StopCoroutine(IEnumerator routine) => Host.coroutines.RemoveAll(c => c.routine == routine);

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Host.invokes.Add(new Host.Invoke { owner = this, method = methodName, next = Time.time + time, rate = repeatRate });
    }

    public class Transform : Component, IEnumerable
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;
        Transform parentValue;
        internal List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get => parentValue;
            set
            {
                parentValue?.children.Remove(this);
                parentValue = value;
                value?.children.Add(this);
            }
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        /// <summary>
        /// Only direct children are compared by exact name, so a name such as "a/b" is not followed
        /// as a path, unlike Unity's Transform.Find.
        /// </summary>
        public Transform Find(string n) => children.FirstOrDefault(c => c && c.name == n);
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 up => rotation * Vector3.up;
        public Vector3 right => rotation * Vector3.right;

        public void Translate(Vector3 translation) => position += rotation * translation;
        public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
        public void Rotate(float xAngle, float yAngle, float zAngle) => rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            var q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }

        public void LookAt(Transform target) => LookAt(target.position);
        public void LookAt(Vector3 worldPosition)
        {
            if ((worldPosition - position).magnitude > 1e-6f) rotation = Quaternion.LookRotation(worldPosition - position, Vector3.up);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
        public Vector2 sizeDelta;
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal object wait;
        internal int frame;
        internal float until;
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitUntil
    {
        internal Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
    }
}
