// The game's translator: gives a text of the game in the language of the device, from the translations table.
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;

[System.Serializable]
public class Translate : MonoBehaviour {
	// The table ships beside the game: a header row naming the languages (English first), then one row
	// per English text with its translations, tab-separated; "\n" in a cell stands for a new line.
	private const string tableFile = "translations.tsv";
	private string[] languages;
	private Dictionary<string, string[]> rows;

	// The text in the device's language; the English text itself where the table holds no translation.
	public virtual string traducir(string text) {
		if (rows == null)
			loadTable();
		string language = Application.systemLanguage.ToString();
		if (PlayerPrefs.GetString("language") == "zh-Hans")
			language = "Chinese";
		int column = Array.IndexOf(languages, language);
		string[] row;
		if (column < 0 || !rows.TryGetValue(text, out row) || column >= row.Length || row[column] == "")
			return text;
		return row[column];
	}

	private void loadTable() {
		string[] lines = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, tableFile));
		languages = lines[0].Split('\t');
		rows = new Dictionary<string, string[]>();
		for (int i = 1; i < lines.Length; i++) {
			string[] cells = lines[i].Replace("\\n", "\n").Split('\t');
			rows[cells[0]] = cells;
		}
	}
}
