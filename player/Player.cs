// Stands in for the Unity player on a phone (1080 x 1920, Android): starts the "Menu" scene and runs
// typed commands, one a line, from standard input. See README.md.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Player {

	static void Main() {
		Start();
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null && Command(line)) {
		}
	}

	// Reads the saved settings back, opens "Menu" and runs its first frame.
	public static void Start() {
		Screen.width = 1080;
		Screen.height = 1920;
		Application.platform = RuntimePlatform.Android;
		PlayerPrefs.Load();
		Host.build = Scenes.Build;
		Host.quit = false;
		Application.LoadLevel("Menu");
		Host.Frame();
	}

	// Runs one typed command; false once the game ends.
	public static bool Command(string line) {
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (w.Length == 0 ? "" : w[0]) {
		case "frames":
			for (int n = w.Length > 1 ? int.Parse(w[1]) : 1; n > 0 && !Host.quit; n--)
				Host.Frame();
			break;
		case "call":
			Call(w[1]);
			break;
		case "key":
			Host.keys.Add(Enum.Parse<KeyCode>(w[1]));
			break;
		case "send":
			GameObject other = GameObject.Find(w[3]);
			GameObject.Find(w[1]).SendMessage(w[2], w[2].StartsWith("OnTrigger") ? other.GetComponent<Collider>() : new Collision { gameObject = other });
			break;
		case "show":
			Show();
			break;
		case "quit":
			return false;
		}
		return !Host.quit;
	}

	// A tap on a button wired to a public method of a script in the scene: one frame, with the tap in it.
	static void Call(string target) {
		string[] p = target.Split('.');
		foreach (GameObject g in Host.scene)
			foreach (MonoBehaviour b in g.GetComponents<MonoBehaviour>()) {
				MethodInfo m = b.GetType().GetMethod(p[p.Length - 1], Type.EmptyTypes);
				if (m != null && m.DeclaringType == b.GetType() && (p.Length == 1 || b.GetType().Name == p[0])) {
					Host.Frame(() => m.Invoke(b, null));
					return;
				}
			}
		Console.WriteLine("no button for " + target);
	}

	static void Show() {
		Console.WriteLine(Application.loadedLevelName + ", time scale " + Time.timeScale.ToString(CultureInfo.InvariantCulture));
		foreach (GameObject g in Host.scene) {
			string s = g.name + " at " + g.transform.position;
			RectTransform rt = g.transform as RectTransform;
			if (rt)
				s += " size " + rt.sizeDelta;
			s += " scale " + g.transform.localScale;
			Image im = g.GetComponent<Image>();
			if (im)
				s += " image " + (im.enabled ? "on " : "off ") + im.sprite.name + " " + (Color32)im.color;
			Text t = g.GetComponent<Text>();
			if (t)
				s += " text \"" + t.text + "\"";
			Renderer r = g.GetComponent<Renderer>();
			if (r)
				s += " renderer " + (r.enabled ? "on" : "off");
			Console.WriteLine(s);
		}
	}
}
