// Stand-in for the rest of the Unity engine (UnityEngine) that the game's scripts call: values,
// the built-in components, and the engine's static services. Not Unity's code; each component
// tells its visible state in ToString.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public record struct Vector3(float x, float y, float z)
	{
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 one => new Vector3(1, 1, 1);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
	}

	public record struct Color(float r, float g, float b, float a = 1)
	{
		public static Color red => new Color(1, 0, 0);
		public static Color green => new Color(0, 1, 0);
		public static Color blue => new Color(0, 0, 1);
		public static Color yellow => new Color(1, 0.92f, 0.016f);
		public static Color gray => new Color(0.5f, 0.5f, 0.5f);
		public static Color magenta => new Color(1, 0, 1);
		public static Color cyan => new Color(0, 1, 1);
		public static Color black => new Color(0, 0, 0);
		public static Color white => new Color(1, 1, 1);
		public static Color clear => new Color(0, 0, 0, 0);
		public override string ToString() => $"RGBA({r:0.###}, {g:0.###}, {b:0.###}, {a:0.###})";
	}

	public class Material : Object
	{
		public Material(string name) { this.name = name; }
		public override string ToString() => name;
	}

	public class Sprite : Object { }

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

		/// <summary>Orthographic: the screen's height spans twice orthographicSize around the camera.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float unit = 2 * orthographicSize / Screen.height;
			return transform.position + new Vector3((p.x - Screen.width / 2f) * unit, (p.y - Screen.height / 2f) * unit, p.z);
		}

		public override string ToString() => $"Camera size {orthographicSize}";
	}

	public class SpriteRenderer : Behaviour
	{
		public Sprite sprite;
		public Color color = Color.white;
		public override string ToString() => $"SpriteRenderer {(enabled ? "shown" : "hidden")} {color}{(sprite ? "" : " no sprite")}";
	}

	public class LineRenderer : Behaviour
	{
		public Material material;
		readonly List<Vector3> points = new List<Vector3>();

		public int positionCount
		{
			get => points.Count;
			set
			{
				while (points.Count < value) points.Add(default);
				points.RemoveRange(value, points.Count - value);
			}
		}

		public void SetPosition(int index, Vector3 position) => points[index] = position;
		public override string ToString() => $"LineRenderer {material} [{string.Join(" ", points)}]";
	}

	public class Animation : Behaviour
	{
		string clip;
		public void Play(string animation = "default") => clip = animation;
		public override string ToString() => "Animation" + (clip == null ? "" : " playing " + clip);
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying;
		public void Play() => isPlaying = true;
		public override string ToString() => "AudioSource" + (isPlaying ? " playing" : "");
	}

	public class CanvasGroup : Behaviour
	{
		public float alpha = 1;
		public bool interactable = true;
		public override string ToString() => $"CanvasGroup alpha {alpha}{(interactable ? "" : " not interactable")}";
	}

	public class Collider2D : Behaviour { }
	public class CircleCollider2D : Collider2D { }
	public class Rigidbody2D : Component { }

	public enum KeyCode { None, Escape }
	public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

	/// <summary>The example sets the pointer and keys; the one-frame flags clear after each frame.</summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool mouseDown, mouseHeld, mouseUp;
		public static KeyCode keyDown;
		public static bool GetKeyDown(KeyCode key) => key == keyDown;
		public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
		public static bool GetMouseButton(int button) => button == 0 && mouseHeld;
		public static bool GetMouseButtonUp(int button) => button == 0 && mouseUp;
	}

	public static class Time
	{
		public static float timeScale = 1, deltaTime, time;
	}

	public static class Screen
	{
		public static int sleepTimeout, width = 800, height = 600;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> keys = new Dictionary<string, object>();
		public static void SetInt(string key, int value) => keys[key] = value;
		public static int GetInt(string key) => keys.TryGetValue(key, out var v) && v is int i ? i : 0;
		public static void SetString(string key, string value) => keys[key] = value;
		public static string GetString(string key) => keys.TryGetValue(key, out var v) && v is string s ? s : "";
		public static void DeleteAll() => keys.Clear();
	}

	public static class Application
	{
		public static string loadedLevelName = "";
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		internal static string pending;
		/// <summary>The scene switches at the end of the frame.</summary>
		public static void LoadLevel(string name) => pending = name;
		public static void OpenURL(string url) => Console.WriteLine("Open URL: " + url);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogError(object message) => Console.WriteLine("Error: " + message);
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class Resources
	{
		/// <summary>Inactive objects included.</summary>
		public static T[] FindObjectsOfTypeAll<T>() => Engine.objects.OfType<T>().ToArray();
	}
}
