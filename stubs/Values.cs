// Stand-in for the Unity engine's value types and services (UnityEngine, UnityEngine.SceneManagement):
// vectors, colours, maths, random numbers, time, touch input, the screen, links, logs, saved
// preferences and the build's scenes. Plain: one fixed 1080 x 1920 screen, preferences in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        public static Vector2 operator /(Vector2 a, float d) => new Vector2(a.x / d, a.y / d);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y) : this(x, y, 0f) { }

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public static Quaternion identity => new Quaternion { w = 1f };
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white => new Color(1f, 1f, 1f, 1f);
    }

    public struct Resolution
    {
        public int width, height;
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) => Math.Min(Math.Max(value, min), max);
        public static int Abs(int value) => Math.Abs(value);
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        /// <summary>The upper bound is excluded.</summary>
        public static int Range(int min, int max) => random.Next(min, max);

        /// <summary>The upper bound is included.</summary>
        public static float Range(float min, float max) => min + (max - min) * random.Next(0x1000001) / 0x1000000;

        public static Vector2 insideUnitCircle
        {
            get
            {
                double angle = random.NextDouble() * 2 * Math.PI, radius = Math.Sqrt(random.NextDouble());
                return new Vector2((float)(radius * Math.Cos(angle)), (float)(radius * Math.Sin(angle)));
            }
        }
    }

    public static class Time
    {
        public static float deltaTime, time, timeScale = 1f;
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        internal static bool tapped, down;

        /// <summary>
        /// Only button 0 can report a press here, and any other button always gives false; Unity
        /// also reports the right and middle mouse buttons for 1 and 2.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && down;
    }

    public static class Screen
    {
        public static int width => currentResolution.width;
        public static int height => currentResolution.height;
        /// <summary>
        /// The size is fixed at 1080 by 1920 in this stub, while in Unity these values follow the
        /// actual screen or window.
        /// </summary>
        public static Resolution currentResolution => new Resolution { width = 1080, height = 1920 };
    }

    public static class Application
    {
        /// <summary>Nothing is opened here: the address is printed.</summary>
        public static void OpenURL(string url) => Console.WriteLine("Open URL: " + url);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine("Log: " + message);
    }

    public static class PlayerPrefs
    {
        internal static SortedDictionary<string, object> prefs = new SortedDictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) => prefs.TryGetValue(key, out var value) && value is int i ? i : defaultValue;
        public static void SetInt(string key, int value) => prefs[key] = value;
        public static string GetString(string key, string defaultValue = "") => prefs.TryGetValue(key, out var value) && value is string s ? s : defaultValue;
        public static void SetString(string key, string value) => prefs[key] = value;
        public static bool HasKey(string key) => prefs.ContainsKey(key);

        /// <summary>Every saved key and value, for the host's screen.</summary>
        public static string Saved => string.Join(" ", prefs.Select(p => p.Key + "=" + p.Value));
    }

    /// <summary>
    /// Event has no members in this stub, unlike Unity's Event, which carries the current GUI
    /// event's type, key and mouse data.
    /// </summary>
    public class Event { }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager
    {
        private static Dictionary<int, (string name, Action build)> scenes = new Dictionary<int, (string, Action)>();
        private static int pending = -1;
        private static Scene active;

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        /// <summary>Registers what a build index is called and what builds its objects, as a scene file would.</summary>
        public static void AddScene(int buildIndex, string name, Action build) => scenes[buildIndex] = (name, build);

        /// <summary>Takes effect at the start of the next frame.</summary>
        public static void LoadScene(int sceneBuildIndex) => pending = sceneBuildIndex;

        public static Scene GetActiveScene() => active;

        internal static void LoadPending()
        {
            if (pending < 0) return;
            active = new Scene { name = scenes[pending].name, buildIndex = pending };
            pending = -1;
            foreach (var root in Engine.objects.Where(g => g.transform.parent == null && !g.kept).ToList()) Engine.Destroy(root);
            Engine.loading = true;
            scenes[active.buildIndex].build();
            Engine.loading = false;
            Engine.Refresh(Engine.objects);
            sceneLoaded?.Invoke(active, LoadSceneMode.Single);
        }

        internal static void Reset()
        {
            scenes.Clear();
            pending = -1;
            active = default;
            sceneLoaded = null;
        }
    }
}
