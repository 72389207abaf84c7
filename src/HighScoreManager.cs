using System.Globalization;
using System.Collections.Generic;
using UnityEngine;
using UnityScript.Lang;

// The game's local highscores: every submitted score is kept on the player's machine with the day
// it was made, in PlayerPrefs under "highscores": rows joined by "-row-", each row name, points and
// date (yyyy-MM-dd) joined by "-column-". The lists are Arrays of rows [name, points], best first.
[System.Serializable]
public class HighScoreManager : MonoBehaviour
{
	public virtual void AddScore(int score, string name)
	{
		string row = name + "-column-" + score + "-column-" + System.DateTime.Today.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
		string scores = PlayerPrefs.GetString("highscores");
		PlayerPrefs.SetString("highscores", scores == "" ? row : scores + "-row-" + row);
	}

	public virtual Array GetAllTimeScores() { return getScores(int.MaxValue); }
	public virtual Array GetLastSevenDays() { return getScores(7); }
	public virtual Array GetTodayScores() { return getScores(1); }

	// The rows made today or in the days-1 days before it.
	private Array getScores(int days)
	{
		List<string[]> rows = new List<string[]>();
		foreach (string entry in PlayerPrefs.GetString("highscores").Split("-row-", System.StringSplitOptions.RemoveEmptyEntries))
		{
			string[] row = entry.Split("-column-");
			if ((System.DateTime.Today - System.DateTime.ParseExact(row[2], "yyyy-MM-dd", CultureInfo.InvariantCulture)).TotalDays >= days) continue;
			int place = 0;
			while (place < rows.Count && int.Parse(rows[place][1]) >= int.Parse(row[1])) place++;
			rows.Insert(place, row);
		}
		Array list = new Array();
		foreach (string[] row in rows) list.Add(new Array(row[0], row[1]));
		return list;
	}
}
