// The Player: does the engine's part for the scripts in src/. It registers the scenes, loads the main
// menu, and takes typed commands as the player's touches, running one frame of 0.02 s after each.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Player
{
	const float Step = 0.02f;

	public static void Main()
	{
		Start();
		string line;
		while (!Application.Quitting && (line = Console.ReadLine()) != null)
			Execute(line);
	}

	public static void Start()
	{
		Scenes.Register();
		Engine.Load("MainMenu");
		Engine.RunFrame(Step);
	}

	/// <summary>
	/// Runs one command, then one frame; an unknown command or object prints an error.
	/// </summary>
	public static void Execute(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		try
		{
			Run(words);
		}
		catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException)
		{
			Console.Error.WriteLine("error: " + e.Message);
		}
		Engine.RunFrame(Step);
	}

	static void Run(string[] words)
	{
		switch (words[0])
		{
			case "click":
				Click(Lookup(words[1]), words[2], words.Length > 3 ? words[3] : null);
				break;
			case "wait":
				for (int i = (int)Math.Round(Number(words[1]) / Step); i > 1; i--)
					Engine.RunFrame(Step);
				break;
			case "key":
				Input.Press(Enum.Parse<KeyCode>(words[1]));
				break;
			case "mouse":
				Input.Move("Mouse X", Number(words[1]));
				Input.Move("Mouse Y", Number(words[2]));
				break;
			case "drift":
				RCC_CarControllerV3.driftAngle = Number(words[1]);
				break;
			case "damage":
				RCC_CarControllerV3.carDamage = Number(words[1]);
				break;
			case "enter":
				Lookup(words[1]).SendMessage("OnTriggerEnter", ColliderOf(words[2]));
				break;
			case "exit":
				Lookup(words[1]).SendMessage("OnTriggerExit", ColliderOf(words[2]));
				break;
			case "hit":
				Lookup(words[1]).SendMessage("OnCollisionEnter", new Collision(Lookup(words[2])));
				break;
			case "show":
				Show();
				break;
			case "prefs":
				foreach (var entry in PlayerPrefs.Values.OrderBy(kv => kv.Key))
					Console.WriteLine(entry.Key + " = " + Convert.ToString(entry.Value, CultureInfo.InvariantCulture));
				break;
			default:
				throw new ArgumentException("unknown command " + words[0]);
		}
	}

	static float Number(string word)
	{
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// An object by name or path, active ones first.
	/// </summary>
	static GameObject Lookup(string path)
	{
		GameObject found = Engine.Find(path, true);
		if (found == null)
			throw new ArgumentException("no object " + path);
		return found;
	}

	static Collider ColliderOf(string path)
	{
		Collider collider = Lookup(path).GetComponent<Collider>();
		if (collider == null)
			throw new ArgumentException(path + " has no collider");
		return collider;
	}

	/// <summary>
	/// Calls a public method, or sets a property, of the object or of its first component that has
	/// one taking the argument, as a call wired on a button or toggle of the scene would.
	/// </summary>
	static void Click(GameObject target, string method, string argument)
	{
		foreach (object receiver in new object[] { target }.Concat(target.components))
		{
			foreach (MethodInfo m in receiver.GetType().GetMethods().Where(m => m.Name == method || m.Name == "set_" + method))
			{
				ParameterInfo[] parameters = m.GetParameters();
				object value = null;
				if (parameters.Length == (argument == null ? 0 : 1) && (argument == null || TryConvert(argument, parameters[0].ParameterType, out value)))
				{
					Engine.Call(receiver, m, argument == null ? null : new[] { value });
					return;
				}
			}
		}
		throw new ArgumentException(target.name + " has no method " + method + (argument == null ? "" : " taking " + argument));
	}

	static bool TryConvert(string word, Type type, out object value)
	{
		int i;
		float f;
		bool b;
		value = null;
		if (type == typeof(int) && int.TryParse(word, NumberStyles.Integer, CultureInfo.InvariantCulture, out i))
			value = i;
		else if (type == typeof(float) && float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out f))
			value = f;
		else if (type == typeof(bool) && bool.TryParse(word, out b))
			value = b;
		else if (type == typeof(string))
			value = word;
		else if (type == typeof(GameObject))
			value = Engine.Find(word, true);
		return value != null;
	}

	/// <summary>
	/// The scene's state, then each active object's path with the values of its parts.
	/// </summary>
	static void Show()
	{
		Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "scene {0} timeScale {1} quality {2} volume {3}", Engine.SceneName, Time.timeScale, QualitySettings.GetQualityLevel(), AudioListener.volume));
		foreach (GameObject g in Engine.Walk().Where(g => g.activeInHierarchy))
		{
			string path = g.name;
			for (Transform t = g.transform.parent; t != null; t = t.parent)
				path = t.name + "/" + path;
			Console.WriteLine(path + string.Concat(g.components.Select(Describe)));
		}
	}

	static string Describe(Component c)
	{
		string enabled = c is Behaviour && !((Behaviour)c).enabled ? " disabled" : "";
		if (c is Transform t)
			return (t.position.ToString() == "(0, 0, 0)" ? "" : " position " + t.position) + (t.rotation.eulerAngles.ToString() == "(0, 0, 0)" ? "" : " rotation " + t.rotation.eulerAngles);
		if (c is Text text)
			return " text \"" + text.text + "\"";
		if (c is Slider slider)
			return string.Format(CultureInfo.InvariantCulture, " slider {0:0.##}/{1:0.##}", slider.value, slider.maxValue);
		if (c is Image image)
			return string.Format(CultureInfo.InvariantCulture, " image{0} fill {1:0.##} sprite {2}", enabled, image.fillAmount, image.sprite == null ? "none" : image.sprite.name);
		if (c is Toggle toggle)
			return " toggle " + (toggle.isOn ? "on" : "off");
		if (c is Button)
			return " button" + enabled;
		if (c is Animator animator)
			return " animator" + enabled + " state \"" + animator.state + "\"" + string.Concat(animator.bools.Select(kv => " " + kv.Key + "=" + kv.Value));
		return "";
	}
}
