// Stand-in for the engine's frame loop, Time, Debug, Screen, Application, Resources and RequireComponent
// (UnityEngine). The host calls EngineLoop.Frame once a frame.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineLoop
    {
        private static readonly HashSet<Behaviour> awoken = new HashSet<Behaviour>(), started = new HashSet<Behaviour>();

        // Awake once when first active, Start before the first Update, then Update each frame.
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            foreach (Behaviour b in Running(false).Where(awoken.Add))
                Call(b, "Awake");
            foreach (Behaviour b in Running(true).Where(started.Add))
                Call(b, "Start");
            foreach (Behaviour b in Running(true))
                Call(b, "Update");
        }

        private static IEnumerable<Behaviour> Running(bool enabledOnly) =>
            GameObject.all.ToList().SelectMany(g => g.GetComponents<Behaviour>())
                .Where(b => b && b.gameObject.activeInHierarchy && (b.enabled || !enabledOnly));

        // A script's exception is logged and the frame goes on.
        private static void Call(Behaviour b, string method)
        {
            try
            {
                b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.Log("Exception in " + b.GetType().Name + "." + method + ": " + e.InnerException.Message);
            }
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        public static int sleepTimeout { get; set; }
    }

    public static class Application
    {
        // The browser is a host of its own: the URL is only printed.
        public static void OpenURL(string url) => Console.WriteLine("[browser] opens " + url);
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public RequireComponent(Type type)
        {
        }
    }

    public static class Resources
    {
        private static readonly Dictionary<string, Object[]> loaded = new Dictionary<string, Object[]>();

        // Each file under Resources/<path> beside the build, as an AudioClip read from its WAV header.
        public static Object[] LoadAll(string path)
        {
            if (!loaded.TryGetValue(path, out Object[] found))
            {
                string dir = Path.Combine(AppContext.BaseDirectory, "Resources", path);
                found = Directory.Exists(dir) ? Directory.GetFiles(dir).OrderBy(f => f).Select(AudioClip.FromWav).ToArray() : new Object[0];
                loaded[path] = found;
            }
            return found;
        }
    }
}
