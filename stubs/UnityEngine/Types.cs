// Stand-in for the Unity engine's value types and services (vectors, time, input, preferences,
// log, sound and animation): a plain host that runs the scripts here.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3 (Vector2 v) {
			return new Vector3(v.x, v.y, 0);
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 Scale (Vector3 a, Vector3 b) {
			return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
		}
	}

	public struct Quaternion {
		public Vector3 eulerAngles;

		public static Quaternion Euler (Vector3 euler) {
			return new Quaternion { eulerAngles = euler };
		}
	}

	public static class Mathf {
		public const float Infinity = float.PositiveInfinity;
		public const float PI = (float)Math.PI;

		public static float Abs (float f) {
			return Math.Abs(f);
		}

		public static float Atan (float f) {
			return (float)Math.Atan(f);
		}

		public static int FloorToInt (float f) {
			return (int)Math.Floor(f);
		}
	}

	public static class Random {
		private static System.Random random = new System.Random();

		public static float Range (float min, float max) {
			return min + (float)random.NextDouble() * (max - min);
		}
	}

	public static class Time {
		public static float deltaTime;
		public static float timeScale = 1;
		public static float time;
	}

	public static class Screen {
		public static int width = 1080;
		public static int height = 1920;
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine(message);
		}
	}

	// Kept in memory for the process; an unset key reads 0.
	public static class PlayerPrefs {
		private static Dictionary<string, int> ints = new Dictionary<string, int>();
		private static Dictionary<string, float> floats = new Dictionary<string, float>();

		public static int GetInt (string key) {
			return ints.GetValueOrDefault(key);
		}

		public static void SetInt (string key, int value) {
			ints[key] = value;
		}

		public static float GetFloat (string key) {
			return floats.GetValueOrDefault(key);
		}

		public static void SetFloat (string key, float value) {
			floats[key] = value;
		}

		public static void DeleteAll () {
			ints.Clear();
			floats.Clear();
		}
	}

	public enum TouchPhase { Began, Moved, Ended }

	public enum KeyCode { J = 106, P = 112 }

	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}

	// Fed by the host before each frame; a key is down for that frame only.
	public static class Input {
		public static Touch[] touches = new Touch[0];
		public static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

		public static int touchCount { get { return touches.Length; } }

		public static bool GetKeyDown (KeyCode key) {
			return keysDown.Contains(key);
		}
	}

	// There is no speaker or animation here.
	public class AudioClip : Object {
	}

	public class AudioSource : Component {
		// The volume of the last shot, for the host to read; -1 before any.
		public float lastVolume = -1;

		public void PlayOneShot (AudioClip clip, float volumeScale) {
			lastVolume = volumeScale;
		}
	}

	public class Animator : Component {
		public void Play (string stateName) {
		}

		public void SetTrigger (string name) {
		}
	}
}
