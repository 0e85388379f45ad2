// Stand-in for the rest of the Unity engine's API that src/ calls (UnityEngine): maths, time, input,
// PlayerPrefs, application, quality, audio, animation, lights, physics components, Debug and the
// attributes. Each member behaves as Unity documents it; nothing is drawn, heard or simulated.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
		}
	}

	/// <summary>
	/// Holds Euler angles, each kept from 0 to 360 as Unity reads them back.
	/// </summary>
	public struct Quaternion
	{
		Vector3 angles;

		public static Quaternion identity
		{
			get { return new Quaternion(); }
		}

		public Vector3 eulerAngles
		{
			get { return angles; }
		}

		public static Quaternion Euler(Vector3 euler)
		{
			return new Quaternion { angles = new Vector3(Wrap(euler.x), Wrap(euler.y), Wrap(euler.z)) };
		}

		static float Wrap(float angle)
		{
			angle %= 360f;
			return angle < 0 ? angle + 360f : angle;
		}
	}

	public static class Mathf
	{
		public static float Clamp(float value, float min, float max)
		{
			return value < min ? min : value > max ? max : value;
		}

		public static int RoundToInt(float f)
		{
			return (int)Math.Round(f);
		}
	}

	public static class Random
	{
		static readonly System.Random generator = new System.Random();

		public static float Range(float min, float max)
		{
			return min + (float)generator.NextDouble() * (max - min);
		}
	}

	public static class Time
	{
		/// <summary>
		/// The frame's length times timeScale, set by the engine each frame.
		/// </summary>
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1f;
	}

	public enum KeyCode
	{
		None,
		Escape,
		G
	}

	/// <summary>
	/// The host presses a key or moves an axis for one frame.
	/// </summary>
	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static bool GetKey(KeyCode key)
		{
			return held.Contains(key);
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return held.Contains(key);
		}

		public static float GetAxis(string axisName)
		{
			float value;
			return axes.TryGetValue(axisName, out value) ? value : 0f;
		}

		internal static void Press(KeyCode key)
		{
			held.Add(key);
		}

		internal static void Move(string axisName, float value)
		{
			axes[axisName] = value;
		}

		internal static void EndFrame()
		{
			held.Clear();
			axes.Clear();
		}
	}

	/// <summary>
	/// Kept in a file so that progress survives a restart: the path in the PLAYERPREFS variable, else
	/// playerprefs.txt in the working folder. A key read as another type than it was saved under
	/// gives the default, as in Unity.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;

		static string FilePath
		{
			get { return Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt"; }
		}

		internal static Dictionary<string, object> Values
		{
			get
			{
				if (values == null)
					values = File.Exists(FilePath) ? File.ReadAllLines(FilePath).Select(l => l.Split('\t')).ToDictionary(f => f[1], Parse) : new Dictionary<string, object>();
				return values;
			}
		}

		static object Parse(string[] fields)
		{
			if (fields[0] == "int")
				return int.Parse(fields[2], CultureInfo.InvariantCulture);
			if (fields[0] == "float")
				return float.Parse(fields[2], CultureInfo.InvariantCulture);
			return fields[2];
		}

		static void Set(string key, object value)
		{
			Values[key] = value;
			File.WriteAllLines(FilePath, values.Select(kv => (kv.Value is int ? "int" : kv.Value is float ? "float" : "string") + "\t" + kv.Key + "\t" + Convert.ToString(kv.Value, CultureInfo.InvariantCulture)));
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			object value;
			return Values.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
		}

		public static float GetFloat(string key, float defaultValue = 0f)
		{
			object value;
			return Values.TryGetValue(key, out value) && value is float ? (float)value : defaultValue;
		}

		public static string GetString(string key, string defaultValue = "")
		{
			object value;
			return Values.TryGetValue(key, out value) && value is string ? (string)value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Set(key, value);
		}

		public static void SetFloat(string key, float value)
		{
			Set(key, value);
		}

		public static void SetString(string key, string value)
		{
			Set(key, value);
		}

		public static void DeleteAll()
		{
			Values.Clear();
			File.Delete(FilePath);
		}
	}

	/// <summary>
	/// Quit and OpenURL print what they would do; the Player ends after Quit.
	/// </summary>
	public static class Application
	{
		internal static bool Quitting;

		public static void Quit()
		{
			Console.WriteLine("Application.Quit");
			Quitting = true;
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("Application.OpenURL " + url);
		}
	}

	public static class QualitySettings
	{
		static int level;

		public static void SetQualityLevel(int index, bool applyExpensiveChanges)
		{
			level = index;
		}

		public static int GetQualityLevel()
		{
			return level;
		}
	}

	public static class AudioListener
	{
		public static float volume { get; set; } = 1f;
	}

	public class AudioSource : Behaviour
	{
		public float volume { get; set; } = 1f;
	}

	/// <summary>
	/// Keeps the last state played and the bools set.
	/// </summary>
	public class Animator : Behaviour
	{
		internal string state = "";
		internal readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void Play(string stateName)
		{
			state = stateName;
		}

		public void SetBool(string name, bool value)
		{
			bools[name] = value;
		}
	}

	/// <summary>
	/// Play keeps the clip played.
	/// </summary>
	public class Animation : Behaviour
	{
		internal AnimationClip played;

		public AnimationClip clip { get; set; }

		public bool Play()
		{
			played = clip;
			return clip != null;
		}
	}

	public class AnimationClip : Object
	{
	}

	public class Light : Behaviour
	{
		public float intensity { get; set; } = 1f;
	}

	public class Rigidbody : Component
	{
		public bool freezeRotation { get; set; }
	}

	public class Collider : Component
	{
	}

	/// <summary>
	/// A collision from another object.
	/// </summary>
	public class Collision
	{
		internal Collision(GameObject other)
		{
			gameObject = other;
		}

		public GameObject gameObject { get; private set; }
	}

	public class Sprite : Object
	{
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Console.Error.WriteLine("error: " + message);
		}

		public static void LogException(Exception exception)
		{
			Console.Error.WriteLine("error: " + exception.GetType().Name + ": " + exception.Message);
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName)
		{
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
	}

	/// <summary>
	/// LoadScene takes effect at the end of the frame; an unknown name is logged as an error.
	/// </summary>
	public static class SceneManager
	{
		public static void LoadScene(string sceneName)
		{
			Engine.RequestLoad(sceneName);
		}

		public static Scene GetActiveScene()
		{
			return new Scene { name = Engine.SceneName };
		}
	}
}
