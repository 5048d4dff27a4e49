// Stand-in for the Unity engine's player loop and the host's controls: scene builders,
// prefabs, frames of game time, touches and a fresh start. No renderer, no sound output.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        /// <summary>One frame is one fixed step of game time.</summary>
        public const float Step = 0.02f;
        public static TextWriter Out = Console.Out;
        public static bool Quit;
        public static Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        public static Dictionary<string, GameObject> Prefabs = new Dictionary<string, GameObject>();
        internal static List<Action> later = new List<Action>();
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Object> destroyQueue = new List<Object>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static long order;
        internal static int frame;
        internal static bool loading;
        internal static string activeScene = "", pendingScene;
        static Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        public static IEnumerable<GameObject> Objects => objects.Where(o => o && !o.prefab).ToList();

        /// <summary>Forgets every object, scene, prefab, reply and stored preference: a fresh install.</summary>
        public static void Reset()
        {
            foreach (GameObject o in objects) o.destroyed = true;
            objects.Clear();
            later.Clear();
            destroyQueue.Clear();
            coroutines.Clear();
            Scenes.Clear();
            Prefabs.Clear();
            PlayerPrefs.prefs.Clear();
            Input.touchList.Clear();
            Physics.overlaps.Clear();
            DG.Tweening.DOTween.tweens.Clear();
            Photon.Pun.PhotonNetwork.Clear();
            frame = 0;
            Quit = false;
            activeScene = "";
            pendingScene = null;
        }

        /// <summary>Keeps the object and its children outside every scene, as the prefab at path.</summary>
        public static void AddPrefab(string path, GameObject prefab)
        {
            foreach (GameObject o in Subtree(prefab))
            {
                o.prefab = true;
                objects.Remove(o);
            }
            Prefabs[path] = prefab;
        }

        /// <summary>Runs the action at the start of the next frame, as a reply from a service.</summary>
        public static void Later(Action action) { later.Add(action); }

        public static void Load(string scene)
        {
            pendingScene = scene;
            LoadPending();
        }

        /// <summary>Runs frames for that much game time.</summary>
        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / Step) && !Quit; i++) Frame();
        }

        public static void Frame()
        {
            frame++;
            List<Action> due = later;
            later = new List<Action>();
            foreach (Action a in due) Try(a);
            StartPass();
            // FixedUpdate runs exactly once per frame here, while Unity runs it zero or more times
            // per frame to keep its fixed timestep in line with real time.
            foreach (Behaviour b in Behaviours().Where(b => b.live)) Send(b, "FixedUpdate");
            Physics.Step();
            StartPass();
            foreach (Behaviour b in Behaviours().Where(b => b.live)) Send(b, "Update");
            foreach (Coroutine c in coroutines.ToList())
            {
                if (!coroutines.Contains(c)) continue;
                if (!c.owner || !c.owner.gameObject.activeInHierarchy) coroutines.Remove(c);
                else if (c.resumeAt <= Time.time) Resume(c);
            }
            DG.Tweening.DOTween.Tick();
            foreach (Object o in destroyQueue.ToList()) DestroyNow(o);
            destroyQueue.Clear();
            LoadPending();
            Input.Advance();
        }

        public static void Touch(Vector2 position) { Input.touchList.Add(new Touch { position = position, phase = TouchPhase.Began }); }

        public static void MoveTouch(float y)
        {
            for (int i = 0; i < Input.touchList.Count; i++)
            {
                Touch t = Input.touchList[i];
                Input.touchList[i] = new Touch { position = new Vector2(t.position.x, y), phase = TouchPhase.Moved };
            }
        }

        public static void Release()
        {
            for (int i = 0; i < Input.touchList.Count; i++)
            {
                Input.touchList[i] = new Touch { position = Input.touchList[i].position, phase = TouchPhase.Ended };
            }
        }

        static void LoadPending()
        {
            if (pendingScene == null) return;
            string scene = pendingScene;
            pendingScene = null;
            foreach (GameObject o in objects.Where(o => o.transform.parent == null && !o.kept).ToList()) DestroyNow(o);
            Physics.overlaps.Clear();
            activeScene = scene;
            loading = true;
            // A scene name with no builder throws KeyNotFoundException out of Load or Frame. Unity
            // instead logs an error that the scene cannot be loaded.
            try { Scenes[scene](); }
            finally { loading = false; }
            foreach (GameObject o in objects.Where(o => o.transform.parent == null).ToList()) Activate(o);
        }

        static void StartPass()
        {
            foreach (Behaviour b in Behaviours().Where(b => b.live && !b.started))
            {
                b.started = true;
                Send(b, "Start");
            }
        }

        static List<Behaviour> Behaviours() => objects.SelectMany(o => o.components.OfType<Behaviour>()).ToList();

        internal static bool Live(GameObject o) => !loading && !o.prefab && o;

        internal static IEnumerable<GameObject> Subtree(GameObject root)
        {
            yield return root;
            foreach (Transform child in root.transform.children.ToList())
            {
                foreach (GameObject o in Subtree(child.gameObject)) yield return o;
            }
        }

        internal static void Activate(GameObject root)
        {
            foreach (GameObject o in Subtree(root).ToList())
            {
                if (!o.activeInHierarchy || !o) continue;
                foreach (Behaviour b in o.components.OfType<Behaviour>().ToList())
                {
                    if (!b.awoken) Awake(b);
                    if (b.enabled && !b.live && o.activeInHierarchy) Enable(b);
                }
            }
        }

        internal static void Deactivate(GameObject root)
        {
            foreach (GameObject o in Subtree(root).ToList())
            {
                foreach (Behaviour b in o.components.OfType<Behaviour>()) Disable(b);
                coroutines.RemoveAll(c => c.owner.gameObject == o);
            }
        }

        static void Awake(Behaviour b)
        {
            b.awoken = true;
            Send(b, "Awake");
        }

        internal static void Enable(Behaviour b)
        {
            if (!b.awoken) Awake(b);
            b.live = true;
            Send(b, "OnEnable");
        }

        internal static void Disable(Behaviour b)
        {
            if (!b.live) return;
            b.live = false;
            Send(b, "OnDisable");
        }

        static void DestroyNow(Object target)
        {
            if (!target) return;
            if (target is Component c)
            {
                if (c is Behaviour b) Disable(b);
                c.gameObject.components.Remove(c);
                c.destroyed = true;
                return;
            }
            GameObject root = (GameObject)target;
            List<GameObject> all = Subtree(root).ToList();
            Deactivate(root);
            foreach (GameObject o in all)
            {
                foreach (Behaviour b in o.components.OfType<Behaviour>().Where(b => b.awoken)) Send(b, "OnDestroy");
            }
            foreach (GameObject o in all)
            {
                o.destroyed = true;
                foreach (Component part in o.components) part.destroyed = true;
                objects.Remove(o);
            }
            root.transform.parentTransform?.children.Remove(root.transform);
        }

        internal static MethodInfo Message(Type type, string name)
        {
            if (messages.TryGetValue((type, name), out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
            {
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name);
            }
            return messages[(type, name)] = found;
        }

        /// <summary>Calls the message if the behaviour has it; an exception is logged, as Unity does.</summary>
        internal static void Send(Component target, string name, params object[] args)
        {
            MethodInfo m = Message(target.GetType(), name);
            if (m != null) Try(() => m.Invoke(target, m.GetParameters().Length == 0 ? null : args));
        }

        internal static void Try(Action action)
        {
            try { action(); }
            catch (Exception e)
            {
                while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
                Out.WriteLine($"{e.GetType().Name}: {e.Message}");
            }
        }

        internal static void Resume(Coroutine c)
        {
            bool more = false;
            Try(() => more = c.routine.MoveNext());
            if (!more)
            {
                coroutines.Remove(c);
                return;
            }
            // Any yield other than WaitForSeconds, including a nested coroutine or
            // WaitForEndOfFrame, resumes on the next frame. Unity instead waits for the nested
            // routine to finish or for the frame's end.
            c.resumeAt = Time.time + (c.routine.Current is WaitForSeconds w ? w.seconds : Step / 2);
        }
    }
}
