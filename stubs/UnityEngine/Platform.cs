// Stand-in for the Unity engine, not the engine itself: time, input, the screen, the application,
// saved preferences and URL escaping, as the scripts call them.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;

namespace UnityEngine {
	public static class Time {
		public static float time { get; internal set; }
		public static float smoothDeltaTime => Engine.frameTime;
	}

	public enum KeyCode { Return, Escape }

	public struct Touch {
		/// <summary>In pixels from the bottom left.</summary>
		public Vector2 position;
	}

	public static class Input {
		public static bool GetKeyDown(KeyCode key) => Engine.keys.Contains(key);

		/// <summary>The horizontal axis held: -1, 0 or 1.</summary>
		public static float GetAxisRaw(string axisName) => Engine.axis;

		public static int touchCount => Engine.touch == null ? 0 : 1;

		public static Touch GetTouch(int index) => new Touch { position = Engine.touch.Value };
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public static class Screen {
		public static int width => 1280;
		public static int height => 720;
		public static int sleepTimeout { get; set; }
	}

	public static class Application {
		public static int targetFrameRate { get; set; }

		public static void Quit() {
			Engine.quit = true;
		}

		public static void OpenURL(string url) {
			Engine.Say("open: " + url);
		}
	}

	/// <summary>Kept in a small text file when the engine names one; a missing key reads 0.</summary>
	public static class PlayerPrefs {
		static Dictionary<string, string> values = new Dictionary<string, string>();
		static string file;

		internal static void Load(string path) {
			file = path;
			values = path != null && File.Exists(path)
				? File.ReadAllLines(path).Select(line => line.Split('=', 2)).ToDictionary(pair => pair[0], pair => pair[1])
				: new Dictionary<string, string>();
		}

		public static int GetInt(string key) => values.TryGetValue(key, out string value) ? int.Parse(value, CultureInfo.InvariantCulture) : 0;

		public static float GetFloat(string key) => values.TryGetValue(key, out string value) ? float.Parse(value, CultureInfo.InvariantCulture) : 0;

		public static void SetInt(string key, int value) {
			Set(key, value.ToString(CultureInfo.InvariantCulture));
		}

		public static void SetFloat(string key, float value) {
			Set(key, value.ToString("R", CultureInfo.InvariantCulture));
		}

		static void Set(string key, string value) {
			values[key] = value;
			if (file != null)
				File.WriteAllLines(file, values.Select(pair => pair.Key + "=" + pair.Value));
		}
	}

	public class WWW {
		public static string EscapeURL(string s) => WebUtility.UrlEncode(s);
	}
}
