// The start: plays the Unity player's part. It loads scene 0, lets time pass in frames of 1/30 s
// and reads a player's lines: a button press (Method [arg]), key K, wait S, KO 1|2 and quit.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Play
{
	public static void Main()
	{
		Start();
		string line;
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
			Line(line);
		Host.Quit();
	}

	public static void Start()
	{
		Host.builders[0] = Scenes.Menu;
		Host.builders[1] = Scenes.Fight;
		Application.LoadLevel(0);
		Pass(1f);
	}

	/// <summary>
	/// Carries out one line, lets its time pass (one second, or S for wait S) and prints the screen.
	/// </summary>
	public static void Line(string line)
	{
		string[] words = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
		float seconds = 1f;
		try
		{
			switch (words.FirstOrDefault())
			{
				case null:
					break;
				case "key":
					Host.Press(Enum.Parse<KeyCode>(words[1]));
					break;
				case "KO":
					UFE.GetControlsScript(int.Parse(words[1])).currentLifePoints = 0f;
					Scenes.afterBattle.SetActive(true);
					break;
				case "wait":
					seconds = float.Parse(words[1], CultureInfo.InvariantCulture);
					break;
				default:
					Press(words[0], words.ElementAtOrDefault(1));
					break;
			}
		}
		catch (Exception e)
		{
			Debug.LogException(e);
		}
		Pass(seconds);
	}

	/// <summary>
	/// Calls the method on the first active behaviour that has it, as a Unity button's OnClick does.
	/// </summary>
	static void Press(string name, string arg)
	{
		foreach (MonoBehaviour script in Object.FindObjectsOfType(typeof(MonoBehaviour)))
		{
			MethodInfo method = script.GetType().GetMethods().FirstOrDefault(m => m.Name == name && m.GetParameters().Length == (arg == null ? 0 : 1));
			if (method == null || !script.enabled)
				continue;
			object[] args = arg == null ? null : new[] { Convert.ChangeType(arg, method.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) };
			try
			{
				method.Invoke(script, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
			}
			return;
		}
		Console.WriteLine("no such button: " + name);
	}

	static void Pass(float seconds)
	{
		for (int frame = 0; frame < Math.Round(seconds * 30f); frame++)
			Host.Step(1f / 30f);
		Console.Write(Screen());
	}

	/// <summary>
	/// Each active Text as name: text, the active panels and buttons, and paused while time stands.
	/// </summary>
	public static string Screen()
	{
		StringBuilder screen = new StringBuilder("---- screen ----\n");
		foreach (Text text in Object.FindObjectsOfType(typeof(Text)))
			screen.AppendLine(text.gameObject.name + ": " + text.text);
		string[] shown = Object.FindObjectsOfType(typeof(Transform)).Cast<Transform>().Select(t => t.gameObject.name)
			.Where(n => n.StartsWith("Panel") || n.StartsWith("BTN") || n.StartsWith("btn")).ToArray();
		screen.AppendLine("shown: " + string.Join(" ", shown));
		if (Time.timeScale == 0f)
			screen.AppendLine("paused");
		return screen.ToString();
	}
}
