// Stand-in for Unity's PlayerPrefs: ints and strings kept in a file in the working folder, so
// that progress survives a restart.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, string> values;

		static Dictionary<string, string> Values => values ??= File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('\t', 2)).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();

		/// <summary>
		/// A string set as "5" reads back as 5 here; Unity keeps types apart and gives the default.
		/// </summary>
		public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : defaultValue;
		public static string GetString(string key, string defaultValue = "") => Values.TryGetValue(key, out string v) ? v : defaultValue;
		public static bool HasKey(string key) => Values.ContainsKey(key);
		public static void SetInt(string key, int value) => SetString(key, value.ToString());

		public static void SetString(string key, string value)
		{
			Values[key] = value;
			Save();
		}

		public static void DeleteAll()
		{
			Values.Clear();
			Save();
		}

		static void Save() => File.WriteAllLines(file, Values.Select(p => p.Key + "\t" + p.Value));
	}
}
