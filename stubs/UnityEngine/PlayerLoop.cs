// Stand-in for the Unity player's loop: the registry of objects, their life cycle, destruction, scene loading and the frame that the host steps.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Behaviour> behaviours = new List<Behaviour>();
        private static readonly List<Behaviour> pendingAwake = new List<Behaviour>();
        private static readonly List<KeyValuePair<Object, float>> toDestroy = new List<KeyValuePair<Object, float>>();
        private static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
        internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
        private static int buildDepth;
        private static int pendingLevel = -1;

        public static int frameCount { get; private set; }

        public static bool QuitRequested { get; internal set; }

        // Input libraries deliver the host's finger and keys here, before the scripts' Update.
        public static event Action EarlyUpdate;

        // Scenes are numbered in the order they are added, as in the build settings.
        public static int AddScene(string name, Action build)
        {
            scenes.Add(new KeyValuePair<string, Action>(name, build));
            return scenes.Count - 1;
        }

        internal static int SceneIndex(string name)
        {
            int index = scenes.FindIndex(s => s.Key == name);
            if (index < 0)
            {
                throw new ArgumentException("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
            }
            return index;
        }

        // A prefab: an asset that is never found, updated or awoken until it is instantiated.
        public static GameObject Prefab(string name)
        {
            GameObject go = new GameObject(name);
            go.asset = true;
            go.assetCached = true;
            return go;
        }

        public static void Boot(int sceneIndex)
        {
            Load(sceneIndex, false);
        }

        internal static void RequestLoad(int sceneIndex)
        {
            pendingLevel = sceneIndex;
        }

        public static void Frame()
        {
            frameCount++;
            Time.BeginFrame();
            RunStarts();
            Physics.Step();
            EarlyUpdate?.Invoke();
            CallAll("Update");
            Coroutines.ResumeAfterUpdate();
            CallAll("LateUpdate");
            Coroutines.ResumeAtEndOfFrame();
            DestroyDue();
            foreach (AsyncOperation op in loads)
            {
                op.progress = Math.Min(0.9f, op.progress + 0.3f);
                if (op.progress >= 0.9f && op.allowSceneActivation && pendingLevel < 0)
                {
                    pendingLevel = op.sceneIndex;
                }
            }
            if (pendingLevel >= 0)
            {
                int level = pendingLevel;
                pendingLevel = -1;
                Load(level, true);
            }
            Input.EndFrame();
        }

        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds / Time.FrameStep);
            for (int i = 0; i < frames && !QuitRequested; i++)
            {
                Frame();
            }
        }

        private static void Load(int index, bool announce)
        {
            foreach (GameObject go in objects.ToArray())
            {
                if (!go.destroyed && !go.keep && !go.asset && go.transform.parent == null)
                {
                    DestroyNow(go);
                }
            }
            foreach (AsyncOperation op in loads)
            {
                op.isDone = true;
                op.progress = 1f;
            }
            loads.Clear();
            Application.loadedLevel = index;
            Application.loadedLevelName = scenes[index].Key;
            Time.LevelLoaded();
            buildDepth++;
            try
            {
                scenes[index].Value();
            }
            finally
            {
                buildDepth--;
            }
            AwakePending();
            if (announce)
            {
                Messages.Broadcast("OnLevelWasLoaded", index);
            }
        }

        internal static void Register(GameObject go)
        {
            objects.Add(go);
        }

        internal static void Added(Component c)
        {
            if (c is Behaviour b)
            {
                behaviours.Add(b);
                TryAwake(b);
            }
        }

        private static void TryAwake(Behaviour b)
        {
            if (b.awoken || b.destroyed || b.gameObject.assetCached)
            {
                return;
            }
            if (buildDepth > 0 || !b.gameObject.Live)
            {
                if (!pendingAwake.Contains(b))
                {
                    pendingAwake.Add(b);
                }
                return;
            }
            pendingAwake.Remove(b);
            b.awoken = true;
            Messages.Call(b, "Awake");
            if (b.enabled && !b.destroyed && b.gameObject.Live)
            {
                Messages.Call(b, "OnEnable");
            }
        }

        internal static void AwakePending()
        {
            foreach (Behaviour b in pendingAwake.ToArray())
            {
                TryAwake(b);
            }
        }

        // Recomputes activeInHierarchy (and whether it is part of a prefab) below go, sending Awake, OnEnable and OnDisable as they change.
        internal static void RefreshActive(GameObject go)
        {
            Transform parent = go.transform.parent;
            bool active = go.activeSelfValue && (parent == null || parent.gameObject.activeCached);
            bool asset = parent == null ? go.asset : parent.gameObject.assetCached;
            if (active == go.activeCached && asset == go.assetCached)
            {
                return;
            }
            bool wasLive = go.Live;
            go.activeCached = active;
            go.assetCached = asset;
            foreach (Component c in go.components.ToArray())
            {
                if (!(c is Behaviour b) || b.destroyed)
                {
                    continue;
                }
                if (go.Live && !b.awoken)
                {
                    TryAwake(b);
                }
                else if (go.Live && !wasLive && b.enabled)
                {
                    Messages.Call(b, "OnEnable");
                }
                else if (!go.Live && wasLive && b.awoken)
                {
                    if (b.enabled)
                    {
                        Messages.Call(b, "OnDisable");
                    }
                    if (b is MonoBehaviour mb)
                    {
                        Coroutines.StopAll(mb);
                    }
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                RefreshActive(child.gameObject);
            }
        }

        private static void RunStarts()
        {
            bool startedAny = true;
            while (startedAny)
            {
                startedAny = false;
                foreach (Behaviour b in behaviours.ToArray())
                {
                    if (b.awoken && !b.started && b.enabled && !b.destroyed && b.gameObject.Live)
                    {
                        b.started = true;
                        startedAny = true;
                        Messages.Call(b, "Start");
                    }
                }
            }
        }

        private static void CallAll(string message)
        {
            foreach (Behaviour b in behaviours.ToArray())
            {
                if (b.started && b.enabled && !b.destroyed && b.gameObject.Live && !Dying(b))
                {
                    Messages.Call(b, message);
                }
            }
        }

        internal static List<GameObject> LiveObjects()
        {
            return objects.FindAll(go => go.Live);
        }

        // Newest first, as Unity's Find calls tend to return them.
        internal static List<Object> FindAll(Type type)
        {
            List<Object> found = new List<Object>();
            for (int i = objects.Count - 1; i >= 0; i--)
            {
                GameObject go = objects[i];
                if (!go.Live)
                {
                    continue;
                }
                if (type.IsInstanceOfType(go))
                {
                    found.Add(go);
                }
                foreach (Component c in go.components)
                {
                    if (!c.destroyed && type.IsInstanceOfType(c))
                    {
                        found.Add(c);
                    }
                }
            }
            return found;
        }

        internal static void QueueDestroy(Object obj, float delay)
        {
            if (obj != null)
            {
                toDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
            }
        }

        // Destroyed at the end of this frame (with its object or a parent): it gets no more Update, as the host's taps come before the scripts' Update.
        private static bool Dying(Behaviour b)
        {
            for (Transform t = b.transform; t != null; t = t.parent)
            {
                if (DueNow(t.gameObject))
                {
                    return true;
                }
            }
            return DueNow(b);
        }

        private static bool DueNow(Object obj)
        {
            return toDestroy.Exists(d => d.Value <= Time.time && ReferenceEquals(d.Key, obj));
        }

        private static void DestroyDue()
        {
            List<KeyValuePair<Object, float>> due;
            while ((due = toDestroy.FindAll(d => d.Value <= Time.time)).Count > 0)
            {
                toDestroy.RemoveAll(d => d.Value <= Time.time);
                foreach (KeyValuePair<Object, float> d in due)
                {
                    DestroyNow(d.Key);
                }
            }
            objects.RemoveAll(go => go.destroyed);
            behaviours.RemoveAll(b => b.destroyed);
            pendingAwake.RemoveAll(b => b.destroyed);
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj == null)
            {
                return;
            }
            if (obj is GameObject go)
            {
                List<GameObject> all = new List<GameObject>();
                CollectTree(go, all);
                foreach (GameObject g in all)
                {
                    Retire(g.components.ToArray(), g.Live);
                }
                foreach (GameObject g in all)
                {
                    g.destroyed = true;
                    g.components.ForEach(c => c.destroyed = true);
                }
                go.transform.parent?.children.Remove(go.transform);
            }
            else if (obj is Transform)
            {
                Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
            }
            else if (obj is Component c)
            {
                Retire(new[] { c }, c.gameObject.Live);
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else
            {
                obj.destroyed = true;
            }
        }

        private static void CollectTree(GameObject go, List<GameObject> all)
        {
            all.Add(go);
            foreach (Transform child in go.transform.children)
            {
                CollectTree(child.gameObject, all);
            }
        }

        private static void Retire(Component[] components, bool live)
        {
            foreach (Component c in components)
            {
                if (c is Behaviour b && b.awoken && !b.destroyed)
                {
                    if (live && b.enabled)
                    {
                        Messages.Call(b, "OnDisable");
                    }
                    Messages.Call(b, "OnDestroy");
                    if (b is MonoBehaviour mb)
                    {
                        Coroutines.StopAll(mb);
                    }
                }
            }
        }
    }
}
