// Stand-in for Unity's runtime services (the engine is not here): time, input, levels, prefs and
// screen, each set or read by the host.
using System.Collections.Generic;

namespace UnityEngine {
	public enum KeyCode { Escape }

	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public static class Input {
		// The keys the host presses in this frame.
		public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

		public static bool GetKey(KeyCode key) {
			return keys.Contains(key);
		}

		public static bool GetKeyDown(KeyCode key) {
			return keys.Contains(key);
		}
	}

	public static class Application {
		public static int loadedLevel;
		// The last level asked for, an index or a name, which the host loads.
		public static object requestedLevel;

		public static void LoadLevel(int index) {
			requestedLevel = index;
		}

		public static void LoadLevel(string name) {
			requestedLevel = name;
		}
	}

	// Kept in memory for the run.
	public static class PlayerPrefs {
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static int GetInt(string key) {
			object value;
			return prefs.TryGetValue(key, out value) && value is int ? (int)value : 0;
		}

		public static string GetString(string key) {
			object value;
			return prefs.TryGetValue(key, out value) && value is string ? (string)value : "";
		}

		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static void Save() { }
		public static void DeleteAll() { prefs.Clear(); }
	}

	public static class Screen {
		public static int width = 1050, height = 600;
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}
}
