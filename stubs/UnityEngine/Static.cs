// Stand-in for Unity's static services: Random, Time, Input, Screen, Application, Physics, Debug and
// PlayerPrefs. The host sets the screen size, the input of each frame and the PlayerPrefs file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Random
	{
		static System.Random generator = new System.Random();

		public static void InitState(int seed) { generator = new System.Random(seed); }

		/// <summary>max is excluded.</summary>
		public static int Range(int min, int max) { return generator.Next(min, max); }

		/// <summary>Both ends are included.</summary>
		public static float Range(float min, float max) { return min + (max - min) * generator.Next(0x1000001) / 0x1000000; }
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale = 1f;
	}

	public enum KeyCode
	{
		Space,
		E,
		W,
		Escape
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		static bool held, wasHeld;

		public static bool multiTouchEnabled = true;
		public static Vector3 mousePosition { get; private set; }

		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static bool GetMouseButtonDown(int button) { return button == 0 && held && !wasHeld; }
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && !held && wasHeld; }

		/// <summary>For the host: a key down in the next frame.</summary>
		public static void PressKey(KeyCode key) { keysDown.Add(key); }

		/// <summary>For the host: the mouse button and position from the next frame on.</summary>
		public static void SetMouse(bool pressed, Vector3 position)
		{
			held = pressed;
			mousePosition = position;
		}

		internal static void EndFrame()
		{
			keysDown.Clear();
			wasHeld = held;
		}

		internal static void Reset()
		{
			EndFrame();
			held = wasHeld = false;
		}
	}

	public static class Screen
	{
		public static int width = 1080;
		public static int height = 1920;
	}

	public static class Application
	{
		public static int targetFrameRate;

		public static void Quit() { PlayerLoop.Quit(); }

		/// <summary>There is no browser: the address is recorded and printed.</summary>
		public static void OpenURL(string url) { StandIn.Record("Application.OpenURL " + url); }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	/// <summary>Kept in memory; Save writes them to the file that the host opened, read back at the next start.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> values = new Dictionary<string, int>();
		static string path;

		/// <summary>For the host: the file to read now and to write on Save.</summary>
		public static void Open(string file)
		{
			path = file;
			values.Clear();
			if (File.Exists(file))
				foreach (string line in File.ReadAllLines(file))
				{
					int at = line.LastIndexOf('=');
					values[line.Substring(0, at)] = int.Parse(line.Substring(at + 1), CultureInfo.InvariantCulture);
				}
		}

		public static int GetInt(string key, int defaultValue) { return values.TryGetValue(key, out int v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }

		public static void Save()
		{
			if (path != null)
				File.WriteAllLines(path, values.Select(p => p.Key + "=" + p.Value.ToString(CultureInfo.InvariantCulture)));
		}
	}
}
