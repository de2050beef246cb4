// Stand-in for the engine's frame loop and services: the scene's objects, Time, Screen,
// Application.targetFrameRate, Debug (one line on standard output), PlayerPrefs (kept in
// PlayerPrefs.json in the working directory) and LayerMask (Unity's built-in layers plus the
// project's own list in ProjectSettings/Layers.json).
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{
    internal static class Scene
    {
        public static readonly List<GameObject> roots = new List<GameObject>();
        public static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        public static readonly List<Collider2D> colliders = new List<Collider2D>();
        public static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly List<KeyValuePair<Object, float>> pendingDestroy = new List<KeyValuePair<Object, float>>();
        public static int frame;

        public static void Register(Component c)
        {
            if (c is MonoBehaviour mb) behaviours.Add(mb);
            if (c is Collider2D col) colliders.Add(col);
        }

        public static void Awake(Component c)
        {
            if (c is MonoBehaviour mb && !mb.awoken && !mb.destroyed)
            {
                mb.awoken = true;
                Messages.Send(mb, "Awake");
            }
        }

        /// <summary>Awake on every component not yet awoken, parents before children.</summary>
        public static void AwakeHierarchy(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            foreach (var c in go.components.ToArray()) Awake(c);
            foreach (var child in go.m_Transform.children.ToArray()) AwakeHierarchy(child.gameObject);
        }

        public static bool Live(MonoBehaviour b)
        {
            return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;
        }

        public static void ScheduleDestroy(Object obj, float delay)
        {
            pendingDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        public static void Frame()
        {
            frame++;
            // Every frame lasts exactly one step of targetFrameRate, so deltaTime, time and
            // realtimeSinceStartup advance by fixed amounts; Unity measures them from the real
            // clock.
            float dt = 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 30);
            Time.deltaTime = dt;
            Time.unscaledDeltaTime = dt;
            Time.time += dt;
            Time.realtimeSinceStartup += dt;

            var snapshot = behaviours.ToArray();
            foreach (var b in snapshot)
            {
                if (!b.started && Live(b))
                {
                    b.started = true;
                    Messages.Send(b, "Start");
                }
            }
            foreach (var b in snapshot)
                if (b.started && Live(b)) Messages.Send(b, "Update");

            foreach (var co in coroutines.ToArray())
            {
                if (Stopped(co)) continue;
                if (!co.atEndOfFrame && co.steppedFrame != frame && Time.time >= co.resumeAt - 1e-4f) co.Step();
            }
            foreach (var b in behaviours.ToArray())
                if (b.invocations.Count > 0) b.RunInvocations();
            DG.Tweening.DOTween.Tick(dt);
            foreach (var co in coroutines.ToArray())
                if (!Stopped(co) && co.atEndOfFrame) co.Step();
            EndOfFrame();
        }

        private static bool Stopped(Coroutine co)
        {
            if (!co.done && (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy)) co.done = true;
            return co.done;
        }

        /// <summary>Destroys what is due, then forgets what has gone.</summary>
        public static void EndOfFrame()
        {
            var due = pendingDestroy.FindAll(p => p.Value <= Time.time + 1e-4f);
            pendingDestroy.RemoveAll(p => p.Value <= Time.time + 1e-4f);
            foreach (var p in due) DestroyNow(p.Key);
            coroutines.RemoveAll(co => co.done);
            behaviours.RemoveAll(b => b.destroyed);
            colliders.RemoveAll(c => c.destroyed);
        }

        public static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                var parent = go.m_Transform.m_Parent;
                if (parent != null) parent.children.Remove(go.m_Transform);
                else roots.Remove(go);
                MarkDestroyed(go);
            }
            else if (obj is Component c)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        private static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            foreach (var c in go.components) c.destroyed = true;
            foreach (var child in go.m_Transform.children) MarkDestroyed(child.gameObject);
        }

        /// <summary>Forgets every object and timer, as a new start of the program would.</summary>
        public static void Clear()
        {
            foreach (var go in roots.ToArray()) MarkDestroyed(go);
            roots.Clear();
            behaviours.Clear();
            colliders.Clear();
            coroutines.Clear();
            pendingDestroy.Clear();
            frame = 0;
            Time.time = 0;
            Time.realtimeSinceStartup = 0;
            Application.targetFrameRate = -1;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; } = 1f / 30;
        public static float unscaledDeltaTime { get; internal set; } = 1f / 30;
        public static float time { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
    }

    public static class Screen
    {
        /// <summary>
        /// The screen size is fixed here; Unity reports the size of the actual display or window.
        /// </summary>
        public static int width { get { return 1080; } }
        public static int height { get { return 1920; } }
    }

    public static class Application
    {
        /// <summary>Sets the frame step; 30 frames a second until set.</summary>
        public static int targetFrameRate { get; set; } = -1;
    }

    public static class Debug
    {
        internal static readonly List<string> errors = new List<string>();

        public static void Log(object message)
        {
            Console.Out.WriteLine(message);
        }

        public static void LogError(object message)
        {
            errors.Add(message + "");
            Console.Out.WriteLine("Error: " + message);
        }

        public static void LogException(Exception exception)
        {
            LogError(exception);
        }
    }

    public static class PlayerPrefs
    {
        private static Dictionary<string, string> data;

        private static string FilePath { get { return Path.Combine(Directory.GetCurrentDirectory(), "PlayerPrefs.json"); } }

        private static Dictionary<string, string> Data
        {
            get
            {
                if (data == null)
                {
                    data = File.Exists(FilePath)
                        ? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(FilePath))
                        : new Dictionary<string, string>();
                }
                return data;
            }
        }

        public static bool HasKey(string key) { return Data.ContainsKey(key); }

        public static string GetString(string key, string defaultValue = "")
        {
            return Data.TryGetValue(key, out var value) ? value : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Data[key] = value;
            // Every SetString rewrites the whole file at once; Unity keeps changes in memory and
            // writes them on PlayerPrefs.Save or when the application quits.
            File.WriteAllText(FilePath, JsonConvert.SerializeObject(Data, Formatting.Indented));
        }

        public static void DeleteAll()
        {
            data = new Dictionary<string, string>();
            if (File.Exists(FilePath)) File.Delete(FilePath);
        }
    }

    public static class LayerMask
    {
        private static Dictionary<string, int> layers;

        private static Dictionary<string, int> Layers
        {
            get
            {
                if (layers == null)
                {
                    layers = new Dictionary<string, int> { { "Default", 0 }, { "TransparentFX", 1 }, { "Ignore Raycast", 2 }, { "Water", 4 }, { "UI", 5 } };
                    var path = Path.Combine(AppContext.BaseDirectory, "ProjectSettings", "Layers.json");
                    foreach (var entry in JsonConvert.DeserializeObject<Dictionary<string, int>>(File.ReadAllText(path)))
                        layers[entry.Key] = entry.Value;
                }
                return layers;
            }
        }

        public static int NameToLayer(string layerName)
        {
            return Layers.TryGetValue(layerName, out var layer) ? layer : -1;
        }

        public static int GetMask(params string[] layerNames)
        {
            int mask = 0;
            foreach (var n in layerNames)
            {
                int layer = NameToLayer(n);
                if (layer >= 0) mask |= 1 << layer;
            }
            return mask;
        }
    }
}
