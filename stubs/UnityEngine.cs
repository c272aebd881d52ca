// Stand-in for the Unity engine, not the engine itself: only the members that the game's scripts call, so that
// they build and run here. GUI draws nothing: it records each control of a frame and takes the Player's mouse.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	/// <summary>
	/// Empty in this stub, unlike Unity's, which carries members such as enabled and
	/// StartCoroutine; the Player calls a script's Start, Update, LateUpdate and OnGUI itself.
	/// </summary>
	public class MonoBehaviour
	{
	}

	public class Font
	{
	}

	public class Material
	{
	}

	public enum TextureWrapMode { Repeat }

	public enum TextAnchor { UpperLeft, MiddleCenter, MiddleRight }

	public enum ScreenOrientation { Portrait, LandscapeLeft }

	public class Texture2D
	{
		public TextureWrapMode wrapMode;
	}

	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public override string ToString ()
		{
			return "(" + x + ", " + y + ", " + width + ", " + height + ")";
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public static Color white = new Color (1, 1, 1, 1);

		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public class GUIStyle
	{
		public string name = string.Empty;
		public Font font;
		public int fontSize;
		public TextAnchor alignment;

		public GUIStyle ()
		{
		}

		public GUIStyle (GUIStyle other)
		{
			name = other.name;
			font = other.font;
			fontSize = other.fontSize;
			alignment = other.alignment;
		}
	}

	public class GUISkin
	{
		public GUIStyle[] customStyles;
		public GUIStyle button;
		public GUIStyle label;
		public GUIStyle box;
	}

	// One control that GUI drew in the current frame
	public class DrawnControl
	{
		public string Kind;
		public string Text;
		public string Style;
		public Rect Position;
		public float Alpha;

		public override string ToString ()
		{
			string line = Kind + " \"" + Text.Replace ("\n", "\\n") + "\"";
			if (Style != string.Empty)
			{
				line += " " + Style;
			}
			line += " " + Position;
			if (Alpha < 1)
			{
				line += " alpha " + Alpha.ToString ("0.00");
			}
			return line;
		}
	}

	public static class GUI
	{
		public static GUISkin skin;
		public static Color color = Color.white;

		// Set by the Player for each frame: where the mouse is, whether it is down, and whether it was let go
		public static Vector2 MousePosition;
		public static bool MouseDown;
		public static bool MouseReleased;
		public static List<DrawnControl> Drawn = new List<DrawnControl> ();

		static bool Record (string kind, Rect position, string text, GUIStyle style)
		{
			DrawnControl control = new DrawnControl ();
			control.Kind = kind;
			control.Text = text == null ? string.Empty : text;
			control.Style = style == null ? string.Empty : style.name;
			control.Position = position;
			control.Alpha = color.a;
			Drawn.Add (control);
			return MousePosition.x >= position.x && MousePosition.x < position.x + position.width
				&& MousePosition.y >= position.y && MousePosition.y < position.y + position.height;
		}

		public static void Box (Rect position, string text, GUIStyle style)
		{
			Record ("Box", position, text, style);
		}

		public static void Box (Rect position, string text)
		{
			Box (position, text, skin.box);
		}

		public static void Label (Rect position, string text, GUIStyle style)
		{
			Record ("Label", position, text, style);
		}

		public static void Label (Rect position, string text)
		{
			Label (position, text, skin.label);
		}

		public static bool Button (Rect position, string text, GUIStyle style)
		{
			if (Record ("Button", position, text, style) && MouseReleased)
			{
				MouseReleased = false;
				return true;
			}
			return false;
		}

		public static bool Button (Rect position, string text)
		{
			return Button (position, text, skin.button);
		}

		public static bool RepeatButton (Rect position, string text, GUIStyle style)
		{
			return Record ("RepeatButton", position, text, style) && MouseDown;
		}

		/// <summary>
		/// Records the rectangle and ignores the image, unlike Unity, which draws the texture.
		/// </summary>
		public static void DrawTexture (Rect position, Texture2D image)
		{
			Record ("DrawTexture", position, string.Empty, null);
		}

		public static void DrawTextureWithTexCoords (Rect position, Texture2D image, Rect texCoords)
		{
			Record ("DrawTextureWithTexCoords", position, string.Empty, null);
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Settable in this stub, unlike Unity, where Screen.width and Screen.height are read-only.
		/// </summary>
		public static int width;
		public static int height;
		public static ScreenOrientation orientation;
	}

	public static class Time
	{
		/// <summary>
		/// Plain fields that the Player sets, unlike Unity, where Time.time and Time.deltaTime are
		/// read-only and kept by the engine.
		/// </summary>
		public static float time;
		public static float deltaTime;
	}

	public static class Random
	{
		static System.Random generator = new System.Random ();

		public static int Range (int min, int max)
		{
			return generator.Next (min, max);
		}
	}

	public static class Mathf
	{
		public static float Abs (float value)
		{
			return Math.Abs (value);
		}

		public static float Lerp (float a, float b, float t)
		{
			return a + (b - a) * Math.Clamp (t, 0f, 1f);
		}

		public static float Max (float a, float b)
		{
			return Math.Max (a, b);
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	public static class Application
	{
		public static void OpenURL (string url)
		{
			// Prints the address instead of opening it, unlike Unity, which hands it to the system
			// to open.
			Console.WriteLine ("OpenURL " + url);
		}
	}

	// Keeps its values in PlayerPrefs.txt in the working directory, a "key=value" line each
	public static class PlayerPrefs
	{
		const string FileName = "PlayerPrefs.txt";

		static Dictionary<string, string> values;

		// Forgets what was read, as a new start of the program does
		public static void Unload ()
		{
			values = null;
		}

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, string> ();
					if (File.Exists (FileName))
					{
						foreach (string line in File.ReadAllLines (FileName))
						{
							int split = line.IndexOf ('=');
							values[line.Substring (0, split)] = line.Substring (split + 1);
						}
					}
				}
				return values;
			}
		}

		public static int GetInt (string key)
		{
			int value = 0;
			int.TryParse (GetString (key), out value);
			return value;
		}

		public static string GetString (string key)
		{
			string value;
			if (Values.TryGetValue (key, out value))
			{
				return value;
			}
			return string.Empty;
		}

		public static void SetInt (string key, int value)
		{
			SetString (key, value.ToString ());
		}

		public static void SetString (string key, string value)
		{
			Values[key] = value;
		}

		/// <summary>
		/// Only Save writes the file here, unlike Unity, which also saves PlayerPrefs when the
		/// application quits.
		/// </summary>
		public static void Save ()
		{
			List<string> lines = new List<string> ();
			foreach (KeyValuePair<string, string> pair in Values)
			{
				lines.Add (pair.Key + "=" + pair.Value);
			}
			File.WriteAllLines (FileName, lines);
		}
	}
}
