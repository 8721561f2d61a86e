// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): not Unity, only the members that the game's scripts and the example call.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        [NonSerialized] internal bool destroyed;
        string objectName = "";

        public virtual string name { get { return objectName; } set { objectName = value; } }
        internal virtual bool Alive { get { return !destroyed; } }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool liveA = a is not null && a.Alive, liveB = b is not null && b.Alive;
            return liveA ? liveB && ReferenceEquals(a, b) : !liveB;
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static T Instantiate<T>(T original) where T : Object
        {
            Transform t = ((GameObject)(Object)original).transform;
            return Instantiate(original, t.position, t.rotation);
        }

        /// <summary>Deep copy of a GameObject with its children and components; references inside the
        /// copied hierarchy point at the copy, references outside it are kept.</summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // Only a GameObject passes this cast; Unity also takes a component, clones its
            // GameObject and returns the matching component of the copy.
            var source = (GameObject)(Object)original;
            var map = new Dictionary<Object, Object>();
            Host.suspended++;
            GameObject copy = CopyTree(source, map);
            foreach (var pair in map)
                if (pair.Key is Component) CopyFields(pair.Key, pair.Value, map);
            copy.name = source.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Host.suspended--;
            Host.Refresh(copy);
            return (T)(Object)copy;
        }

        static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name) { tag = source.tag, self = source.self };
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component c in source.comps)
                if (!(c is Transform)) map[c] = copy.AddComponent(c.GetType());
            foreach (Transform child in source.transform.children)
                CopyTree(child.gameObject, map).transform.SetParent(copy.transform);
            return copy;
        }

        // Public fields of the game's scripts, and the state of the engine's own components.
        static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
        {
            const System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.Instance |
                System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic |
                System.Reflection.BindingFlags.DeclaredOnly;
            // Non-public fields of the game's scripts are skipped even when marked
            // [SerializeField], which Unity's Instantiate copies.
            for (Type type = from.GetType(); type != typeof(Object); type = type.BaseType)
                foreach (var field in type.GetFields(flags))
                    if (!field.IsNotSerialized && (field.IsPublic || type.Assembly == typeof(Object).Assembly))
                        field.SetValue(to, Remap(field.GetValue(from), map));
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out Object copy) ? copy : o;
            if (value is Array array)
            {
                var copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) copy.Add(Remap(item, map));
                return copy;
            }
            return value;
        }

        /// <summary>Takes effect at the end of the current frame.</summary>
        public static void Destroy(Object obj)
        {
            // Only a GameObject is queued; a component passed here stays, whereas Unity removes
            // that component.
            if (obj is GameObject go && go.Alive) Host.doomed.Add(go);
        }

        public static void DontDestroyOnLoad(Object obj)
        {
            ((obj as Component)?.gameObject ?? (GameObject)obj).kept = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in Host.All())
                if (go.activeInHierarchy && go.GetComponent<T>() is T found) return found;
            return null;
        }
    }

    public sealed class GameObject : Object
    {
        [NonSerialized] internal readonly List<Component> comps = new List<Component>();
        [NonSerialized] internal bool self = true, kept;
        public string tag = "Untagged";
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            // Every new GameObject gets a RectTransform here, where Unity gives a plain Transform.
            transform = new RectTransform { go = this };
            comps.Add(transform);
            Host.roots.Add(this);
        }

        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return self; } }
        public bool activeInHierarchy
        {
            get { return self && !destroyed && (transform.up is null || transform.up.gameObject.activeInHierarchy); }
        }
        public bool active { get { return activeInHierarchy; } }

        public void SetActive(bool value)
        {
            if (self == value) return;
            self = value;
            Host.Refresh(this);
        }

        public T GetComponent<T>()
        {
            foreach (Component c in comps)
                if (c is T found) return found;
            return default(T);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        internal Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.go = this;
            comps.Add(c);
            Host.Refresh(this);
            return c;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (GameObject go in Host.All())
                if (go.activeInHierarchy && go.tag == tag) return go;
            return null;
        }
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject go;
        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.transform; } }
        public override string name { get { return go.name; } set { go.name = value; } }
        internal override bool Alive { get { return !destroyed && go.Alive; } }
        public T GetComponent<T>() { return go.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        [NonSerialized] internal bool awoken, isOn, started;
        bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                Host.Refresh(go);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>Runs the named IEnumerator method to its first yield, then a step a frame.</summary>
        public void StartCoroutine(string methodName, object value = null)
        {
            var method = Host.Find(GetType(), methodName);
            if (!gameObject.activeInHierarchy)
            {
                Host.Error(new InvalidOperationException("Coroutine '" + methodName + "' couldn't be started: '" + name + "' is inactive"));
                return;
            }
            object[] args = method.GetParameters().Length == 0 ? null : new[] { value };
            Host.StartRoutine(this, (IEnumerator)method.Invoke(this, args));
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>position is the parent's position plus localPosition times the parents' scale;
    /// rotation is kept as Euler angles and does not turn positions.</summary>
    public class Transform : Component
    {
        [NonSerialized] internal Transform up;
        [NonSerialized] internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Quaternion rotation;

        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        public Transform parent
        {
            get { return up; }
            set
            {
                Vector3 world = position;
                SetParent(value);
                position = world;
                Host.Refresh(go);
            }
        }

        internal void SetParent(Transform newParent)
        {
            if (up is null) Host.roots.Remove(go); else up.children.Remove(this);
            up = newParent;
            if (up is null) Host.roots.Add(go); else up.children.Add(this);
        }

        internal Vector3 lossyScale { get { return up is null ? localScale : Vector3.Scale(up.lossyScale, localScale); } }

        public Vector3 position
        {
            get { return up is null ? localPosition : up.position + Vector3.Scale(localPosition, up.lossyScale); }
            set
            {
                if (up is null) { localPosition = value; return; }
                Vector3 offset = value - up.position, scale = up.lossyScale;
                localPosition = new Vector3(offset.x / scale.x, offset.y / scale.y, offset.z / scale.z);
            }
        }

        public void Translate(Vector3 translation) { position += translation; }
        public void Rotate(Vector3 eulers) { rotation.eulerAngles += eulers; }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }
}
