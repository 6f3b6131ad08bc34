// Stand-in for the engine's runtime services (Time, Input, Touch, Application, Screen, Debug, PlayerPrefs,
// WaitForSeconds, WaitForEndOfFrame): only what the scripts call, doing what the scripts expect.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    public enum RuntimePlatform { WindowsEditor, WindowsPlayer, IPhonePlayer, Android }
    public enum KeyCode { UpArrow, DownArrow, LeftArrow, RightArrow }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Time
    {
        public static float timeScale = 1f;
        /// <summary>
        /// Each frame counts as a fixed step, unlike Unity, which measures the real time the last
        /// frame took.
        /// </summary>
        public static float deltaTime { get { return engine.frame_step * timeScale; } }
        public static float unscaledDeltaTime { get { return engine.frame_step; } }
    }

    public static class Screen
    {
        /// <summary>
        /// The screen size is fixed here, unlike Unity, which reports the real window or display
        /// size.
        /// </summary>
        public static int width = 720;
        public static int height = 1280;
    }

    public static class Debug
    {
        public static void Log(object message) { engine.output.WriteLine("log: " + message); }
    }

    public class WaitForSeconds
    {
        public float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForEndOfFrame { }

    public static class Input
    {
        // Keys by Unity's names ("up", "a"); each is down for one frame
        public static HashSet<string> keys_down = new HashSet<string>();
        public static List<Touch> touches = new List<Touch>();

        public static bool GetKeyDown(string key) { return keys_down.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return keys_down.Contains(key.ToString().Replace("Arrow", "").ToLowerInvariant()); }
        public static int touchCount { get { return touches.Count; } }
        public static Touch GetTouch(int index) { return touches[index]; }
    }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.Android;
        public static int loadedLevel { get { return engine.loaded_level; } }

        // The scene swaps at the end of the frame
        public static void LoadLevel(string name) { engine.pending_level = name; }
        public static void LoadLevel(int index) { engine.pending_level = engine.scenes[index]; }

        // No renderer: a blank (black, 1-bit grey) PNG of the screen's size times the factor
        public static void CaptureScreenshot(string filename, int superSize)
        {
            int w = Screen.width * superSize, h = Screen.height * superSize, row = 1 + (w + 7) / 8;
            MemoryStream header = new MemoryStream();
            header.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            byte[] ihdr = new byte[13];
            bigEndian(ihdr, 0, w); bigEndian(ihdr, 4, h);
            ihdr[8] = 1; // bit depth 1, colour type 0 (grey)
            chunk(header, "IHDR", ihdr);
            MemoryStream pixels = new MemoryStream();
            using (ZLibStream z = new ZLibStream(pixels, CompressionLevel.Fastest, true))
            {
                byte[] line = new byte[row];
                for (int y = 0; y < h; y++) z.Write(line, 0, row);
            }
            chunk(header, "IDAT", pixels.ToArray());
            chunk(header, "IEND", new byte[0]);
            // The file is written before the call returns, unlike Unity, which captures after the
            // frame renders.
            File.WriteAllBytes(filename, header.ToArray());
            engine.output.WriteLine("screenshot: " + filename + " " + w + "x" + h);
        }

        static void bigEndian(byte[] b, int at, int v)
        {
            b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v;
        }

        static void chunk(Stream s, string type, byte[] data)
        {
            byte[] head = new byte[8];
            bigEndian(head, 0, data.Length);
            for (int i = 0; i < 4; i++) head[4 + i] = (byte)type[i];
            uint crc = 0xFFFFFFFF;
            for (int i = 4; i < 8 + data.Length; i++)
            {
                crc ^= i < 8 ? head[i] : data[i - 8];
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
            }
            byte[] tail = new byte[4];
            bigEndian(tail, 0, (int)~crc);
            s.Write(head); s.Write(data); s.Write(tail);
        }
    }

    public static class PlayerPrefs
    {
        // Missing keys read 0, 0f or ""; every value is kept in the file at path
        public static string path = "playerprefs.txt";
        static Dictionary<string, object> values = new Dictionary<string, object>();

        public static void load(string file)
        {
            path = file;
            values.Clear();
            if (!File.Exists(file)) return;
            foreach (string line in File.ReadAllLines(file))
            {
                string[] p = line.Split('\t', 3);
                if (p.Length < 3) continue;
                values[p[0]] = p[1] == "i" ? int.Parse(p[2]) : p[1] == "f" ? float.Parse(p[2], CultureInfo.InvariantCulture) : (object)p[2];
            }
        }

        static void save()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, object> kv in values)
            {
                string type = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
                lines.Add(kv.Key + "\t" + type + "\t" + Convert.ToString(kv.Value, CultureInfo.InvariantCulture));
            }
            File.WriteAllLines(path, lines);
        }

        /// <summary>
        /// Every set rewrites the whole file at once, unlike Unity, which keeps changes in memory
        /// until Save or quit.
        /// </summary>
        static void set(string key, object value) { values[key] = value; save(); }

        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static int GetInt(string key) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : 0; }
        public static float GetFloat(string key) { object v; return values.TryGetValue(key, out v) && v is float ? (float)v : 0f; }
        public static string GetString(string key) { object v; return values.TryGetValue(key, out v) && v is string ? (string)v : ""; }
        public static void SetInt(string key, int value) { set(key, value); }
        public static void SetFloat(string key, float value) { set(key, value); }
        public static void SetString(string key, string value) { set(key, value); }
    }
}
