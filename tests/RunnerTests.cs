/*
 * Plays the Runner level through Host and checks what it draws, prints and moves: the menu, the
 * platform pool, jumps and coins, both ends of a run, stored scores, the menu links and Quit,
 * background layers and coin motion. Play loads the level, clicks Play and adds coins straight
 * through ScoreHandler. Fall deactivates the start platform and runs 60 frames.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class RunnerTests {
	private static void Play(int coins) {
		Host.Load("Runner");
		Host.Click("Play");
		for (int i = 0; i < coins; i++) {
			Host.Get<ScoreHandler>("Score").coinIncrement();
		}
	}

	private static void Fall() {
		// Physics2D skips an inactive object's collider, so the player drops. By gravity alone, 60
		// frames (1.2 s) give 0.5 × 9.81 × 1.2² ≈ 7.1 units, past the -5 checked below.
		GameObject.Find("StartPlatform").SetActive(false);
		Host.Frames(60);
	}

	[Fact]
	public void MainMenuDrawsTitleAndButtonsAndNothingMoves() {
		Host.Load("Runner");
		Vector3 player = Host.At("Player");
		Host.Frames(50);
		Assert.NotNull(Host.Find("Label", "Bluefinch\nGames"));
		Assert.All(new[] { "Play", "HighScore", "Quit", "" }, text => Assert.NotNull(Host.Find("Button", text)));
		Assert.Equal(player, Host.At("Player"));
	}

	[Fact]
	public void PlayMovesTheAreaFasterAndLaysPooledPlatformsAndCoinsAhead() {
		Play(0);
		// An inactive player gets no Update and no physics, so only the area and the generator
		// act.
		GameObject.Find("Player").SetActive(false);
		GameAreaMover area = Host.Get<GameAreaMover>("GameArea");
		MapGenerator generator = Host.Get<MapGenerator>("MapGenerator");
		GameObject laid = generator.lastInstantiated;
		for (int i = 0; i < 2500; i++) {
			Host.Frames(1);
			Assert.True(generator.lastInstantiated == laid || generator.lastInstantiated.transform.position.x > area.transform.position.x + 5f);
			laid = generator.lastInstantiated;
		}
		Assert.True(area.initialSpeed > 5f && area.transform.position.x > 200f);
		// After 50 s of laying, the Short clones number exactly poolSize.
		Assert.Equal(generator.poolSize, Engine.scene.Count(obj => obj.name == "Short(Clone)"));
		Assert.Contains(Engine.scene, obj => obj.name == "Coin(Clone)" && obj.activeSelf);
	}

	[Fact]
	public void UpJumpsFromTheGroundOnlyAndACoinTouchedCounts() {
		Play(0);
		Host.Frames(20);
		Rigidbody2D body = Host.Get<Rigidbody2D>("Player");
		Input.keys.Add("up");
		Host.Frames(2);
		GUIStyle style = Host.Find("Box", "0").style;
		Assert.True(body.velocity.y > 5f);
		for (int i = 0; i < 30; i++) {
			float rising = body.velocity.y;
			Host.Frames(1);
			Assert.True(body.velocity.y < rising);
		}
		// The clone's trigger box lands on the player, so the next step reports the overlap to
		// both. After that frame the coin is inactive and the count reads 1.
		GameObject coin = (GameObject)UnityEngine.Object.Instantiate(Host.Get<MapGenerator>("MapGenerator").coinPrefab, body.transform.position, Quaternion.identity);
		Host.Frames(1);
		Assert.False(coin.activeSelf);
		Drawn count = Host.Find("Box", "1");
		// The count box ends at the screen's right edge, at the top, with the same background it
		// had at 0.
		Assert.Equal((Screen.width, 0f, style.normal.background), (count.rect.x + count.rect.width, count.rect.y, count.style.normal.background));
		Assert.Contains("Player: clip played", Host.output.ToString());
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void FallingOrDroppingBehindEndsTheRunAndStoresTheScore(bool falling) {
		Play(2);
		if (falling) {
			Fall();
			Assert.True(Host.At("Player").y < -5f);
		} else {
			GameObject wall = new GameObject("Wall");
			// The wall has no Rigidbody2D, so Push moves only the player, holding it back while
			// the area runs on.
			wall.transform.position = new Vector3(1.5f, 0f, 0f);
			wall.AddComponent<BoxCollider2D>().size = new Vector2(1f, 10f);
			Host.Frames(300);
			Assert.True(Host.At("Player").x + 10f < Host.At("GameArea").x);
		}
		ScoreHandler score = Host.Get<ScoreHandler>("Score");
		int time = score.loadTimes()[0];
		// The time is kept in tenths of a second: 57 prints as "5.7 seconds".
		Assert.NotNull(Host.Find("Box", "You survived for " + time / 10 + "." + time % 10 + " seconds"));
		Assert.NotNull(Host.Find("Box", "and collected 2 coins."));
		Assert.Equal(2, score.loadCoins()[0]);
		Host.Frames(200);
		float stopped = Host.At("GameArea").x;
		Host.Frames(10);
		Assert.Equal(stopped, Host.At("GameArea").x);
	}

	[Fact]
	public void GoToMainMenuReloadsAndHighScoreShowsTheNewScoreFirst() {
		Play(3);
		Fall();
		GameObject area = GameObject.Find("GameArea");
		// Application.LoadLevel takes effect at the end of the click's frame, so the old GameArea
		// is gone at once. GUI.drawn still shows the old screen until the new level has run a
		// frame.
		Host.Click("Go to Main Menu");
		Assert.NotSame(area, GameObject.Find("GameArea"));
		Host.Frames(1);
		Host.Click("HighScore");
		Host.Frames(1);
		string[] lines = GUI.drawn.Where(drawn => drawn.text.Contains(" coins in ")).Select(drawn => drawn.text).ToArray();
		Assert.Equal(8, lines.Length);
		Assert.StartsWith("3 coins in ", lines[0]);
		Assert.Equal("0 coins in 0.0s.", lines[7]);
		Host.Click("Back");
		Host.Frames(1);
		Assert.NotNull(Host.Find("Button", "Play"));
	}

	[Fact]
	public void FacebookOpensItsPageAndQuitEndsTheProgram() {
		Host.Load("Runner");
		Host.Click("");
		Assert.Contains("OpenURL https://www.facebook.com/bluefinchgames", Host.output.ToString());
		Assert.Contains("GA event: category=Facebook action=Oppened", Host.output.ToString());
		// The click must land on Quit: Main then stops before reading "nonsense", whose usage line
		// the last assert rules out.
		Console.SetIn(new StringReader("frames 1\nclick 400 432\nframes 1\nnonsense\n"));
		Program.Main(new string[0]);
		Assert.DoesNotContain("commands:", Host.output.ToString());
	}

	[Fact]
	public void BackgroundFollowsTheAreaAndCoinsFloatRound() {
		Play(0);
		float areaX = Host.At("GameArea").x, hillsX = Host.At("Hills").x;
		Host.Frames(100);
		Assert.Equal(0.5f * (Host.At("GameArea").x - areaX), Host.At("Hills").x - hillsX, 3);
		Assert.NotNull(GameObject.Find("Hint"));
		Host.Frames(60);
		// Time.time is about 2.04 s at the first check and 3.24 s at the second.
		Assert.Null(GameObject.Find("Hint"));

		GameObject.Find("GameArea").transform.position = new Vector3(35f, 0f, 0f);
		Host.Frames(1);
		Assert.Equal((40f, 20f), (Host.At("First").x, Host.At("Second").x));
		Assert.Equal(Host.At("GameArea").x + 60f, Host.At("Clouds").x, 3);

		Wave wave = Host.Get<MapGenerator>("MapGenerator").coinPrefab.GetComponent<Wave>();
		Vector3 start = new Vector3(100f, 20f, 0f);
		Transform coin = ((GameObject)UnityEngine.Object.Instantiate(wave.gameObject, start, Quaternion.identity)).transform;
		for (int i = 0; i < 50; i++) {
			Host.Frames(1);
			Assert.Equal(wave.amplitude, ((Vector2)(coin.position - start) + new Vector2(wave.amplitude, 0f)).magnitude, 3);
		}
		// Half a turn round a 0.3-radius circle centred 0.3 left of the start leaves the coin 0.6
		// left of it, at x 99.4.
		Assert.Equal(start.x - 2f * wave.amplitude, coin.position.x, 3);
	}
}
