// Stand-in for the Unity engine's player loop and its static services: Time, Application,
// Screen, Input, Debug, PlayerPrefs, coroutines and yield instructions. The host (a player
// program or a test) builds the scene, then calls PlayerLoop.Run, or PlayerLoop.Frame to step
// one frame by hand without waiting.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        internal static readonly List<GameObject> Objects = new List<GameObject>();
        static readonly List<Object> toDestroy = new List<Object>();
        static readonly Stopwatch clock = Stopwatch.StartNew();
        static Thread mainThread = Thread.CurrentThread;
        internal static volatile bool quitRequested;
        static volatile bool ended;

        internal static float RealTime { get { return (float)clock.Elapsed.TotalSeconds; } }

        internal static void CheckMainThread()
        {
            if (Thread.CurrentThread != mainThread)
                throw new UnityException("This can only be called from the main thread.");
        }

        internal static void QueueDestroy(Object o)
        {
            lock (toDestroy) toDestroy.Add(o);
        }

        // Runs frames paced at Application.targetFrameRate until Application.Quit, then sends
        // OnApplicationQuit to every behaviour and destroys the scene. The host's input is read
        // before each frame.
        public static void Run(Action readInput)
        {
            mainThread = Thread.CurrentThread;
            // As in a Unity player, an exception left unhandled on another thread is logged, not
            // fatal: that thread waits until the loop has ended, then ends the process.
            AppDomain.CurrentDomain.UnhandledException += (s, e) =>
            {
                Debug.LogException(e.ExceptionObject as Exception);
                if (Thread.CurrentThread == mainThread) return;
                while (!ended) Thread.Sleep(10);
                Environment.Exit(0);
            };
            float last = RealTime;
            while (!quitRequested)
            {
                float now = RealTime;
                readInput();
                Frame(Math.Max(now - last, 1E-04f));
                last = now;
                float wait = 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 60) - (RealTime - now);
                if (wait > 0f) Thread.Sleep(TimeSpan.FromSeconds(wait));
            }
            foreach (var c in Behaviours(false)) c.Send("OnApplicationQuit");
            Clear();
            ended = true;
        }

        // Destroys every object but those kept with DontDestroyOnLoad and sets the game clock
        // back to zero, so that a host can start the scene anew.
        public static void Clear()
        {
            Time.time = 0f;
            foreach (var g in Objects.Where(g => !g.keep).ToArray()) QueueDestroy(g);
            DestroyQueued();
        }

        // One frame: Start for new behaviours, Update, coroutines, LateUpdate, end-of-frame
        // coroutines, then the objects destroyed during the frame.
        public static void Frame(float deltaTime)
        {
            mainThread = Thread.CurrentThread;
            Time.frameCount++;
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            var behaviours = Behaviours(true);
            foreach (var c in behaviours)
            {
                if (c.started || !c.Runs) continue;
                c.started = true;
                c.Send("Start");
            }
            foreach (var c in behaviours) if (c.Runs) c.Send("Update");
            foreach (var c in behaviours) StepCoroutines(c, false);
            foreach (var c in behaviours) if (c.Runs) c.Send("LateUpdate");
            foreach (var c in behaviours) StepCoroutines(c, true);
            DestroyQueued();
        }

        static List<Component> Behaviours(bool active)
        {
            return Objects.Where(g => !active || g.activeInHierarchy).SelectMany(g => g.components)
                .Where(c => c is MonoBehaviour).ToList();
        }

        static void StepCoroutines(Component c, bool endOfFrame)
        {
            foreach (var r in c.routines.ToArray())
                if (!r.done && c.Runs && (r.current is WaitForEndOfFrame) == endOfFrame && (endOfFrame || r.frame != Time.frameCount)) r.Advance();
            c.routines.RemoveAll(r => r.done);
        }

        static void DestroyQueued()
        {
            Object[] queued;
            lock (toDestroy)
            {
                queued = toDestroy.ToArray();
                toDestroy.Clear();
            }
            foreach (var o in queued) DestroyNow(o);
        }

        static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            // Marked first, so that while OnDestroy runs the object is no longer found.
            o.destroyed = true;
            var go = o as GameObject;
            var component = o as Component;
            if ((object)go != null)
            {
                foreach (var child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
                foreach (var c in go.components.ToArray()) DestroyNow(c);
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
                Objects.Remove(go);
            }
            else if ((object)component != null)
            {
                if (component.awoken) component.Send("OnDestroy");
                if (!(component is Transform)) component.gameObject.components.Remove(component);
            }
        }
    }

    public class YieldInstruction { }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    /// <summary>
    /// Advance gives this no wait of its own, so the routine goes on at the next frame's coroutine
    /// step, unlike Unity, which resumes it after FixedUpdate.
    /// </summary>
    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object current;
        internal bool done;
        internal int frame;
        float resumeAt;

        internal Coroutine(IEnumerator routine) { stack.Push(routine); }

        // Runs the routine up to its next yield, unless what it last yielded still waits.
        internal void Advance()
        {
            var wait = current as WaitForSeconds;
            var inner = current as Coroutine;
            if (wait != null && Time.time < resumeAt) return;
            if (inner != null && !inner.done) return;
            frame = Time.frameCount;
            while (!done)
            {
                var top = stack.Peek();
                if (!top.MoveNext())
                {
                    stack.Pop();
                    current = null;
                    if (stack.Count == 0) done = true;
                    continue;
                }
                current = top.Current;
                if (current is IEnumerator)
                {
                    stack.Push((IEnumerator)current);
                    continue;
                }
                wait = current as WaitForSeconds;
                if (wait != null) resumeAt = Time.time + wait.seconds;
                return;
            }
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float unscaledTime { get { return time; } }
        /// <summary>
        /// fixedTime gives the frame time here, unlike Unity, where it advances in steps of the
        /// fixed timestep between physics updates.
        /// </summary>
        public static float fixedTime { get { return time; } }
        public static float unscaledDeltaTime { get { return deltaTime; } }
        public static int frameCount { get; internal set; }
        public static float realtimeSinceStartup { get { return PlayerLoop.RealTime; } }
    }

    public enum RuntimePlatform { OSXPlayer = 1, WindowsPlayer = 2, LinuxPlayer = 13 }

    public static class Application
    {
        public const string productName = "PeldaFen";

        public static int targetFrameRate { get; set; }
        public static bool runInBackground { get; set; }
        public static bool isPlaying { get { return true; } }
        /// <summary>
        /// Always the Linux player, whatever system runs it, unlike Unity, which reports the
        /// platform it runs on.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

        // As in a Unity player: "<folder of the program>/<product name>_Data".
        public static string dataPath
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, productName + "_Data").Replace('\\', '/'); }
        }

        // Ends the player loop after the current frame.
        public static void Quit() { PlayerLoop.quitRequested = true; }
    }

    public static class Screen
    {
        /// <summary>
        /// The screen size is fixed at 1920 by 1080 in this stub, unlike Unity, which reports the
        /// current resolution.
        /// </summary>
        public static int width { get { return 1920; } }
        public static int height { get { return 1080; } }
    }

    // The host sets the mouse: button 0, the axes "Mouse X", "Mouse Y", "Mouse ScrollWheel" and
    // the position in pixels.
    public static class Input
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static bool button0;

        public static Vector3 mousePosition { get; private set; }
        /// <summary>
        /// Only button 0 can read as pressed in this stub, while Unity reports the real state of
        /// each mouse button.
        /// </summary>
        public static bool GetMouseButton(int button) { return button == 0 && button0; }

        public static float GetAxis(string axisName)
        {
            float value;
            return axes.TryGetValue(axisName, out value) ? value : 0f;
        }

        public static void SetMouse(bool pressed, Vector3 position)
        {
            button0 = pressed;
            mousePosition = position;
        }

        public static void SetAxis(string axisName, float value) { axes[axisName] = value; }
    }

    public enum LogType { Error, Assert, Warning, Log, Exception }

    public static class Debug
    {
        static readonly object console = new object();

        /// <summary>
        /// Always false here, unlike Unity, which gives true in development builds and in the
        /// editor.
        /// </summary>
        public static bool isDebugBuild { get { return false; } }

        static void Write(string level, object message)
        {
            lock (console) Console.WriteLine(level + message);
        }

        public static void Log(object message) { Write("", message); }
        public static void LogFormat(string format, params object[] args) { Log(string.Format(format, args)); }
        public static void LogWarning(object message) { Write("Warning: ", message); }
        public static void LogError(object message) { Write("Error: ", message); }
        public static void LogErrorFormat(string format, params object[] args) { LogError(string.Format(format, args)); }
        public static void LogException(Exception exception) { Write("Exception: ", exception); }
        /// <summary>
        /// The context object is ignored in these overloads, while Unity uses it to link the
        /// message to that object in the editor.
        /// </summary>
        public static void Log(object message, Object context) { Log(message); }
        public static void LogWarning(object message, Object context) { LogWarning(message); }
        public static void LogError(object message, Object context) { LogError(message); }
        public static void LogException(Exception exception, Object context) { LogException(exception); }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in memory in this stub and are lost when the process ends, unlike
        /// Unity, which saves PlayerPrefs to disk.
        /// </summary>
        static readonly Dictionary<string, string> strings = new Dictionary<string, string>();

        public static void SetString(string key, string value) { lock (strings) strings[key] = value; }

        public static string GetString(string key)
        {
            string value;
            lock (strings) return strings.TryGetValue(key, out value) ? value : "";
        }
    }
}
