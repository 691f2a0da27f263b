// Stand-in for the Unity engine's services: Time, Debug, Input (set by the host), PlayerPrefs (kept
// in a file), Application, the orthographic Camera, Gizmos (editor drawing, not rendered here) and
// the attributes and plain types the scripts name.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static double timeAsDouble { get; private set; }
		public static int frameCount { get; private set; }

		public static float time
		{
			get { return (float)timeAsDouble; }
		}

		public static float timeScale { get; set; } = 1;

		internal static void Advance(float frameTime)
		{
			frameCount++;
			unscaledDeltaTime = frameTime;
			deltaTime = frameTime * timeScale;
			timeAsDouble += deltaTime;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	/// <summary>The mouse, or the player's finger; the host sets its button and position.</summary>
	public static class Input
	{
		static readonly bool[] buttons = new bool[3];

		public static Vector3 mousePosition { get; set; }

		public static bool GetMouseButton(int button)
		{
			return buttons[button];
		}

		public static void SetMouseButton(int button, bool down)
		{
			buttons[button] = down;
		}
	}

	/// <summary>Integer preferences kept as key=value lines in a file; a test may set the path.</summary>
	public static class PlayerPrefs
	{
		static string file = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity-stand-in", "playerprefs.txt");
		static Dictionary<string, int> values;

		public static string path
		{
			get { return file; }
			set
			{
				file = value;
				values = null;
			}
		}

		static Dictionary<string, int> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, int>();
					if (File.Exists(file))
					{
						foreach (string line in File.ReadAllLines(file))
						{
							string[] parts = line.Split('=');
							values[parts[0]] = int.Parse(parts[1]);
						}
					}
				}
				return values;
			}
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			return Values.TryGetValue(key, out int value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
		}

		public static void Save()
		{
			Directory.CreateDirectory(System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(file)));
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> pair in Values)
			{
				lines.Add(pair.Key + "=" + pair.Value);
			}
			File.WriteAllLines(file, lines);
		}
	}

	public enum RuntimePlatform
	{
		OSXEditor,
		OSXPlayer,
		WindowsPlayer,
		OSXWebPlayer,
		WindowsWebPlayer,
		WindowsEditor,
		IPhonePlayer,
		Android,
		LinuxPlayer
	}

	public static class Application
	{
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;

		/// <summary>Every address opened, in order.</summary>
		public static readonly List<string> openedURLs = new List<string>();

		public static void OpenURL(string url)
		{
			openedURLs.Add(url);
			Console.WriteLine("open url: " + url);
		}

		/// <summary>Loads the level at the end of the frame that runs.</summary>
		public static void LoadLevel(string name)
		{
			Engine.RequestLevel(name);
		}
	}

	/// <summary>An orthographic camera: orthographicSize is half the visible height in world units.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public int pixelWidth = 960;
		public int pixelHeight = 640;

		public static Camera main
		{
			get
			{
				foreach (GameObject gameObject in Engine.SceneObjects)
				{
					if (gameObject.tag == "MainCamera" && gameObject.activeInHierarchy && gameObject.GetComponent<Camera>() != null)
					{
						return gameObject.GetComponent<Camera>();
					}
				}
				return null;
			}
		}

		float HalfWidth
		{
			get { return orthographicSize * pixelWidth / pixelHeight; }
		}

		public Vector3 ScreenToWorldPoint(Vector3 screen)
		{
			Vector3 center = transform.position;
			return new Vector3(center.x + (screen.x / pixelWidth * 2 - 1) * HalfWidth, center.y + (screen.y / pixelHeight * 2 - 1) * orthographicSize, center.z + screen.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 world)
		{
			Vector3 center = transform.position;
			return new Vector3(((world.x - center.x) / HalfWidth + 1) / 2 * pixelWidth, ((world.y - center.y) / orthographicSize + 1) / 2 * pixelHeight, world.z - center.z);
		}
	}

	/// <summary>Editor drawing; nothing is drawn here.</summary>
	public static class Gizmos
	{
		public static Color color { get; set; }

		public static void DrawLine(Vector3 from, Vector3 to)
		{
		}
	}

	public class HideInInspector : Attribute
	{
	}

	public class RequireComponent : Attribute
	{
		public RequireComponent(Type type)
		{
		}
	}

	public class Texture2D : Object
	{
	}

	public struct RaycastHit2D
	{
	}
}
