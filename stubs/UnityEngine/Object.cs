// Stand-in for Unity's UnityEngine object model: objects, components, scripts and the attributes the scripts carry.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using Q = System.Numerics.Quaternion;
using V = System.Numerics.Vector3;

namespace UnityEngine
{
    public class Object
    {
        internal string n;
        internal bool destroyed;

        public string name
        {
            get
            {
                Component c = this as Component;
                return c != null ? ((object)c.go != null ? c.go.n : null) : n;
            }
        }

        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }

        // Copies the whole hierarchy; references that point inside it point to the copies.
        public static Object Instantiate(Object original)
        {
            if ((object)original == null)
                throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject src = original as GameObject ?? (original as Component)?.go;
            if (src == null)
            {
                Object o = (Object)original.MemberwiseClone();
                o.destroyed = false;
                return o;
            }
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            EngineLoop.Build(() =>
            {
                Copy(src, null, map).n = src.n + "(Clone)";
                foreach (KeyValuePair<Object, Object> pair in map)
                {
                    Component from = pair.Key as Component;
                    if (from != null)
                        CopyFields(from, (Component)pair.Value, map);
                }
            });
            return map[original];
        }

        static GameObject Copy(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(src.n);
            go.self = src.self;
            map[src] = go;
            map[src.transform] = go.transform;
            go.transform.parent = parent;
            foreach (Component c in src.components)
                if (!(c is Transform))
                    map[c] = go.AddComponent(c.GetType());
            foreach (Transform child in src.transform.kids)
                Copy(child.go, go.transform, map);
            return go;
        }

        // Unity's rule: public or [SerializeField] fields (and the stand-ins' auto-properties) are copied.
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            Transform t0 = from as Transform;
            if (t0 != null)
            {
                Transform t1 = (Transform)to;
                t1.lp = t0.lp; t1.lr = t0.lr; t1.ls = t0.ls;
                return;
            }
            if (from is Behaviour)
                ((Behaviour)to).on = ((Behaviour)from).on;
            for (Type t = from.GetType(); t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField)) || f.IsDefined(typeof(CompilerGeneratedAttribute)))
                        && !f.IsDefined(typeof(NonSerializedAttribute)) && !f.IsInitOnly && !typeof(Delegate).IsAssignableFrom(f.FieldType))
                        f.SetValue(to, Remap(f.GetValue(from), map));
        }

        /// <summary>
        /// Anything that is not a Unity object, a one-dimensional array or a generic list comes
        /// back as the same reference. So an instance of a serializable class is shared by the
        /// original and the clone, whereas Unity's serializer gives the clone its own instance.
        /// </summary>
        static object Remap(object v, Dictionary<Object, Object> map)
        {
            Object o = v as Object;
            if (o != null)
                return map.TryGetValue(o, out Object copy) ? copy : o;
            Array a = v as Array;
            if (a != null && a.Rank == 1)
            {
                Array c = (Array)a.Clone();
                if (!a.GetType().GetElementType().IsValueType)
                    for (int i = 0; i < a.Length; i++)
                        c.SetValue(Remap(a.GetValue(i), map), i);
                return c;
            }
            IList l = v as IList;
            if (l != null && v.GetType().IsGenericType)
            {
                IList c = (IList)Activator.CreateInstance(v.GetType());
                foreach (object e in l)
                    c.Add(Remap(e, map));
                return c;
            }
            return v;
        }

        public static void DestroyImmediate(Object obj)
        {
            GameObject go = obj as GameObject;
            Component c = obj as Component;
            if (go != null && !go.destroyed)
            {
                if (go.activeInHierarchy)
                    EngineLoop.Propagate(go, false);
                go.transform.Detach();
                EngineLoop.Kill(go);
            }
            else if (c != null && !(c is Transform) && !c.destroyed)
            {
                if (c.go.activeInHierarchy)
                    EngineLoop.Sleep(c, true);
                c.go.components.Remove(c);
                c.destroyed = true;
            }
            else if (obj != null)
                obj.destroyed = true;
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.go;
            if (go == null)
                return;
            Transform t = go.transform;
            while (t.p != null)
                t = t.p;
            t.go.keep = true;
        }

        /// <summary>
        /// Only components are searched here, so a type such as GameObject always gives null.
        /// Unity's FindObjectOfType finds any loaded object of the type.
        /// </summary>
        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in GameObject.all)
                if (go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if (c is T)
                            return (T)(object)c;
            return null;
        }

        static bool Alive(Object o) { return (object)o != null && !o.destroyed; }

        // Unity's "object is alive" test: a destroyed object counts as null.
        public static implicit operator bool(Object exists) { return Alive(exists); }
        public static bool operator ==(Object a, Object b) { return Alive(a) == Alive(b) && (!Alive(a) || (object)a == b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
    }

    public class Component : Object
    {
        internal GameObject go;
        internal bool awoken;
        internal bool started;

        /// <summary>
        /// A destroyed component still returns its object here. Unity throws a
        /// MissingReferenceException on this access.
        /// </summary>
        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.transform; } }
        public T GetComponent<T>() { return go.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }
    }

    public class Behaviour : Component
    {
        internal bool on = true;

        public bool enabled
        {
            get { return on; }
            set
            {
                if (on == value)
                    return;
                on = value;
                if (go != null && go.activeInHierarchy)
                {
                    if (value)
                        EngineLoop.Wake(this);
                    else
                        EngineLoop.Sleep(this, false);
                }
            }
        }

        public bool isActiveAndEnabled { get { return on && go != null && go.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Nothing checks whether the object is active. Unity refuses to start a coroutine on an
        /// inactive GameObject and logs an error, while this stub registers and advances it anyway.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine k = new Coroutine();
            k.routine = routine;
            k.owner = this;
            EngineLoop.routines.Add(k);
            EngineLoop.Advance(k);
            return k;
        }

        public void Invoke(string methodName, float time)
        {
            EngineLoop.invokes.Add(new EngineLoop.Call { owner = this, name = methodName, at = EngineLoop.time + time });
        }

        public static void print(object message) { Debug.Log(message); }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool self = true;
        internal bool keep;
        internal bool asset;

        public GameObject(string name) : this(name, false) { }

        // An asset (a loaded prefab) is outside the scene: never active, never found.
        internal GameObject(string name, bool asset)
        {
            n = name;
            this.asset = asset;
            Transform t = new Transform();
            t.go = this;
            components.Add(t);
            if (!asset)
                all.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return self; } }

        public bool activeInHierarchy
        {
            get { return self && !destroyed && !asset && (transform.p == null || transform.p.go.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            self = value;
            EngineLoop.Changed(this, was);
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T)
                    return (T)(object)c;
            return default(T);
        }

        public T GetComponentInChildren<T>()
        {
            T[] found = GetComponentsInChildren<T>();
            return found.Length > 0 ? found[0] : default(T);
        }

        // Unity's rule: inactive objects are skipped.
        public T[] GetComponentsInChildren<T>()
        {
            List<T> list = new List<T>();
            Collect(list);
            return list.ToArray();
        }

        void Collect<T>(List<T> list)
        {
            if (!activeInHierarchy)
                return;
            foreach (Component c in components)
                if (c is T)
                    list.Add((T)(object)c);
            foreach (Transform child in transform.kids)
                child.go.Collect(list);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        /// <summary>
        /// Only the requested type is added here, and RequireComponent's type argument is ignored.
        /// Unity also adds the components that a [RequireComponent] on the type names.
        /// </summary>
        internal Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.go = this;
            components.Add(c);
            if (activeInHierarchy)
                EngineLoop.Wake(c);
            return c;
        }

        // Unity's GameObject.Find, used by the SDK stand-ins that message an object by name.
        public static GameObject Find(string name)
        {
            foreach (GameObject go in all)
                if (go.n == name && go.activeInHierarchy)
                    return go;
            return null;
        }

        public void SendMessage(string methodName, object value)
        {
            bool received = false;
            foreach (Component c in components.ToArray())
                received |= EngineLoop.Send(c, methodName, value);
            // Unity's default RequireReceiver option reports a missing receiver as an error. This
            // stub writes an ordinary log line.
            if (!received)
                Debug.Log("SendMessage " + methodName + " has no receiver!");
        }
    }

    public class Transform : Component
    {
        internal Vector3 lp;
        internal Q lr = Q.Identity;
        internal Vector3 ls = Vector3.one;
        internal Transform p;
        internal readonly List<Transform> kids = new List<Transform>();

        static V N(Vector3 v) { return new V(v.x, v.y, v.z); }
        static Vector3 U(V v) { return new Vector3(v.X, v.Y, v.Z); }
        internal static Vector3 Turn(Q q, Vector3 v) { return U(V.Transform(N(v), q)); }
        static Q Euler(Vector3 e) { return Q.CreateFromYawPitchRoll(e.y * MathF.PI / 180f, e.x * MathF.PI / 180f, e.z * MathF.PI / 180f); }

        internal Q rot
        {
            get { return p == null ? lr : p.rot * lr; }
            set { lr = p == null ? value : Q.Inverse(p.rot) * value; }
        }

        internal Vector3 scale { get { return p == null ? ls : U(N(p.scale) * N(ls)); } }

        // Keeps the world position, rotation and scale, as Unity's parent setter does.
        public Transform parent
        {
            get { return p; }
            set
            {
                bool was = go.activeInHierarchy;
                Vector3 wp = position;
                Q wr = rot;
                Vector3 ws = scale;
                Detach();
                p = value;
                if (value != null)
                    value.kids.Add(this);
                position = wp;
                rot = wr;
                ls = p == null ? ws : U(N(ws) / N(p.scale));
                EngineLoop.Changed(go, was);
            }
        }

        internal void Detach()
        {
            if (p != null)
                p.kids.Remove(this);
            p = null;
        }

        public Vector3 position
        {
            get { return p == null ? lp : p.position + Turn(p.rot, U(N(p.scale) * N(lp))); }
            set { lp = p == null ? value : U(N(Turn(Q.Inverse(p.rot), value - p.position)) / N(p.scale)); }
        }

        public Vector3 localPosition { get { return lp; } set { lp = value; } }
        public Vector3 localScale { get { return ls; } set { ls = value; } }
        public Vector3 eulerAngles { set { rot = Euler(value); } }
        public Vector3 localEulerAngles { set { lr = Euler(value); } }

        public void Rotate(float xAngle, float yAngle, float zAngle) { lr = lr * Euler(new Vector3(xAngle, yAngle, zAngle)); }

        // A zero axis turns nothing, as in Unity.
        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            if (N(axis) == V.Zero)
                return;
            Q q = Q.CreateFromAxisAngle(V.Normalize(N(axis)), angle * MathF.PI / 180f);
            position = point + Turn(q, position - point);
            rot = q * rot;
        }
    }

    public class YieldInstruction
    {
    }

    public class Coroutine : YieldInstruction
    {
        internal IEnumerator routine;
        internal MonoBehaviour owner;
        internal object wait;
        internal double until;
        internal int frame;
        internal bool done;
    }

    public class SerializeField : Attribute
    {
    }

    public class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent) { }
    }

    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }

    public class ExecuteInEditMode : Attribute
    {
    }
}
