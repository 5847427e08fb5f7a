// Stand-in for the Unity engine's value types and static services (Unity 3/4 API): Vector3, Quaternion, Color,
// Rect, AnimationCurve, Time, Screen, Input, Random, Debug and Application. What a player would see is printed.
using System;
using System.Linq;

namespace UnityEngine {
	public record struct Vector3(float x, float y, float z) {
		public Vector3(float x, float y) : this(x, y, 0f) {
		}

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b) {
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float d) {
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}
	}

	// Keeps the Euler angles that made it; nothing here turns objects.
	public record struct Quaternion(Vector3 eulerAngles) {
		public static Quaternion identity { get { return new Quaternion(Vector3.zero); } }

		public static Quaternion Euler(float x, float y, float z) {
			return new Quaternion(new Vector3(x, y, z));
		}
	}

	public record struct Color(float r, float g, float b, float a);

	public record struct Rect(float x, float y, float width, float height);

	public record struct Keyframe(float time, float value);

	// Linear between its keys, and held at the first and last key outside them.
	public class AnimationCurve {
		Keyframe[] keys;

		public AnimationCurve(params Keyframe[] keys) {
			this.keys = keys.OrderBy(k => k.time).ToArray();
		}

		public float Evaluate(float time) {
			if (time <= keys[0].time)
				return keys[0].value;
			for (int i = 1; i < keys.Length; i++) {
				if (time <= keys[i].time)
					return keys[i - 1].value + (keys[i].value - keys[i - 1].value) * (time - keys[i - 1].time) / (keys[i].time - keys[i - 1].time);
			}
			return keys[keys.Length - 1].value;
		}
	}

	public static class Time {
		public static float deltaTime;
		public static float time;
	}

	public static class Screen {
		public static int width = 1024;
		public static int height = 768;
		public static bool showCursor = true;
		public static bool fullScreen;
	}

	public static class Input {
		public static bool GetButtonDown(string buttonName) {
			return Host.IsPressed(buttonName);
		}
	}

	public static class Random {
		static System.Random random = new System.Random();

		public static int Range(int min, int max) {
			return random.Next(min, max);
		}

		public static float Range(float min, float max) {
			return min + (float) random.NextDouble() * (max - min);
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}

		public static void LogError(object message) {
			Console.WriteLine("Error: " + message);
		}
	}

	public static class Application {
		public static string dataPath;
		public static string persistentDataPath;
		public static bool isEditor = false;
		public static bool isPlaying = true;

		// OnApplicationQuit runs on every behaviour, then the host's loop ends.
		public static void Quit() {
			Console.WriteLine("Application quits.");
			Host.Quit();
		}

		// There is no browser here: the address is printed.
		public static void OpenURL(string url) {
			Console.WriteLine("Open URL: " + url);
		}

		// The host builds the scene at the end of the frame.
		public static void LoadLevelAdditive(string name) {
			Console.WriteLine("Load scene: " + name);
			Host.LoadLevel(name);
		}
	}
}
