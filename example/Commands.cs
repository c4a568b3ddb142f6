using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// A player's input, as the host takes it: buttons, text fields, sliders, a finger on the screen,
// time passing, and a look at what is on the screen.
public static class Commands
{
	public const float FrameLength = 1 / 30f;

	static readonly Type[] simple = { typeof(int), typeof(float), typeof(bool), typeof(string) };

	// A line the host can't carry out gets one line saying why.
	public static void Run(string line)
	{
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try
		{
			switch (words.FirstOrDefault())
			{
				case "press":
					Press(Find(words[1]), words[2], words.ElementAtOrDefault(3));
					break;
				case "set":
					Set(Find(words[1]), string.Join(" ", words.Skip(2)));
					break;
				case "touch":
					Input.mousePosition = new Vector3(Number(words[1]), Number(words[2]), 0);
					Input.Press();
					break;
				case "release":
					Input.Release();
					break;
				case "wait":
					for (int i = 0; i < Math.Round(Number(words[1]) / FrameLength); i++)
					{
						Engine.Frame(FrameLength);
					}
					break;
				case "show":
					Show(words.ElementAtOrDefault(1) ?? "");
					break;
				case null:
					break;
				default:
					throw new ArgumentException("no command " + words[0] + "; commands: press, set, touch, release, wait, show");
			}
		}
		catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException)
		{
			Console.WriteLine("can't: " + (e is IndexOutOfRangeException ? "a word is missing in \"" + line + "\"" : e.Message));
		}
		catch (TargetInvocationException e)
		{
			Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
		}
	}

	static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

	static GameObject Find(string name) => GameObject.Find(name) ?? throw new ArgumentException("no active object named " + name);

	// What a button, slider or touch event does: calls the public method of that name on the
	// object's script, with a number or an object's name as its argument.
	static void Press(GameObject target, string name, string arg)
	{
		foreach (var script in target.GetComponents<MonoBehaviour>())
		{
			var method = script.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.Instance);
			if (method != null)
			{
				var args = method.GetParameters().Select(p => p.ParameterType == typeof(GameObject) ? arg == null ? null : Find(arg)
					: arg == null ? Activator.CreateInstance(p.ParameterType) : Convert.ChangeType(Number(arg), p.ParameterType)).ToArray();
				method.Invoke(script, args);
				return;
			}
		}
		throw new ArgumentException(target.name + " has no method " + name);
	}

	// The player types into a text field or drags a slider.
	static void Set(GameObject target, string value)
	{
		if (target.GetComponent<Text>() is Text text)
		{
			text.text = value;
		}
		else
		{
			(target.GetComponent<Slider>() ?? throw new ArgumentException(target.name + " is not a text or a slider")).value = Number(value);
		}
	}

	// The scene and its time scale, then a line for each active object: its place, what a player
	// sees, and its scripts' simple fields.
	static void Show(string prefix)
	{
		Console.WriteLine(Application.loadedLevelName + ", time scale " + Time.timeScale);
		foreach (var o in Engine.Objects.Where(o => o.activeInHierarchy && o.name.StartsWith(prefix)))
		{
			var p = o.transform.position;
			var line = $"{o.name} ({p.x:0.##}, {p.y:0.##}, {p.z:0.##})";
			foreach (var c in o.GetComponents<Component>())
			{
				line += c switch
				{
					Text t => $" text \"{t.text}\"",
					GUIText t => $" text \"{t.text}\"",
					Slider s => $" value {s.value:0.##}",
					Animator a => $" state {a.state} trigger {a.trigger}",
					AudioSource a => $" volume {a.volume:0.##}" + (a.played is null ? "" : " played " + a.played.name),
					_ => "",
				};
				if (c.GetType().Assembly == typeof(Shop).Assembly)
				{
					foreach (var f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static).Where(f => f.DeclaringType == c.GetType() && simple.Contains(f.FieldType)))
					{
						line += $" {f.Name}={f.GetValue(f.IsStatic ? null : c)}";
					}
				}
			}
			Console.WriteLine(line);
		}
	}
}
