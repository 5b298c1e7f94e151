/*
 * Counts collected coins and draws the count at the top right. It also keeps the HIGHSCORE_COUNT
 * best runs in PlayerPrefs as two parallel comma-separated lists, coins and tenths of seconds,
 * ranked by coins.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Collections.Generic;

public class ScoreHandler : MonoBehaviour {
	private int coins;
	private Texture2D background;
	public GameState gameState;

	public const int HIGHSCORE_COUNT = 8;
	private const string COINS_KEY = "HighScoreCoins";
	private const string TIMES_KEY = "HighScoreTimes";
	private const char DELIMINATOR = ',';
	public int Coins { get { return coins; } }


	public void coinIncrement () {
		coins ++;
	}

	void OnGUI () {
		string message = coins.ToString();
		GUIStyle style = new GUIStyle(GUI.skin.box);
		style.fontSize = Screen.height/15;
		Vector2 size = style.CalcSize(new GUIContent(message)); 
		size += new Vector2(10f,0);
		style.normal.textColor = new Color(1f,0.5f,0f);
		if (background == null) {
			background = new Texture2D(1, 1);
		}
		style.normal.background = background;
		GUI.Box(new Rect(Screen.width-size.x,0,size.x,size.y), message,style);

	}

	public void storeScores(int desiSeconds) {
		List<int> coins = loadCoins();
		List<int> times = loadTimes();

		bool isScore = false;
		// A run is inserted before the first entry with strictly fewer coins, so on a tie the
		// older run stays ahead. For example, stored 9,5,5,0 with a run of 5 inserts at index 3. A
		// run that beats no entry, including any zero-coin run, is not stored.
		for (int i = 0; i < HIGHSCORE_COUNT ; i++) {
			if (this.coins > coins[i]) {
				isScore = true;
				coins.Insert(i, this.coins);
				times.Insert(i, desiSeconds);
				break;
			}
		}

		// Insertion leaves 9 entries, so the last one is dropped from both lists to keep them
		// parallel.
		if (isScore && coins.Count > ScoreHandler.HIGHSCORE_COUNT) {
			coins.RemoveAt(coins.Count-1);
			times.RemoveAt(times.Count-1);
		}

		//insert into store
		if (isScore) {
			storeScoreInts(coins, COINS_KEY);
			storeScoreInts(times, TIMES_KEY);
		}
		
	}

	public List<int> loadCoins() {
		return loadScoreInts(COINS_KEY);
	}

	public List<int> loadTimes() {
		return loadScoreInts(TIMES_KEY);
	}

	void storeScoreInts(List<int> ints, string key){
		string intString = string.Empty;

		for (int i = 0; i < ints.Count; i++) {	
			// Each value gets a leading comma, so [3,7] is stored as ",3,7".
			intString += DELIMINATOR + ints[i].ToString();
		}

		PlayerPrefs.SetString(key,intString);
	}

	List<int> loadScoreInts(string key) {
		string intString = PlayerPrefs.GetString(key);
		List<int> ints = new List<int>();
		
		List<string> parts = intString.Split(DELIMINATOR).ToList();
		

		for (int i = 0; i < parts.Count; i++) {
			// Skips the empty piece before the first comma, and the empty string returned when the
			// key is absent.
			if (!string.IsNullOrEmpty(parts[i])) {
				ints.Add(Int32.Parse(parts[i]));
			}			
		}

		// Pads with zeros so callers can index every rank even before any score is stored.
		while (ints.Count < HIGHSCORE_COUNT) {
			ints.Add(0);			
		}

		return ints;
	}
}
