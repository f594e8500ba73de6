// Stand-in for the Unity engine's modules, not Unity itself: time, input, physics, camera,
// sound, sprites, animation and levels, in plain form. The host's part sets the input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime, time, timeScale = 1;
    }

    public static class Input
    {
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static bool anyKey, mouseDown;
        public static Vector3 mousePosition;

        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var v) ? v : 0;
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) => Raycast(ray.origin, ray.direction, out hitInfo, maxDistance);

        // The nearest collider along the ray, through triggers and through one that holds the start.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            var ray = new Ray(origin, direction);
            hitInfo = new RaycastHit();
            var nearest = maxDistance;
            foreach (var c in Engine.Live<Collider>().Where(c => !c.isTrigger))
            {
                var d = c.Hit(ray);
                if (d >= 0 && d <= nearest) { nearest = d; hitInfo.collider = c; }
            }
            return hitInfo.collider != null;
        }
    }

    // The box of its object's transform: a unit cube, scaled, turned and placed.
    public class Collider : Component
    {
        public bool isTrigger;

        void Bounds(out Vector3 min, out Vector3 max)
        {
            var s = transform.lossyScale;
            var r = transform.rotation;
            var e = Abs(r * new Vector3(s.x / 2, 0, 0)) + Abs(r * new Vector3(0, s.y / 2, 0)) + Abs(r * new Vector3(0, 0, s.z / 2));
            min = transform.position - e;
            max = transform.position + e;
        }

        static Vector3 Abs(Vector3 v) => new Vector3(Math.Abs(v.x), Math.Abs(v.y), Math.Abs(v.z));

        internal bool Overlaps(Collider other)
        {
            Bounds(out var a0, out var a1);
            other.Bounds(out var b0, out var b1);
            for (int i = 0; i < 3; i++)
                if (a0[i] >= b1[i] || b0[i] >= a1[i]) return false;
            return true;
        }

        // How far along the ray the box begins, or -1 where it is missed or holds the start.
        internal float Hit(Ray ray)
        {
            Bounds(out var min, out var max);
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                float o = ray.origin[i], d = ray.direction[i];
                if (d == 0)
                {
                    if (o <= min[i] || o >= max[i]) return -1;
                    continue;
                }
                float t1 = (min[i] - o) / d, t2 = (max[i] - o) / d;
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            return near <= far && near >= 0 ? near : -1;
        }
    }

    public class Camera : Component
    {
        public static Camera main => Engine.Live<Camera>().FirstOrDefault(c => c.tag == "MainCamera");

        // Screen units are world units along the camera's right and up.
        public Ray ScreenPointToRay(Vector3 pos) => new Ray(transform.position + transform.TransformDirection(new Vector3(pos.x, pos.y, 0)), transform.TransformDirection(Vector3.forward));
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key) => ints.TryGetValue(key, out var v) ? v : 0;
        public static void SetInt(string key, int value) => ints[key] = value;
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class AudioSource : Component
    {
        public bool isPlaying;

        public void Play() => isPlaying = true;
    }

    public class SpriteRenderer : Component
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public static class Application
    {
        public static string loadedLevelName;
        internal static bool loading;

        // The level is not loaded here: its name is kept and the scene is cleared at the frame's end.
        public static void LoadLevel(string name)
        {
            loadedLevelName = name;
            loading = true;
        }
    }

    public class AnimationState
    {
        public string name;
        public float speed = 1;
    }

    public class Animation : Component, IEnumerable
    {
        readonly List<AnimationState> states = new List<AnimationState>();
        public string playing;

        public void AddClip(string name) => states.Add(new AnimationState { name = name });
        public void Play(string animation) => playing = animation;
        public IEnumerator GetEnumerator() => states.GetEnumerator();
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
    }
}
