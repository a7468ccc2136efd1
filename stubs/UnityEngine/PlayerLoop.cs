// Stand-in for the Unity engine (not Unity): the player loop, time, input, IMGUI and logging.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>Stand-in only: what the host calls to run the scene, one frame at a time.</summary>
    public static class PlayerLoop
    {
        public const float frameTime = 0.125f;

        static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();

        static readonly List<(MonoBehaviour owner, IEnumerator routine, float resumeAt, int frame)> coroutines =
            new List<(MonoBehaviour, IEnumerator, float, int)>();

        static int frameCount;

        /// <summary>Empties the scene and resets time, input and the log, for a new scene.</summary>
        public static void Reset()
        {
            GameObject.scene.Clear();
            scripts.Clear();
            coroutines.Clear();
            Debug.lines.Clear();
            Input.Clear();
            Time.time = 0;
            Time.timeScale = 1;
        }

        /// <summary>A script joins the scene: its Main (UnityScript's code outside functions) runs now.</summary>
        internal static void Load(MonoBehaviour script)
        {
            scripts.Add(script);
            Call(script, "Main");
        }

        /// <summary>Pending Starts, Update, coroutines, OnGUI; the host's input holds for this frame only.</summary>
        public static void Frame()
        {
            frameCount++;
            Time.deltaTime = frameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            try
            {
                for (int i = 0; i < scripts.Count; i++)
                {
                    var script = scripts[i];
                    if (script.started || !Live(script))
                        continue;
                    script.started = true;
                    if (Call(script, "Start") is IEnumerator routine)
                        Step(script, routine);
                }
                Each("Update");
                coroutines.RemoveAll(c => c.owner.gameObject.destroyed);
                var due = coroutines.Where(c => c.resumeAt <= Time.time && c.frame != frameCount).ToList();
                coroutines.RemoveAll(due.Contains);
                foreach (var c in due)
                    if (!c.owner.gameObject.destroyed)
                        Step(c.owner, c.routine);
                Each("OnGUI");
            }
            finally
            {
                Input.Clear();
                scripts.RemoveAll(s => s.gameObject.destroyed);
            }
        }

        static bool Live(MonoBehaviour script) => !script.gameObject.destroyed && script.gameObject.activeSelf;

        static void Each(string method)
        {
            int count = scripts.Count;
            for (int i = 0; i < count; i++)
                if (scripts[i].started && Live(scripts[i]))
                    Call(scripts[i], method);
        }

        static void Step(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
                coroutines.Add((owner, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0), frameCount));
        }

        static object Call(MonoBehaviour script, string name)
        {
            var method = script.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, Type.EmptyTypes);
            return method == null ? null : Call(script, method, null);
        }

        internal static object Call(MonoBehaviour script, MethodInfo method, object[] args)
        {
            return method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Time
    {
        public static float timeScale = 1;

        /// <summary>The frame time times timeScale.</summary>
        public static float deltaTime;

        /// <summary>Scaled game time since the scene loaded.</summary>
        public static float time;
    }

    public enum KeyCode
    {
        Space,
    }

    public static class Input
    {
        static readonly HashSet<string> keys = new HashSet<string>();

        static float? clickX, clickY;

        /// <summary>Stand-in only: the host presses a key ("1", "space") for the next frame.</summary>
        public static void PressKey(string name) => keys.Add(name);

        /// <summary>Stand-in only: the host clicks the left button at a screen point (GUI coordinates).</summary>
        public static void Click(float x, float y)
        {
            clickX = x;
            clickY = y;
        }

        internal static void Clear()
        {
            keys.Clear();
            clickX = clickY = null;
        }

        internal static bool ClickedIn(Rect r) =>
            clickX >= r.x && clickX < r.x + r.width && clickY >= r.y && clickY < r.y + r.height;

        internal static float ClickX => clickX.Value;

        public static bool GetKeyDown(string name) => keys.Contains(name);

        public static bool GetKeyDown(KeyCode key) => GetKeyDown(key.ToString().ToLowerInvariant());

        public static bool GetMouseButtonDown(int button) => button == 0 && clickX.HasValue;
    }

    public static class GUI
    {
        public static bool Button(Rect position, string text) => Input.ClickedIn(position);

        public static bool Button(Rect position, Texture image) => Input.ClickedIn(position);

        public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
        {
            if (!Input.ClickedIn(position))
                return value;
            return leftValue + (Input.ClickX - position.x) / position.width * (rightValue - leftValue);
        }
    }

    public static class Screen
    {
        public static int width => 640;
    }

    public static class Debug
    {
        /// <summary>Stand-in only: what was logged, for the host to print.</summary>
        public static readonly List<string> lines = new List<string>();

        public static void Log(object message) => lines.Add(message?.ToString() ?? "Null");
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static void InitState(int seed) => random = new System.Random(seed);

        /// <summary>From min to max, max excluded.</summary>
        public static int Range(int min, int max) => random.Next(min, max);
    }
}
