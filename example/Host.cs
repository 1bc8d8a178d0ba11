using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using HedgehogTeam.EasyTouch;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part: loads Splash, runs each typed command and the frames after it, and tells
/// what the screen then shows and what happened meanwhile.
/// </summary>
public static class Host
{
	public static string Start()
	{
		Engine.Reset();
		Scenes.Register();
		Engine.LoadScene("Splash");
		Engine.Frame();
		return Screen();
	}

	public static string Run(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return "";
		try
		{
			switch (words[0])
			{
				case "frames":
					for (int i = int.Parse(words[1]); i > 1; i--)
						Engine.Frame();
					break;
				case "key":
					Engine.PressKey(Enum.Parse<KeyCode>(words[1]));
					break;
				case "swipe":
					for (int i = 0; i <= 4; i++)
					{
						EasyTouch.Finger(new Vector2(1032 + (words[1] == "left" ? -50 : 50) * i, 450));
						Engine.Frame();
					}
					EasyTouch.Finger(null);
					break;
				case "load":
					Application.LoadLevel(words[1]);
					break;
				case "set":
					PlayerPrefs.SetInt(words[1], int.Parse(words[2]));
					break;
				case "drive":
					Drive(words[1], words.Length > 2 ? float.Parse(words[2]) : 0, words.Length > 3 ? float.Parse(words[3]) : 0);
					break;
				case "show":
					return Show(words[1]);
				case "gizmos":
					Engine.DrawGizmos();
					break;
				default:
					if (!Press(words[0], words.Length > 1 ? int.Parse(words[1]) : (int?)null))
						return "unknown command: " + line + "\n";
					break;
			}
		}
		catch (Exception e)
		{
			return "error: " + e.Message + "\n";
		}
		int scene = SceneManager.GetActiveScene().handle;
		Engine.Frame();
		// A scene loaded at the end of the frame shows after its first frame.
		if (scene != SceneManager.GetActiveScene().handle)
			Engine.Frame();
		return Screen();
	}

	/// <summary>A button by its name, else the first script in the scene with that public method.</summary>
	static bool Press(string name, int? number)
	{
		GameObject go = GameObject.Find(name);
		Button button = go ? go.GetComponent<Button>() : null;
		try
		{
			if (button)
			{
				button.onClick.Invoke();
				return true;
			}
			foreach (MonoBehaviour script in UnityEngine.Object.FindObjectsOfType<MonoBehaviour>())
			{
				MethodInfo method = script.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
				if (method != null)
				{
					method.Invoke(script, number.HasValue ? new object[] { number.Value } : null);
					return true;
				}
			}
		}
		catch (TargetInvocationException e)
		{
			Engine.Report.Add(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
			return true;
		}
		catch (Exception e)
		{
			Engine.Report.Add(e.GetType().Name + ": " + e.Message);
			return true;
		}
		return false;
	}

	/// <summary>The player's driving: the taxi put on the active spot or a named object, moving at speed km/h
	/// along its heading (negative for reversing).</summary>
	static void Drive(string target, float yaw, float speed)
	{
		GameObject taxi = GameObject.FindGameObjectWithTag("PlayerCar");
		Level level = GameObject.Find("MainCamera").GetComponent<Level>();
		Vector3 to = target == "spot" ? level.LevelParkingPlace[level.CurrentPlace].transform.position : GameObject.Find(target).transform.position;
		taxi.transform.position = new Vector3(to.x, Scenes.RoadY, to.z);
		taxi.transform.rotation = Quaternion.Euler(0, yaw, 0);
		// A hundredth of a km/h over, as the HUD cuts off the fraction that float rounding may lose.
		taxi.GetComponent<Rigidbody>().velocity = taxi.transform.rotation * Vector3.forward * ((speed + Math.Sign(speed) * 0.01f) / 3.6f);
	}

	/// <summary>What the editor's inspector shows of an object: its place, facing and each component's public fields.</summary>
	static string Show(string name)
	{
		GameObject go = GameObject.Find(name);
		if (!go)
			return "no object " + name + "\n";
		StringBuilder s = new StringBuilder(name + " at " + go.transform.position + " facing " + go.transform.eulerAngles.y.ToString("0.#") + "\n");
		foreach (Component part in go.GetComponentsInChildren<Component>())
		{
			if (part.gameObject != go)
				continue;
			s.Append("  " + part.GetType().Name + (part is Behaviour ? " enabled " + ((Behaviour)part).enabled : "") + ":");
			foreach (FieldInfo field in part.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
				if (field.DeclaringType != typeof(UnityEngine.Object) && field.DeclaringType != typeof(Behaviour))
					s.Append(" " + field.Name + " " + Value(field.GetValue(part)) + ";");
			s.Append("\n");
		}
		return s.ToString();
	}

	static string Value(object value)
	{
		if (value is Component)
			return (Component)value ? ((Component)value).gameObject.name : "-";
		if (value is UnityEngine.Object)
			return (UnityEngine.Object)value ? ((UnityEngine.Object)value).name : "-";
		if (value is Vector2)
			return "(" + ((Vector2)value).x + ", " + ((Vector2)value).y + ")";
		if (value is Quaternion)
			return ((Quaternion)value).eulerAngles.ToString();
		if (value is System.Collections.IEnumerable && !(value is string))
		{
			List<string> items = new List<string>();
			foreach (object item in (System.Collections.IEnumerable)value)
				items.Add(Value(item));
			return "[" + string.Join(", ", items) + "]";
		}
		return value == null ? "-" : value.ToString();
	}

	/// <summary>The scene, each enabled canvas with what it shows, then what happened.</summary>
	public static string Screen()
	{
		StringBuilder s = new StringBuilder("scene " + SceneManager.GetActiveScene().name + "\n");
		foreach (Canvas canvas in UnityEngine.Object.FindObjectsOfType<Canvas>())
		{
			if (!canvas.enabled)
				continue;
			s.Append("  [" + canvas.gameObject.name + "]");
			foreach (Behaviour part in canvas.GetComponentsInChildren<Behaviour>())
			{
				if (!part.enabled)
					continue;
				string name = " " + part.gameObject.name + ": ";
				if (part is Text)
					s.Append(name + ((Text)part).text + ";");
				else if (part is RawImage)
					s.Append(name + (((RawImage)part).texture ? ((RawImage)part).texture.name : "-") + ";");
				else if (part is Image)
					s.Append(name + (int)(((Image)part).fillAmount * 100) + "%;");
			}
			s.Append("\n");
		}
		foreach (string line in Engine.Report)
			s.Append("  > " + line + "\n");
		Engine.Report.Clear();
		return s.ToString();
	}
}
