/*
 * Tests that ScoreHandler keeps eight ranked coin and time entries in PlayerPrefs.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class ScoreHandlerTests {
	public ScoreHandlerTests() {
		// xUnit builds a new instance for each test, so each test starts on a fresh, empty prefs
		// file.
		PlayerPrefs.path = Path.GetTempFileName();
	}

	private static ScoreHandler Store(int coins, int desiSeconds) {
		ScoreHandler score = new GameObject("Score").AddComponent<ScoreHandler>();
		for (int i = 0; i < coins; i++) {
			score.coinIncrement();
		}
		score.storeScores(desiSeconds);
		return score;
	}

	[Fact]
	public void MissingEntriesLoadAsZeros() {
		ScoreHandler score = Store(3, 42);
		Assert.Equal(new[] { 3, 0, 0, 0, 0, 0, 0, 0 }, score.loadCoins());
		Assert.Equal(new[] { 42, 0, 0, 0, 0, 0, 0, 0 }, score.loadTimes());
	}

	[Fact]
	public void ABetterScoreTakesItsPlaceWithItsTimeOneThatBeatsNoneIsNotStoredAndEightLinesStay() {
		for (int coins = 8; coins >= 1; coins--) {
			Store(coins, coins * 10);
		}
		Store(1, 77);
		ScoreHandler score = Store(4, 99);
		// The new 4-coin score goes below the existing 4 and pushes the 1-coin line out. The
		// earlier 1-coin score only tied, so it was never stored.
		Assert.Equal(new[] { 8, 7, 6, 5, 4, 4, 3, 2 }, score.loadCoins());
		Assert.Equal(new[] { 80, 70, 60, 50, 40, 99, 30, 20 }, score.loadTimes());
	}

}
