// Stand-in for the Unity engine, not Unity's code: objects, components, transforms, Destroy and
// Instantiate, written from what the game's scripts call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public string name;

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b) => Alive(a) ? ReferenceEquals(a, b) : !Alive(b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => base.Equals(o);
        public override int GetHashCode() => base.GetHashCode();
        internal static bool Alive(Object o) => o is not null && !o.destroyed;
        internal Object Clone() => (Object)MemberwiseClone();

        public static void Destroy(Object o) => Destroy(o, 0f);

        // Takes effect at the end of the frame t seconds of scaled time later; a later call never
        // delays an earlier one.
        public static void Destroy(Object o, float t)
        {
            if (o is null) return;
            float due = Time.time + t;
            if (!Host.destroys.TryGetValue(o, out float earlier) || due < earlier) Host.destroys[o] = due;
        }

        public static T Instantiate<T>(T original) where T : Object => Copy(original, null, default);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
            => Copy(original, position, rotation);

        // Copies the object with its children and components; references to parts of the original
        // are pointed at the copy's parts.
        static T Copy<T>(T original, Vector3? position, Quaternion rotation) where T : Object
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = ((original as GameObject) ?? ((Component)(Object)original).gameObject).CopyInto(map, null);
            if (position.HasValue)
            {
                copy.transform.position = position.Value;
                copy.transform.rotation = rotation;
            }
            foreach (var c in map.Values.OfType<Component>())
                for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.GetValue(c) is Object o && map.TryGetValue(o, out var part)) f.SetValue(c, part);
            return (T)map[original];
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new();
        string _tag = "Untagged";
        public int layer;
        public Transform transform { get; }

        // A new object joins the scene, as in Unity.
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.scene.Add(this);
        }

        public string tag { get => _tag; set => _tag = Settings.Tag(value); }
        public bool CompareTag(string tag) => Settings.Tag(tag) == _tag;

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { go = this };
            // Like Unity's serializer, public lists start empty.
            foreach (var f in typeof(T).GetFields())
                if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>) && f.GetValue(c) == null)
                    f.SetValue(c, Activator.CreateInstance(f.FieldType));
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponentsInChildren<T>() => Tree().SelectMany(g => g.components.OfType<T>()).ToArray();
        internal IEnumerable<GameObject> Tree() => transform.children.SelectMany(c => c.gameObject.Tree()).Prepend(this);

        public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);
        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            Settings.Tag(tag);
            return Host.scene.Where(g => g._tag == tag).ToArray();
        }

        internal GameObject CopyInto(Dictionary<Object, Object> map, Transform parent)
        {
            var g = new GameObject(parent is null ? name + "(Clone)" : name) { _tag = _tag, layer = layer };
            map[this] = g;
            map[transform] = g.transform;
            if (parent is null)
            {
                g.transform.position = transform.position;
                g.transform.rotation = transform.rotation;
            }
            else
            {
                g.transform.parent = parent;
                g.transform.localPosition = transform.localPosition;
                g.transform.localRotation = transform.localRotation;
            }
            foreach (var c in components.Where(c => c is not Transform))
            {
                var k = (Component)c.Clone();
                k.go = g;
                k.Copied();
                g.components.Add(k);
                map[c] = k;
            }
            foreach (var child in transform.children.ToList()) child.gameObject.CopyInto(map, g.transform);
            return g;
        }
    }

    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject => go;
        public Transform transform => go.transform;
        public bool CompareTag(string tag) => go.CompareTag(tag);
        public T GetComponent<T>() => go.GetComponent<T>();
        public T[] GetComponentsInChildren<T>() => go.GetComponentsInChildren<T>();
        internal virtual void Copied() { }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        internal bool started;
        internal override void Copied() => started = false;
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0f);

        public void InvokeRepeating(string methodName, float time, float repeatRate)
            => Host.invokes.Add(new Host.Call { target = this, method = methodName, time = Time.time + time, rate = repeatRate });

        public bool IsInvoking(string methodName) => Host.invokes.Any(c => ReferenceEquals(c.target, this) && c.method == methodName);
        public void CancelInvoke(string methodName) => Host.invokes.RemoveAll(c => ReferenceEquals(c.target, this) && c.method == methodName);
    }

    public class Transform : Component
    {
        Transform _parent;
        internal readonly List<Transform> children = new();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        // Setting the parent keeps the world position and rotation.
        public Transform parent
        {
            get => _parent;
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                _parent?.children.Remove(this);
                _parent = value;
                value?.children.Add(this);
                position = p;
                rotation = r;
            }
        }

        public Vector3 position
        {
            get => _parent is null ? localPosition : _parent.position + _parent.rotation * localPosition;
            set => localPosition = _parent is null ? value : Quaternion.Inverse(_parent.rotation) * (value - _parent.position);
        }

        public Quaternion rotation
        {
            get => _parent is null ? localRotation : _parent.rotation * localRotation;
            set => localRotation = _parent is null ? value : Quaternion.Inverse(_parent.rotation) * value;
        }

        public Vector3 forward => rotation * Vector3.forward;
        public void Rotate(float xAngle, float yAngle, float zAngle) => localRotation *= Quaternion.Euler(xAngle, yAngle, zAngle);
        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;

        public void LookAt(Transform target)
        {
            Vector3 d = target.position - position;
            if (d != Vector3.zero) rotation = Quaternion.LookRotation(d);
        }
    }

    public class UnityException : Exception
    {
        public UnityException(string message) : base(message) { }
    }

    public class PropertyAttribute : Attribute { }

    public class TooltipAttribute : PropertyAttribute
    {
        public readonly string tooltip;
        public TooltipAttribute(string tooltip) => this.tooltip = tooltip;
    }

    public sealed class ExecuteInEditMode : Attribute { }
}
