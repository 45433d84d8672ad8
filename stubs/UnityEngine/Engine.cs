// Stand-in for the Unity engine's player loop, for the example and the tests: scenes registered by
// name with the code that builds them, messages called by name as the engine does, Invoke,
// coroutines, Instantiate and Destroy. Each frame is 0.02 s of real time. No rendering, no sound.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Tests")]

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 0.02f;

        /// <summary>The program's screen: every line the game shows goes here.</summary>
        public static TextWriter Out = Console.Out;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static bool building;

        private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        private static readonly List<Timer> timers = new List<Timer>();
        private static readonly List<(Object target, float due)> destructions = new List<(Object, float)>();
        private static readonly Dictionary<(Type, string, Type), MethodInfo> methods = new Dictionary<(Type, string, Type), MethodInfo>();
        private static bool inFrame;
        private static string sceneToLoad;

        private class Timer
        {
            public MonoBehaviour owner;
            public string method;
            public IEnumerator routine;
            public float due;
        }

        internal static void Print(string line) => Out.WriteLine(line);

        public static void RegisterScene(string name, Action build) => scenes[name] = build;

        /// <summary>An object outside the running scene: it gets no messages, no Find sees it, and
        /// Instantiate copies it into the scene.</summary>
        public static GameObject Prefab(string name)
        {
            GameObject prefab = new GameObject(name);
            LeaveScene(prefab);
            return prefab;
        }

        internal static void LeaveScene(GameObject go)
        {
            go.inScene = false;
            objects.Remove(go);
            foreach (Transform child in go.transform.children)
                LeaveScene(child.gameObject);
        }

        public static void LoadLevel(string name)
        {
            if (inFrame)
                sceneToLoad = name;
            else
                Load(name);
        }

        private static void Load(string name)
        {
            // Each load prints a line to Engine.Out, which the tests read, while Unity prints
            // nothing when a scene loads.
            Print("load " + name);
            foreach (GameObject go in objects.Where(o => o.transform.parent is null).ToList())
                DestroyNow(go);
            objects.Clear();
            timers.Clear();
            destructions.Clear();
            Physics2D.contacts.Clear();
            building = true;
            try
            {
                scenes[name]();
            }
            finally
            {
                building = false;
            }
            foreach (GameObject go in objects.ToList())
                Awake(go);
            StartNew();
        }

        /// <summary>A tap at a world point, seen by the next frame.</summary>
        public static void Tap(float x, float y) => Input.Tap(new Vector3(x, y, 0));

        public static void Frame()
        {
            inFrame = true;
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            StartNew();
            // FixedUpdate runs once per frame here, with the same scaled step as Update. Unity
            // runs it on its own fixed timestep, zero or several times a frame, and inside it
            // Time.deltaTime gives the fixed step.
            if (Time.timeScale > 0)
            {
                foreach (MonoBehaviour behaviour in Running())
                    Send(behaviour, "FixedUpdate");
                Physics2D.Step(Time.deltaTime);
            }
            foreach (MonoBehaviour behaviour in Running())
                Send(behaviour, "Update");
            RunTimers();
            foreach (var destruction in destructions.Where(d => d.due <= Time.time).ToList())
            {
                destructions.Remove(destruction);
                DestroyNow(destruction.target);
            }
            Input.NextFrame();
            inFrame = false;
            if (sceneToLoad != null)
            {
                string name = sceneToLoad;
                sceneToLoad = null;
                Load(name);
            }
        }

        /// <summary>Start for each active, enabled behaviour that has not had it yet.</summary>
        private static void StartNew()
        {
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                if (!behaviour.started && behaviour.enabled && behaviour.gameObject.activeInHierarchy && !behaviour.destroyed)
                {
                    behaviour.started = true;
                    Send(behaviour, "Start");
                }
            }
        }

        public static void Quit()
        {
            foreach (MonoBehaviour behaviour in Behaviours())
                Send(behaviour, "OnApplicationQuit");
        }

        internal static IEnumerable<Component> SceneComponents() =>
            objects.ToList().SelectMany(o => o.components.ToList()).Where(c => !c.destroyed);

        private static List<MonoBehaviour> Behaviours() => SceneComponents().OfType<MonoBehaviour>().ToList();

        private static List<MonoBehaviour> Running() =>
            Behaviours().Where(b => b.started && b.enabled && b.gameObject.activeInHierarchy).ToList();

        internal static void Awake(GameObject go)
        {
            if (!go.activeInHierarchy || go.destroyed)
                return;
            foreach (MonoBehaviour behaviour in go.components.OfType<MonoBehaviour>().ToList())
            {
                if (!behaviour.awoken)
                {
                    behaviour.awoken = true;
                    Send(behaviour, "Awake");
                }
            }
            foreach (Transform child in go.transform.children.ToList())
                Awake(child.gameObject);
        }

        /// <summary>Calls a message on the most derived declaration of that name, public or not, as
        /// the engine does; an exception is printed and the frame goes on.</summary>
        internal static void Send(MonoBehaviour target, string message, object argument = null)
        {
            MethodInfo method = Find(target.GetType(), message, argument is Collider2D ? typeof(Collider2D) : null);
            if (method == null)
                return;
            try
            {
                object result = method.Invoke(target, argument == null ? null : new[] { argument });
                if (result is IEnumerator routine)
                    Step(new Timer { owner = target, routine = routine });
            }
            catch (TargetInvocationException e)
            {
                Print("error: " + e.InnerException.GetType().Name + ": " + e.InnerException.Message);
            }
        }

        private static MethodInfo Find(Type type, string name, Type argument)
        {
            var key = (type, name, argument);
            if (!methods.TryGetValue(key, out MethodInfo method))
            {
                Type[] arguments = argument == null ? Type.EmptyTypes : new[] { argument };
                for (Type t = type; method == null && t != null; t = t.BaseType)
                    method = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, arguments, null);
                methods[key] = method;
            }
            return method;
        }

        internal static void Schedule(MonoBehaviour owner, string method, IEnumerator routine, float due) =>
            timers.Add(new Timer { owner = owner, method = method, routine = routine, due = due });

        private static void RunTimers()
        {
            foreach (Timer timer in timers.Where(t => t.due <= Time.time).OrderBy(t => t.due).ToList())
            {
                timers.Remove(timer);
                // Only a destroyed owner stops its timers here. Unity also stops a behaviour's
                // coroutines when its object is deactivated, though an Invoke still fires.
                if (timer.owner.destroyed)
                    continue;
                if (timer.routine != null)
                    Step(timer);
                else
                    Send(timer.owner, timer.method);
            }
        }

        /// <summary>Runs a coroutine to its next yield: WaitForSeconds resumes after that much scaled
        /// time, anything else on the next frame.</summary>
        private static void Step(Timer timer)
        {
            try
            {
                if (!timer.routine.MoveNext())
                    return;
            }
            catch (Exception e)
            {
                Print("error: " + e.GetType().Name + ": " + e.Message);
                return;
            }
            float wait = timer.routine.Current is WaitForSeconds w ? w.seconds : 0f;
            Schedule(timer.owner, null, timer.routine, Time.time + wait);
        }

        internal static void Destroy(Object target, float t)
        {
            if (!(target is null))
                destructions.Add((target, Time.time + t));
        }

        private static void DestroyNow(Object target)
        {
            if (target.destroyed)
                return;
            if (target is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToList())
                    DestroyNow(child.gameObject);
                foreach (Component component in go.components.ToList())
                    DestroyNow(component);
                go.transform.parent?.children.Remove(go.transform);
                objects.Remove(go);
            }
            else if (target is Component component)
            {
                if (component is MonoBehaviour behaviour && behaviour.awoken)
                    Send(behaviour, "OnDestroy");
                component.gameObject.components.Remove(component);
            }
            target.destroyed = true;
        }

        /// <summary>Instantiate: copies the whole hierarchy with new components, their public fields
        /// copied, and references into the original pointed at their copies.</summary>
        internal static Object Copy(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = Clone(source, null, map);
            // Only public fields are copied, so a private field marked SerializeField starts at
            // its default in the copy. Unity's Instantiate copies such fields too, and it copies a
            // serializable class held in a field instead of sharing it.
            foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
            {
                for (Type t = pair.Key.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                        field.SetValue(pair.Value, Remap(field.GetValue(pair.Key), map));
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Awake(copy);
            return map[original];
        }

        private static GameObject Clone(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            // The copy keeps the source's name. Unity appends "(Clone)" to the name of the copied
            // root.
            GameObject go = new GameObject(source.name) { tag = source.tag, activeSelf = source.activeSelf };
            map[source] = go;
            map[source.transform] = go.transform;
            if (parent != null)
                go.transform.parent = parent;
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localAngle = source.transform.localAngle;
            go.transform.localScale = source.transform.localScale;
            foreach (Component component in source.components.Skip(1))
            {
                Component added = (Component)Activator.CreateInstance(component.GetType());
                go.Attach(added);
                map[component] = added;
            }
            foreach (Transform child in source.transform.children)
                Clone(child.gameObject, go.transform, map);
            return go;
        }

        private static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o)
                return map.TryGetValue(o, out Object copy) ? copy : o;
            if (value is Array array)
            {
                Array result = (Array)array.Clone();
                for (int i = 0; i < array.Length; i++)
                    result.SetValue(Remap(array.GetValue(i), map), i);
                return result;
            }
            return value;
        }
    }
}
