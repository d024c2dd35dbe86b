using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays as the start does, from a fresh install: empty PlayerPrefs, an empty world and the
/// scripts' statics cleared, with what the game prints kept for the test.
/// </summary>
public abstract class Playing
{
	readonly Said said = new Said();

	protected Playing()
	{
		Console.SetOut(said);
		PlayerPrefs.DeleteAll();
	}

	/// <summary>
	/// Starts the game anew, as after a restart of the player, and returns what it printed.
	/// </summary>
	protected string Start()
	{
		Host.Reset();
		foreach (FieldInfo field in typeof(GlobalStack).GetFields())
			field.SetValue(null, Activator.CreateInstance(field.FieldType));
		said.GetStringBuilder().Clear();
		Play.Start();
		return said.ToString();
	}

	protected string Restart()
	{
		Host.Quit();
		return Start();
	}

	/// <summary>
	/// Sends the lines and returns what was printed meanwhile, the last screen at its end.
	/// </summary>
	protected string Do(params string[] lines)
	{
		said.GetStringBuilder().Clear();
		foreach (string line in lines)
			Play.Line(line);
		return said.ToString();
	}

	protected static string Screen(string printed) => printed.Substring(printed.LastIndexOf("---- screen ----"));

	protected static string[] Shown(string printed)
	{
		string screen = Screen(printed);
		int from = screen.IndexOf("shown: ") + 7;
		return screen.Substring(from, screen.IndexOf('\n', from) - from).Split(' ', StringSplitOptions.RemoveEmptyEntries);
	}

	protected static T Part<T>(string name) => GameObject.Find(name).GetComponent<T>();

	/// <summary>Notes the pause at the moment an ad is shown.</summary>
	class Said : StringWriter
	{
		public override void WriteLine(string value) =>
			base.WriteLine(value.StartsWith("Showing") ? value + " at timeScale " + Time.timeScale + " volume " + AudioListener.volume : value);
	}
}
