// Stand-in for Unity's engine services and built-in components that the scripts use: time, input,
// saves (PlayerPrefs in a plain file), resources (JSON files beside the build output), logs,
// application, physics bodies and trigger colliders in the x/y plane, camera, sprites, sound and
// animator. Nothing is rendered or played: state is kept so that the scripts behave as in Unity.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
    }

    public enum KeyCode
    {
        Escape = 27
    }

    public static class Input
    {
        public static Vector3 mousePosition => Host.mousePosition;
        public static bool GetMouseButtonDown(int button) => button == 0 && Host.mouseDown;
        public static bool GetMouseButtonUp(int button) => button == 0 && Host.mouseUp;
        // Unity's default input maps Fire1 to mouse button 0 (and a finger on the screen).
        public static bool GetButton(string buttonName) => buttonName == "Fire1" && Host.mouseHeld;
        public static bool GetKey(KeyCode key) => Host.keys.Contains(key);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class PlayerPrefs
    {
        /// <summary>The saves file: PLAYERPREFS_FILE, else playerprefs.txt in the working folder.</summary>
        static string file = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt";
        static Dictionary<string, int> values;

        internal static void Open(string path)
        {
            file = path;
            values = null;
        }

        static Dictionary<string, int> Values => values ??= File.Exists(file)
            ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key) => Values.TryGetValue(key, out var v) ? v : 0;
        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            File.WriteAllLines(file, Values.Select(p => p.Key + "=" + p.Value));
        }
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public static class Resources
    {
        /// <summary>Resources/&lt;path&gt;.json beside the build output, as a TextAsset; null if missing.</summary>
        public static Object Load(string path)
        {
            var file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
            return File.Exists(file) ? new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) } : null;
        }
        public static void UnloadUnusedAssets() { }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message)
            => Console.WriteLine("Error: " + (message is Exception e ? e.GetType().FullName + ": " + e.Message : message));
    }

    public static class Application
    {
        public static int targetFrameRate;
        public static void Quit() => Host.quitRequested = true;
    }

    public static class Handheld
    {
        public static void Vibrate() => Console.WriteLine("Handheld: the device vibrates");
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
    }

    public class Collider : Component
    {
        internal bool Overlaps(Collider other)
        {
            if (this is SphereCollider && other is BoxCollider) return other.Overlaps(this);
            Vector3 a = transform.position, b = other.transform.position;
            if (this is SphereCollider s1 && other is SphereCollider s2)
            {
                float r = s1.Radius + s2.Radius;
                return (a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) <= r * r;
            }
            var half = ((BoxCollider)this).Half;
            if (other is BoxCollider box)
                return Math.Abs(a.x - b.x) <= half.x + box.Half.x && Math.Abs(a.y - b.y) <= half.y + box.Half.y;
            float dx = b.x - Mathf.Clamp(b.x, a.x - half.x, a.x + half.x), dy = b.y - Mathf.Clamp(b.y, a.y - half.y, a.y + half.y);
            float radius = ((SphereCollider)other).Radius;
            return dx * dx + dy * dy <= radius * radius;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
        internal Vector3 Half => new Vector3(Math.Abs(size.x * transform.localScale.x) / 2, Math.Abs(size.y * transform.localScale.y) / 2, 0);
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
        internal float Radius => radius * Math.Max(Math.Abs(transform.localScale.x), Math.Abs(transform.localScale.y));
    }

    /// <summary>An orthographic camera: it sees orthographicSize up and down and that times aspect across.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public float aspect = 1;
        internal bool Sees(Vector3 p)
            => Math.Abs(p.x - transform.position.x) <= orthographicSize * aspect && Math.Abs(p.y - transform.position.y) <= orthographicSize;
    }

    /// <summary>A blank placeholder image with a name.</summary>
    public class Sprite : Object
    {
        public Sprite(string name) => this.name = name;
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        internal bool visible;
    }

    public class Canvas : Behaviour
    {
        public float scaleFactor = 1;
    }

    public class AudioSource : Behaviour
    {
        /// <summary>No sound device here: playing is silent.</summary>
        public void Play() { }
    }

    public struct AnimatorStateInfo { }

    public class ScriptableObject : Object { }

    public class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    /// <summary>One state that plays while the animator is live and enabled; it exits one frame after it starts.</summary>
    public class Animator : Behaviour
    {
        public List<StateMachineBehaviour> stateBehaviours = new List<StateMachineBehaviour>();
        int lastFrame = -2, startedAt;

        internal void Play()
        {
            if (!enabled) return;
            if (lastFrame != Host.frameCount - 1) startedAt = Host.frameCount;
            else if (Host.frameCount == startedAt + 1)
                foreach (var b in stateBehaviours) b.OnStateExit(this, new AnimatorStateInfo(), 0);
            lastFrame = Host.frameCount;
        }
    }
}
