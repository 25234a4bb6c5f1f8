// A stand-in for the Unity engine: only the members that the game's scripts call, and the few that a
// host needs to play the engine's part. Nothing is drawn or heard: each GUI call and AudioSource.Play
// prints one line to standard output instead. The host sets Time, Screen and Input.
using System;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
	}

	public class AudioClip : Object {
	}

	public class Texture2D : Object {
	}

	public class AudioSource {
		public AudioClip clip;

		public void Play() {
			Console.WriteLine("play " + clip.name);
		}
	}

	public class MonoBehaviour : Object {
		public AudioSource audio { get; } = new AudioSource();

		// Calls the behaviour's method of that name, private ones included, as the engine does; a
		// behaviour without it is skipped.
		public void SendMessage(string methodName) {
			GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
		}
	}

	public enum TextAnchor {
		MiddleCenter
	}

	public class GUIStyle {
		public TextAnchor alignment;
	}

	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Color {
		public float r, g, b, a;
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public Rect(Rect source) : this(source.x, source.y, source.width, source.height) {
		}

		// Setting it moves the top edge and keeps the bottom one.
		public float yMin {
			get { return y; }
			set { height += y - value; y = value; }
		}

		public bool Contains(Vector2 point) {
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}

		public override string ToString() {
			return FormattableString.Invariant($"({x:0.#}, {y:0.#}, {width:0.#}, {height:0.#})");
		}
	}

	public static class Time {
		public static float time, deltaTime;
	}

	public static class Screen {
		public static int width, height;
	}

	public static class Input {
		// Origin bottom-left.
		public static Vector2 mousePosition;
		// Whether the mouse button is pressed for this GUI pass.
		public static bool mouseButtonDown;
	}

	public static class Random {
		private static readonly System.Random random = new System.Random();

		// Leaves out max.
		public static int Range(int min, int max) {
			return random.Next(min, max);
		}
	}

	public static class Application {
		public static string loadedLevelName;

		public static void LoadLevel(string name) {
			Console.WriteLine("load level " + name);
			loadedLevelName = name;
		}
	}

	public static class GUI {
		public static Color color = new Color() { r = 1f, g = 1f, b = 1f, a = 1f };

		public static void Label(Rect position, string text, GUIStyle style) {
			Print("label", position, "\"" + text + "\"");
		}

		public static void DrawTexture(Rect position, Texture2D image) {
			Print("texture", position, image.name);
		}

		// True when the mouse is pressed for this pass and lies inside position (GUI coordinates,
		// origin top-left).
		public static bool Button(Rect position, Texture2D image, GUIStyle style) {
			Print("button", position, image.name);
			return Input.mouseButtonDown && position.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
		}

		private static void Print(string what, Rect position, string content) {
			Console.WriteLine(FormattableString.Invariant($"{what} {position} {content} alpha {color.a:0.##;-0.##;0}"));
		}
	}
}
