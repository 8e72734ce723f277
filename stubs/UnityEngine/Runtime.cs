// Stands in for Unity's engine: time, screen, input, application, saved settings, and the player loop
// (Host) that the host program drives a frame at a time. No rendering, no sound device.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;

namespace UnityEngine {

	public static class Time {
		public static float timeScale = 1, deltaTime;
	}

	public static class Screen {
		public static int width, height;
	}

	public enum KeyCode { Escape = 27 }

	public static class Input {
		internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), before = new HashSet<KeyCode>();

		public static bool GetKey(KeyCode key) {
			return held.Contains(key);
		}

		public static bool GetKeyDown(KeyCode key) {
			return held.Contains(key) && !before.Contains(key);
		}
	}

	public enum RuntimePlatform { LinuxPlayer, Android }

	public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

	public static class Application {
		public static string loadedLevelName = "";
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static NetworkReachability internetReachability = NetworkInterface.GetIsNetworkAvailable() ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;

		// Takes effect at the start of the next frame.
		public static void LoadLevel(string name) {
			Host.loading = name;
		}

		public static void Quit() {
			Console.WriteLine("quit");
			Host.quit = true;
		}

		// No browser here: prints the address.
		public static void OpenURL(string url) {
			Console.WriteLine("open " + url);
		}
	}

	// Kept in memory; Save writes every key to file, and Load (the player's start) reads it back.
	public static class PlayerPrefs {
		public static string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
		static Dictionary<string, int> keys = new Dictionary<string, int>();

		public static void Load() {
			keys.Clear();
			if (File.Exists(file))
				foreach (string line in File.ReadAllLines(file)) {
					string[] pair = line.Split('=');
					keys[pair[0]] = int.Parse(pair[1]);
				}
		}

		public static bool HasKey(string key) {
			return keys.ContainsKey(key);
		}

		public static int GetInt(string key) {
			return keys.GetValueOrDefault(key);
		}

		public static void SetInt(string key, int value) {
			keys[key] = value;
		}

		public static void Save() {
			File.WriteAllLines(file, keys.Select(k => k.Key + "=" + k.Value));
		}
	}

	// The Unity player's loop: the loaded scene's objects, and one frame of 0.02 s real time at a time.
	public static class Host {
		public static List<GameObject> scene = new List<GameObject>();
		public static Action<string> build;
		public static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static bool quit;
		internal static string loading;
		internal static double clock, physics;

		// A tap runs after the physics steps and before the scripts' Update, as Unity's UI events do.
		public static void Frame(Action tap = null) {
			if (loading != null) {
				scene.Clear();
				Application.loadedLevelName = loading;
				loading = null;
				Console.WriteLine("scene " + Application.loadedLevelName);
				build(Application.loadedLevelName);
			}
			Input.before = Input.held;
			Input.held = keys;
			keys = new HashSet<KeyCode>();
			foreach (MonoBehaviour b in Behaviours())
				if (!b.started) {
					b.started = true;
					b.Call("Start", null);
				}
			for (physics += 0.02 * Time.timeScale; physics > 0.02 - 1e-6; physics -= 0.02) {
				Time.deltaTime = 0.02f;
				Broadcast("FixedUpdate");
				foreach (Rigidbody rb in scene.SelectMany(g => g.GetComponents<Rigidbody>()))
					if (!rb.asleep)
						rb.position += rb.velocity * 0.02f;
			}
			Time.deltaTime = 0.02f * Time.timeScale;
			clock += Time.deltaTime;
			if (tap != null)
				tap();
			Broadcast("Update");
			foreach (MonoBehaviour b in Behaviours())
				foreach (KeyValuePair<string, double> due in b.invokes.ToArray())
					if (due.Value <= clock + 1e-6) {
						b.invokes.Remove(due);
						b.Call(due.Key, null);
					}
		}

		static MonoBehaviour[] Behaviours() {
			return scene.SelectMany(g => g.GetComponents<MonoBehaviour>()).ToArray();
		}

		static void Broadcast(string method) {
			foreach (GameObject g in scene.ToArray())
				g.SendMessage(method, null);
		}
	}
}
