// Stand-in for Unity's player loop (stand-in only API): frames, lifecycle messages, coroutines, Invoke and scene loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class EngineLoop
    {
        internal class Call
        {
            public MonoBehaviour owner;
            public string name;
            public double at;
        }

        const float FixedStep = 0.02f;
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static readonly List<Call> invokes = new List<Call>();
        internal static readonly List<KeyValuePair<string, AsyncOperation>> loads = new List<KeyValuePair<string, AsyncOperation>>();
        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo> methods = new Dictionary<KeyValuePair<Type, string>, MethodInfo>();
        internal static double time;
        static double fixedTime;
        internal static int frame;
        internal static bool quit;
        internal static bool endOfFrame;
        static int building;

        // One frame: scene loads, Start, FixedUpdate at the fixed step, Update, Invoke timers,
        // coroutines, LateUpdate, OnGUI, then the end of the frame.
        public static void Step(float deltaTime)
        {
            frame++;
            time += deltaTime * Time.timeScale;
            Time.time = (float)time;
            Time.deltaTime = deltaTime * Time.timeScale;
            Input.NextFrame();
            GUILayout.NextFrame();
            while (loads.Count > 0)
            {
                KeyValuePair<string, AsyncOperation> load = loads[0];
                loads.RemoveAt(0);
                Load(load.Key, load.Value);
            }
            Each("Start");
            Time.deltaTime = FixedStep * Time.timeScale;
            // Runs as many fixed steps as the frame's time covers, with no cap; Unity limits a
            // frame's catch-up with Time.maximumDeltaTime.
            while (fixedTime + FixedStep <= time + 1e-6)
            {
                fixedTime += FixedStep;
                Each("FixedUpdate");
            }
            Time.deltaTime = deltaTime * Time.timeScale;
            Each("Update");
            foreach (Call c in invokes.ToArray())
                if (c.at <= time + 1e-6 && invokes.Remove(c) && !c.owner.destroyed)
                    Send(c.owner, c.name);
            Resume(false);
            Each("LateUpdate");
            // OnGUI is sent once a frame; Unity sends it at least twice a frame, for its layout
            // and repaint events, and again for each input event.
            Each("OnGUI");
            endOfFrame = true;
            Resume(true);
            endOfFrame = false;
        }

        // Steps 60 frames a second until the time has passed or Application.Quit is called;
        // while a web request is open the frames keep pace with the clock.
        public static void Run(float seconds)
        {
            quit = false;
            // Frames are exactly 1/60 second of game time whatever the real time; Unity's frame
            // times follow the real clock.
            for (float t = 0f; t < seconds && !quit; t += 1f / 60f)
            {
                Step(1f / 60f);
                if (WWW.pending > 0)
                    System.Threading.Thread.Sleep(16);
            }
        }

        // Forgets every object, timer, coroutine and scene, and starts the clock again.
        public static void Reset()
        {
            foreach (GameObject go in GameObject.all.ToArray())
                Kill(go);
            routines.Clear();
            invokes.Clear();
            loads.Clear();
            scenes.Clear();
            SceneManager.active = "";
            time = fixedTime = 0;
            frame = 0;
            Time.time = Time.deltaTime = 0f;
            quit = false;
        }

        static void Each(string message)
        {
            bool starting = message == "Start";
            foreach (GameObject go in GameObject.all.ToArray())
                foreach (Component c in go.components.ToArray())
                {
                    Behaviour b = c as Behaviour;
                    if (b == null || !b.on || !c.awoken || c.destroyed || !go.activeInHierarchy || c.started != !starting)
                        continue;
                    c.started = true;
                    Send(c, message);
                }
        }

        static void Resume(bool endOfFrame)
        {
            foreach (Coroutine k in routines.ToArray())
                if (!k.done && Ready(k, endOfFrame))
                    Advance(k);
            routines.RemoveAll(k => k.done);
        }

        static bool Ready(Coroutine k, bool endOfFrame)
        {
            object w = k.wait;
            if (w is WaitForEndOfFrame)
                return endOfFrame;
            if (endOfFrame)
                return false;
            if (w is WaitForSeconds)
                return time + 1e-6 >= k.until;
            if (w is WWW)
                return ((WWW)w).isDone;
            if (w is AsyncOperation)
                return ((AsyncOperation)w).isDone;
            if (w is Coroutine)
                return ((Coroutine)w).done;
            return k.frame < frame;
        }

        internal static void Advance(Coroutine k)
        {
            k.frame = frame;
            bool more;
            try
            {
                more = k.routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.Log(e);
                more = false;
            }
            if (!more)
            {
                k.done = true;
                return;
            }
            object w = k.routine.Current;
            if (w is IEnumerator)
                w = k.owner.StartCoroutine((IEnumerator)w);
            if (w is WaitForSeconds)
                k.until = time + ((WaitForSeconds)w).seconds * Time.timeScale;
            k.wait = w;
        }

        static MethodInfo Find(Type type, string name)
        {
            KeyValuePair<Type, string> key = new KeyValuePair<Type, string>(type, name);
            MethodInfo found;
            if (methods.TryGetValue(key, out found))
                return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length <= 1)
                        found = m;
            return methods[key] = found;
        }

        // Calls the component's method of that name, private too; an IEnumerator result runs as a coroutine.
        // As in Unity, an exception is logged and the frame goes on.
        internal static bool Send(Component c, string name, object arg = null)
        {
            MethodInfo m = Find(c.GetType(), name);
            if (m == null)
                return false;
            try
            {
                object result = m.Invoke(c, m.GetParameters().Length == 0 ? null : new object[] { arg });
                if (result is IEnumerator && c is MonoBehaviour)
                    ((MonoBehaviour)c).StartCoroutine((IEnumerator)result);
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException);
            }
            return true;
        }

        // Awake once, then OnEnable, when a component first is (or comes) on an active object.
        // While a scene or copy is being built this waits until the build ends.
        internal static void Wake(Component c)
        {
            if (building > 0 && !c.awoken)
                return;
            if (!c.awoken)
            {
                c.awoken = true;
                Send(c, "Awake");
            }
            Behaviour b = c as Behaviour;
            if (b != null && b.on && !c.destroyed && c.go.activeInHierarchy)
                Send(c, "OnEnable");
        }

        internal static void Sleep(Component c, bool deactivated)
        {
            Behaviour b = c as Behaviour;
            if (b != null && b.on && c.awoken)
                Send(c, "OnDisable");
            if (deactivated)
                foreach (Coroutine k in routines)
                    if (k.owner == c)
                        k.done = true;
        }

        internal static void Changed(GameObject go, bool was)
        {
            if (go.activeInHierarchy != was)
                Propagate(go, !was);
        }

        internal static void Propagate(GameObject go, bool active)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (active)
                    Wake(c);
                else
                    Sleep(c, true);
            }
            foreach (Transform child in go.transform.kids.ToArray())
                if (child.go.self)
                    Propagate(child.go, active);
        }

        /// <summary>
        /// Marks the object and its children destroyed without sending OnDisable or OnDestroy,
        /// which Unity sends to the behaviours of a destroyed object.
        /// </summary>
        internal static void Kill(GameObject go)
        {
            go.destroyed = true;
            GameObject.all.Remove(go);
            foreach (Component c in go.components)
                c.destroyed = true;
            foreach (Transform child in go.transform.kids)
                Kill(child.go);
        }

        // Builds objects as a scene load or Instantiate does: Awake and OnEnable follow the build.
        internal static void Build(Action build)
        {
            building++;
            try
            {
                build();
            }
            finally
            {
                building--;
            }
            if (building > 0)
                return;
            foreach (GameObject go in GameObject.all.ToArray())
                foreach (Component c in go.components.ToArray())
                    if (!c.awoken && !c.destroyed && go.activeInHierarchy)
                        Wake(c);
        }

        static void Load(string name, AsyncOperation op)
        {
            Action build;
            if (!scenes.TryGetValue(name, out build))
                Debug.Log("Scene '" + name + "' couldn't be loaded: it is not registered");
            else
            {
                foreach (GameObject go in GameObject.all.ToArray())
                    if (!go.destroyed && go.transform.p == null && !go.keep)
                        Object.DestroyImmediate(go);
                SceneManager.active = name;
                Build(build);
            }
            // The operation completes even for a scene that was never registered, whereas Unity's
            // LoadSceneAsync returns null for a scene it cannot load.
            op.isDone = true;
        }
    }
}
