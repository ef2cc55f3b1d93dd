// Stand-in for NGUI's Localization: the game's English texts, read from Localization.txt beside
// the game ("key = text" a line, \n for a line break).
using System;
using System.Collections.Generic;
using System.IO;

public static class Localization
{
	static Dictionary<string, string> texts;

	static Dictionary<string, string> Texts
	{
		get
		{
			if (texts == null)
			{
				texts = new Dictionary<string, string>();
				foreach (string line in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Localization.txt")))
				{
					int eq = line.IndexOf(" = ", StringComparison.Ordinal);
					if (eq > 0) texts[line.Substring(0, eq).Trim()] = line.Substring(eq + 3).Replace("\\n", "\n");
				}
			}
			return texts;
		}
	}

	/// <summary>The text for the key; the key itself when there is none, as NGUI gives it.</summary>
	public static string Get(string key) { return key != null && Texts.TryGetValue(key, out string v) ? v : key; }
	public static bool Exists(string key) { return Texts.ContainsKey(key); }
}
