// Stand-in for the Unity engine (not the engine itself): time, input, levels, assets, logging,
// physics settings and immediate-mode GUI. The host sets the input and reads back what the game
// asked of the engine (levels, quit, screenshots, log lines, GUI labels).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public enum KeyCode { None = 0, Space = 32, A = 97 }

	/// <summary>Reads what the host set for this frame; names nobody set read false or 0.</summary>
	public static class Input
	{
		static Dictionary<string, bool> buttons = new Dictionary<string, bool>(), lastButtons = new Dictionary<string, bool>();
		static Dictionary<string, float> axes = new Dictionary<string, float>();
		static HashSet<KeyCode> keys = new HashSet<KeyCode>(), lastKeys = new HashSet<KeyCode>();

		public static bool GetButton(string buttonName) { return Held(buttons, buttonName); }
		public static bool GetButtonDown(string buttonName) { return Held(buttons, buttonName) && !Held(lastButtons, buttonName); }
		public static bool GetButtonUp(string buttonName) { return !Held(buttons, buttonName) && Held(lastButtons, buttonName); }
		public static float GetAxis(string axisName) { float v; return axes.TryGetValue(axisName, out v) ? v : 0f; }
		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key) && !lastKeys.Contains(key); }

		static bool Held(Dictionary<string, bool> map, string name) { bool v; return map.TryGetValue(name, out v) && v; }

		/// <summary>The host's part: a button of the engine's input settings held or let go.</summary>
		public static void SetButton(string buttonName, bool down) { buttons[buttonName] = down; }
		public static void SetAxis(string axisName, float value) { axes[axisName] = value; }
		public static void SetKey(KeyCode key, bool down) { if (down) keys.Add(key); else keys.Remove(key); }

		internal static void EndFrame()
		{
			lastButtons = new Dictionary<string, bool>(buttons);
			lastKeys = new HashSet<KeyCode>(keys);
		}

		internal static void Reset()
		{
			buttons.Clear();
			lastButtons.Clear();
			axes.Clear();
			keys.Clear();
			lastKeys.Clear();
		}
	}

	/// <summary>Levels are not files here: a load is recorded, and the host builds what the level holds.</summary>
	public static class Application
	{
		internal static string levelToLoad;
		public static string loadedLevelName { get; internal set; }
		/// <summary>The host's read-back: levels loaded additively, quit asked, screenshots asked.</summary>
		public static List<string> additiveLevels = new List<string>();
		public static bool quitRequested;
		public static List<string> screenshots = new List<string>();

		/// <summary>At the end of the frame, every object not kept by DontDestroyOnLoad goes.</summary>
		public static void LoadLevel(string name) { levelToLoad = name; }
		public static void LoadLevelAdditive(string name) { additiveLevels.Add(name); }
		public static void Quit() { quitRequested = true; }
		public static void CaptureScreenshot(string filename) { screenshots.Add(filename); }

		internal static void Reset()
		{
			levelToLoad = null;
			loadedLevelName = "";
			additiveLevels.Clear();
			quitRequested = false;
			screenshots.Clear();
		}
	}

	public static class Resources
	{
		internal static Dictionary<string, Object> assets = new Dictionary<string, Object>();

		/// <summary>What the host registered under that path, else null as in the engine.</summary>
		public static Object Load(string path) { Object asset; return assets.TryGetValue(path, out asset) ? asset : null; }
		public static Object Load(string path, Type systemTypeInstance)
		{
			Object asset = Load(path);
			return systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
		}

		/// <summary>The host's part: an asset, or a prefab taken out of the scene, under its path.</summary>
		public static void Register(string path, Object asset)
		{
			GameObject prefab = asset as GameObject;
			if (prefab != null) MarkAsset(prefab);
			assets[path] = asset;
		}

		static void MarkAsset(GameObject go)
		{
			go.asset = true;
			Engine.objects.Remove(go);
			foreach (Transform child in go.transform.children) MarkAsset(child.gameObject);
		}
	}

	public static class Debug
	{
		/// <summary>The host's read-back: every line logged.</summary>
		public static List<string> messages = new List<string>();

		public static void Log(object message) { Write("", message); }
		public static void LogWarning(object message) { Write("Warning: ", message); }
		public static void LogError(object message) { Write("Error: ", message); }

		static void Write(string kind, object message)
		{
			messages.Add(kind + message);
			Console.WriteLine(kind + message);
		}
	}

	public static class Physics
	{
		internal static HashSet<Tuple<Collider, Collider>> ignored = new HashSet<Tuple<Collider, Collider>>();

		public static void IgnoreCollision(Collider collider1, Collider collider2) { IgnoreCollision(collider1, collider2, true); }
		public static void IgnoreCollision(Collider collider1, Collider collider2, bool ignore)
		{
			ignored.Remove(Tuple.Create(collider2, collider1));
			if (ignore) ignored.Add(Tuple.Create(collider1, collider2));
			else ignored.Remove(Tuple.Create(collider1, collider2));
		}

		public static bool GetIgnoreCollision(Collider collider1, Collider collider2)
		{
			return ignored.Contains(Tuple.Create(collider1, collider2)) || ignored.Contains(Tuple.Create(collider2, collider1));
		}
	}

	public static class Screen
	{
		public static int width { get { return 1024; } }
		public static int height { get { return 768; } }
	}

	/// <summary>Nothing is drawn: the labels of the last OnGUI pass are kept, and a button answers the host's click.</summary>
	public static class GUILayout
	{
		public static List<string> labels = new List<string>();
		internal static string clicked;

		/// <summary>The host's part: the button with this text is clicked in the next OnGUI pass.</summary>
		public static void Click(string text) { clicked = text; }

		public static void BeginArea(Rect screenRect) { }
		public static void EndArea() { }
		public static void BeginVertical() { }
		public static void EndVertical() { }
		public static void Label(string text) { labels.Add(text); }
		public static bool Button(string text)
		{
			labels.Add(text);
			return text == clicked;
		}
	}
}
