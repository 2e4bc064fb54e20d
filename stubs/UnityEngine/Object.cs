// Stand-in for the Unity engine: objects, components and behaviours, with only the members the
// game's scripts call. The frame loop that drives them is in Engine.cs.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static implicit operator bool(Object o) { return o != null && !o.destroyed; }

        /// <summary>A deep copy of a GameObject's tree, or of a lone object; references into the copied tree point into the copy.</summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            // Only a GameObject can be copied here: any other object leaves go null, and the next
            // line throws. Unity can also instantiate a component, copying its whole object and
            // returning the copy's component.
            GameObject go = original as GameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = go.CloneTree(map, null);
            foreach (Object o in map.Values) o.Remap(map);
            copy.name = go.name + "(Clone)";
            if (!Engine.loading && copy.activeInHierarchy) copy.Activate();
            return copy as T;
        }

        /// <summary>The first script of that type on an active object.</summary>
        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in Engine.objects)
                if (go.activeInHierarchy)
                    foreach (Component c in go.components) if (c is T t) return t;
            return null;
        }

        public static void Destroy(Object obj)
        {
            // Destroying a component here queues its whole GameObject for removal, unlike Unity,
            // which removes only that component.
            GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
            if (go != null) Engine.destroyQueue.Add(go);
        }

        internal Object Copy() { return (Object)MemberwiseClone(); }

        /// <summary>Points every Object field (and Object array or event) of this copy at the copy of what it named.</summary>
        internal virtual void Remap(Dictionary<Object, Object> map)
        {
            for (Type t = GetType(); t != typeof(Object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(this);
                    if (v is Object o && map.TryGetValue(o, out Object m)) f.SetValue(this, m);
                    else if (v is Object[] arr && f.FieldType.IsArray)
                    {
                        Array na = (Array)arr.Clone();
                        for (int i = 0; i < na.Length; i++)
                            if (na.GetValue(i) is Object e && map.TryGetValue(e, out Object me)) na.SetValue(me, i);
                        f.SetValue(this, na);
                    }
                    else if (v is UnityEventBase ev) f.SetValue(this, ev.CopyFor(map));
                }
            }
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfValue = true;
        internal bool awoken;
        public Transform transform { get; private set; }

        public GameObject(string name) : this(name, typeof(Transform)) { }

        /// <summary>A RectTransform among the types makes it a UI object.</summary>
        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            awoken = !Engine.loading;
            bool rect = Array.IndexOf(types, typeof(RectTransform)) >= 0;
            transform = rect ? new RectTransform() : new Transform();
            transform.gameObject = this;
            components.Add(transform);
            Engine.objects.Add(this);
            foreach (Type t in types)
                if (t != typeof(Transform) && t != typeof(RectTransform)) AddComponent(t);
        }

        GameObject() { }

        public bool activeSelf { get { return activeSelfValue; } }
        public bool activeInHierarchy
        {
            get { return !destroyed && activeSelfValue && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (activeSelfValue == value) return;
            bool parentActive = transform.parent == null || transform.parent.gameObject.activeInHierarchy;
            if (!parentActive || Engine.loading) { activeSelfValue = value; return; }
            if (value) { activeSelfValue = true; Activate(); }
            else { Deactivate(); activeSelfValue = false; }
        }

        /// <summary>Awake on the first activation, then OnEnable, down the tree of active objects.</summary>
        internal void Activate()
        {
            if (!activeSelfValue || destroyed) return;
            bool first = !awoken;
            awoken = true;
            foreach (Component c in components.ToArray())
            {
                if (first) c.Send("Awake");
                if (c is Behaviour b && b.enabled) c.Send("OnEnable");
            }
            foreach (Transform child in transform.children.ToArray()) child.gameObject.Activate();
        }

        internal void Deactivate()
        {
            if (!activeSelfValue || !awoken) return;
            foreach (Transform child in transform.children.ToArray()) child.gameObject.Deactivate();
            foreach (Component c in components.ToArray())
                if (c is Behaviour b && b.enabled) c.Send("OnDisable");
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components) if (c is T t) return t;
            return default(T);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            if (!Engine.loading && awoken && activeInHierarchy)
            {
                c.Send("Awake");
                if (c is Behaviour b && b.enabled) c.Send("OnEnable");
            }
            return c;
        }

        /// <summary>The first active object of that name.</summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject go in Engine.objects)
                if (go.name == name && go.activeInHierarchy) return go;
            return null;
        }

        internal GameObject CloneTree(Dictionary<Object, Object> map, Transform parent)
        {
            var copy = new GameObject { name = name, activeSelfValue = activeSelfValue };
            map[this] = copy;
            Engine.objects.Add(copy);
            foreach (Component c in components)
            {
                Component cc = (Component)c.Copy();
                cc.gameObject = copy;
                map[c] = cc;
                copy.components.Add(cc);
                if (c == transform)
                {
                    copy.transform = (Transform)cc;
                    copy.transform.children = new List<Transform>();
                    copy.transform.parentValue = null;
                    copy.transform.SetParentInternal(parent);
                }
            }
            foreach (Transform child in transform.children) child.gameObject.CloneTree(map, copy.transform);
            return copy;
        }

        internal override void Remap(Dictionary<Object, Object> map) { }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject != null ? gameObject.name : base.name; } set { if (gameObject != null) gameObject.name = value; else base.name = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal static MethodInfo FindMethod(Type type, string method)
        {
            if (!methods.TryGetValue((type, method), out MethodInfo m))
            {
                for (Type t = type; t != null && m == null; t = t.BaseType)
                    m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                methods[(type, method)] = m;
            }
            return m;
        }

        /// <summary>Calls a message by name if this script has it; an exception is logged and the frame goes on.</summary>
        internal void Send(string method)
        {
            MethodInfo m = FindMethod(GetType(), method);
            if (m == null) return;
            try { m.Invoke(this, null); }
            catch (TargetInvocationException e) { Engine.LogException(GetType().Name + "." + method, e.InnerException); }
        }
    }

    public class Behaviour : Component
    {
        bool enabledValue = true;
        public bool enabled
        {
            get { return enabledValue; }
            set
            {
                if (enabledValue == value) return;
                enabledValue = value;
                if (gameObject != null && gameObject.awoken && gameObject.activeInHierarchy && !Engine.loading)
                    Send(value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>Calls the named method after that many seconds of game time.</summary>
        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add(new Engine.Pending { target = this, method = methodName, due = Engine.gameTime + time, order = Engine.invokeOrder++ });
        }
    }

    public class Transform : Component
    {
        internal List<Transform> children = new List<Transform>();
        internal Transform parentValue;
        /// <summary>
        /// position is a plain field that parenting never changes. In Unity, moving a parent also
        /// moves the world position of its children.
        /// </summary>
        public Vector3 position;
        public Vector3 localScale = Vector3.one;

        public Transform parent { get { return parentValue; } set { SetParentInternal(value); } }

        internal void SetParentInternal(Transform value)
        {
            if (parentValue != null) parentValue.children.Remove(this);
            parentValue = value;
            if (value != null) value.children.Add(this);
        }

        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        /// <summary>The copy's parent and children are set as the tree is copied.</summary>
        internal override void Remap(Dictionary<Object, Object> map) { }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
    }

    public class Sprite : Object
    {
        /// <summary>A blank placeholder that only carries its name.</summary>
        public Sprite(string name) { this.name = name; }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public bool enabled = true;
        public int sortingOrder;
        public bool flipX;
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    /// <summary>Nothing is played here.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        /// <summary>
        /// Play and Stop do nothing here; Unity starts or stops the clip through the audio system.
        /// </summary>
        public void Play() { }
        public void Stop() { }
    }

    /// <summary>
    /// Runs one clip while enabled; when it ends, the clip's animation event (a method name) is sent to
    /// the object's scripts, and the clip starts again. Bools are kept for the states that read them.
    /// </summary>
    public class Animator : Behaviour
    {
        public float clipLength = 1f;
        public string clipEndEvent;
        float clipTime;
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { return bools.TryGetValue(name, out bool v) && v; }

        /// <summary>
        /// Only the one clip and its end event run here. Unity's Animator drives a state machine
        /// whose transitions can read these bools, but nothing here acts on them.
        /// </summary>
        internal void Tick(float dt)
        {
            if (clipEndEvent == null) return;
            clipTime += dt;
            if (clipTime < clipLength) return;
            clipTime = 0;
            foreach (Component c in gameObject.components.ToArray())
                if (c is MonoBehaviour) c.Send(clipEndEvent);
        }
    }

    /// <summary>A box of the given size around the object's position.</summary>
    public class Collider2D : Behaviour
    {
        public Vector2 size = new Vector2(0.9f, 0.9f);

        public bool OverlapPoint(Vector2 point)
        {
            Vector3 p = transform.position;
            // The test is an axis-aligned box that ignores rotation and scale, unlike Unity, where
            // OverlapPoint uses the collider's actual shape.
            return Math.Abs(point.x - p.x) <= size.x / 2 && Math.Abs(point.y - p.y) <= size.y / 2;
        }
    }

    public class Camera
    {
        /// <summary>
        /// main is one fixed Camera whose ScreenToWorldPoint returns the screen point unchanged.
        /// Unity finds the camera tagged MainCamera and converts the point through that camera's
        /// projection.
        /// </summary>
        public static Camera main { get; } = new Camera();

        /// <summary>The screen here is laid out in world units.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
    }
}
