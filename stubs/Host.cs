// Stand-in for the Unity engine, not Unity itself: the static services that src/ calls (time,
// screen, input, preferences, levels, immediate-mode GUI). The host sets what the engine would.
using System.Collections.Generic;

namespace UnityEngine {

	public static class Time {

		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1;
	}

	public static class Screen {

		public static int width { get; set; } = 1280;
		public static int height { get; set; } = 800;
		public static bool showCursor { get; set; } = true;
	}

	/// <summary>The host sets the mouse and what goes down or up; it holds for the next frame.</summary>
	public static class Input {

		private static readonly HashSet<int> buttonsDown = new HashSet<int>();
		private static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		private static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();

		public static Vector3 mousePosition { get; set; }

		public static bool GetMouseButtonDown (int button) { return buttonsDown.Contains(button); }
		public static bool GetKeyDown (KeyCode key) { return keysDown.Contains(key); }
		public static bool GetKeyUp (KeyCode key) { return keysUp.Contains(key); }

		/// <summary>A left click at that screen point (pixels, y from the bottom).</summary>
		public static void Click (float x, float y) {
			mousePosition = new Vector3(x, y, 0);
			buttonsDown.Add(0);
		}

		public static void PressKey (KeyCode key) { keysDown.Add(key); }
		public static void ReleaseKey (KeyCode key) { keysUp.Add(key); }

		internal static void Clear () {
			buttonsDown.Clear();
			keysDown.Clear();
			keysUp.Clear();
		}
	}

	/// <summary>Kept in memory only.</summary>
	public static class PlayerPrefs {

		internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt (string key) { return values.GetValueOrDefault(key); }
		public static void SetInt (string key, int value) { values[key] = value; }
	}

	public class AsyncOperation {
	}

	/// <summary>Records the level asked for and whether quitting was asked; nothing is loaded or quit.</summary>
	public static class Application {

		public static string loadedLevelName { get; internal set; }
		public static bool quitRequested { get; internal set; }

		public static AsyncOperation LoadLevelAsync (string levelName) {
			loadedLevelName = levelName;
			return new AsyncOperation();
		}

		public static void Quit () {
			quitRequested = true;
		}
	}

	public class GUIStyle {
	}

	public static class GUI {

		/// <summary>The textures and labels that this frame's OnGUI drew.</summary>
		public static readonly List<object> drawn = new List<object>();
		internal static bool clickUsed;

		public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;

		/// <summary>
		/// True in the frame of a left click whose point, in GUI coordinates (y from the top, taken
		/// back through the matrix), lies in position; one button takes the click.
		/// </summary>
		public static bool Button (Rect position, string text, GUIStyle style) {
			if (clickUsed || !Input.GetMouseButtonDown(0)) {
				return false;
			}
			Vector3 point = matrix.InversePoint(new Vector3(Input.mousePosition.x, Screen.height - Input.mousePosition.y, 0));
			clickUsed = position.Contains(new Vector2(point.x, point.y));
			return clickUsed;
		}

		public static void DrawTexture (Rect position, Texture image) {
			drawn.Add(image);
		}
	}

	public static class GUILayout {

		public static void Label (string text) {
			GUI.drawn.Add(text);
		}
	}
}
