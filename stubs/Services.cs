// Plain stand-in for Unity's time, screen, input, stored preferences and scene loading: only what src/ and its host use.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime;
		internal static double clock;
		internal static int frameCount;
	}

	/// <summary>A 1024 by 768 screen unless the host sets another.</summary>
	public static class Screen
	{
		public static int width = 1024, height = 768;
		public static bool fullScreen;
	}

	public enum KeyCode { A, F, Q, LeftControl }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
	}

	/// <summary>
	/// The host sets each frame's touches, keys held and mouse button 0. A key or the button is
	/// down only on the frame it goes down, and up on the frame it comes up.
	/// </summary>
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static bool mouseButton;
		static HashSet<KeyCode> lastKeys = new HashSet<KeyCode>();
		static bool lastMouseButton;

		public static int touchCount => touches.Length;
		public static Touch GetTouch(int index) => touches[index];
		public static bool GetKey(KeyCode key) => keys.Contains(key);
		public static bool GetKeyDown(KeyCode key) => keys.Contains(key) && !lastKeys.Contains(key);
		public static bool GetMouseButtonDown(int button) => button == 0 && mouseButton && !lastMouseButton;
		public static bool GetMouseButtonUp(int button) => button == 0 && !mouseButton && lastMouseButton;

		internal static void EndFrame()
		{
			lastKeys = new HashSet<KeyCode>(keys);
			lastMouseButton = mouseButton;
		}
	}

	/// <summary>Keeps its ints as "key=value" lines in a small file, so a later start sees them.</summary>
	public static class PlayerPrefs
	{
		public static string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity3d", "PlayerPrefs.txt");

		static Dictionary<string, int> Load() => File.Exists(path)
			? File.ReadAllLines(path).Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1]))
			: new Dictionary<string, int>();

		public static int GetInt(string key) => Load().TryGetValue(key, out int value) ? value : 0;

		public static void SetInt(string key, int value)
		{
			Dictionary<string, int> values = Load();
			values[key] = value;
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllLines(path, values.Select(pair => pair.Key + "=" + pair.Value));
		}
	}

	/// <summary>Records the scenes asked for; their content is not written.</summary>
	public static class Application
	{
		public static List<string> levelsAsked = new List<string>();

		public static void LoadLevelAdditiveAsync(string name) { levelsAsked.Add(name); }

		/// <summary>Also removes every object that DontDestroyOnLoad did not keep, with its children.</summary>
		public static void LoadLevel(string name)
		{
			levelsAsked.Add(name);
			foreach (GameObject o in PlayerLoop.objects.Where(o => o.transform.parent == null && !o.keep)) Object.Destroy(o);
		}
	}
}
