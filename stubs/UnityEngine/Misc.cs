// Stand-in for the rest of the Unity engine the scripts call (UnityEngine): prefs kept in memory,
// the log on standard output, text labels, the camera, the animator's values, and the sound device,
// the vibrator and the leaderboard service as printed lines.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { Escape }

    public static class Input
    {
        internal static bool escape, mouseDown, mouseHeld, mouseUp;
        internal static Vector3 mouse;

        public static Vector3 mousePosition { get { return mouse; } }
        /// <summary>
        /// The key argument is ignored here, so every key reads as the one escape flag the host
        /// sets; Unity checks the key it is given.
        /// </summary>
        public static bool GetKey(KeyCode key) { return escape; }
        public static bool GetKeyDown(KeyCode key) { return escape; }
        public static bool GetMouseButtonDown(int button) { return mouseDown; }
        public static bool GetMouseButton(int button) { return mouseHeld; }
        public static bool GetMouseButtonUp(int button) { return mouseUp; }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in memory and are lost when the process ends, unlike Unity, which
        /// stores them on the device.
        /// </summary>
        private static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static string GetString(string key) { object v; return values.TryGetValue(key, out v) ? v as string ?? "" : ""; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static int GetInt(string key) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : 0; }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class Camera : Component
    {
        public static Camera main
        {
            get { GameObject camera = GameObject.FindWithTag("MainCamera"); return camera ? camera.GetComponent<Camera>() : null; }
        }
    }

    public class Animation : Component
    {
    }

    public class Animator : Component
    {
        internal readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        internal readonly HashSet<int> triggers = new HashSet<int>();

        public static int StringToHash(string name) { return name.GetHashCode(); }
        public void SetBool(string name, bool value) { bools[name] = value; }
        public void SetTrigger(int id) { triggers.Add(id); }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name)
        {
            this.name = name;
        }
    }

    /// <summary>
    /// Stands in for the sound device: a line for each sound it starts or stops.
    /// </summary>
    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool loop;
        private bool playing;

        public void Play() { playing = true; Debug.Log("sound play " + clip.name + (loop ? " (loop)" : "")); }
        public void PlayOneShot(AudioClip sound) { Debug.Log("sound play " + sound.name); }

        public void Stop()
        {
            if (playing) Debug.Log("sound stop " + clip.name);
            playing = false;
        }
    }

    public static class SystemInfo
    {
        /// <summary>
        /// Always true in this stub, unlike Unity, where the answer depends on the device.
        /// </summary>
        public static bool supportsVibration { get { return true; } }
    }

    public static class Handheld
    {
        public static void Vibrate() { Debug.Log("vibrate"); }
    }

    /// <summary>
    /// Stands in for the leaderboard and sign-in service: sign-in succeeds and each board keeps its
    /// best score.
    /// </summary>
    public static class Social
    {
        public static readonly LocalUser localUser = new LocalUser();
        private static readonly SortedDictionary<string, long> boards = new SortedDictionary<string, long>();

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            long best;
            if (!boards.TryGetValue(board, out best) || score > best) boards[board] = score;
            callback(true);
        }

        public static void ShowLeaderboardUI()
        {
            Debug.Log("leaderboards shown: " + boards.Count);
            foreach (KeyValuePair<string, long> board in boards) Debug.Log("leaderboard " + board.Key + " = " + board.Value);
        }
    }

    public class LocalUser
    {
        public void Authenticate(Action<bool> callback) { callback(true); }
    }
}
