// The scenes Unity would load, built in code with blank art, each script wired as its fields and Find calls expect.
using UnityEngine;

public static class Levels {
	public static void Load(string name) {
		// The builder is kept in Engine.build, so a later Application.LoadLevel, which
		// Engine.Frame turns into Engine.Load, rebuilds through it too. Any name but "Round", such
		// as "Runner" or an unknown one, builds the runner level.
		Engine.build = level => { if (level == "Round") Round(); else Runner(); };
		Engine.Load(name);
	}

	private static void Runner() {
		// Objects join Engine.scene in creation order, and Update and OnGUI run in that order
		// every frame, so GameState's run first. No Awake or Start runs until the next
		// Engine.Frame.
		GameState gameState = new GameObject("GameState").AddComponent<GameState>();
		MenuHandler menu = new GameObject("Menu").AddComponent<MenuHandler>();
		menu.menuFont = new Font();
		menu.facebookTexture = new Texture2D(1, 1);
		menu.buttonBackground = new Texture2D(2, 1);
		menu.scoreHandler = new GameObject("Score").AddComponent<ScoreHandler>();
		menu.scoreHandler.gameState = gameState;
		menu.googleAnalytics = new GameObject("GoogleAnalytics").AddComponent<GoogleAnalyticsV3>();
		menu.gameState = gameState;

		GameObject area = Make("GameArea", 0f, 0f, null);
		GameAreaMover areaMover = area.AddComponent<GameAreaMover>();
		areaMover.initialSpeed = 3f;
		areaMover.accelerationFactor = 0.002f;
		areaMover.deaccelerationFactor = 0.05f;
		areaMover.gameState = gameState;

		// As a child of GameArea the player is carried along with it: its world position is the
		// area's plus its localPosition.
		GameObject player = Make("Player", 0f, 0f, area.transform);
		player.AddComponent<Rigidbody2D>();
		Box(player, 0.8f, 1f, false);
		// The trigger spans y -0.65 to -0.45 against the solid box's bottom at -0.5, so it reaches
		// 0.15 into whatever the player rests on. Two boxes on one body never collide with each
		// other.
		Box(player, 0.6f, 0.2f, true).offset = new Vector2(0f, -0.55f);
		player.AddComponent<AudioSource>();
		player.AddComponent<CharacterMover>().jumpForce = 350f;
		KillByFalling killer = player.AddComponent<KillByFalling>();
		killer.gameState = gameState;
		killer.horizontalPositionRef = area;

		MapGenerator generator = Make("MapGenerator", 0f, 1f, area.transform).AddComponent<MapGenerator>();
		generator.platforms.Add(Platform("Short", 3f, 2f));
		generator.platforms.Add(Platform("Long", 5f, 1f));
		// The start platform is a root, so it stays put as the area moves. Its top at y -0.5 meets
		// the bottom of the player's box.
		generator.lastInstantiated = Make("StartPlatform", 0f, -1f, null);
		Box(generator.lastInstantiated, 6f, 1f, false);
		generator.coinProbability = 0.7f;
		generator.coinPrefab = Prefab("Coin");
		generator.coinPrefab.tag = "Coins";
		Box(generator.coinPrefab, 0.5f, 0.5f, true);
		Wave wave = generator.coinPrefab.AddComponent<Wave>();
		wave.amplitude = 0.3f;
		wave.frequency = 180f;

		DepthLayer hills = Make("Hills", 0f, 3f, null).AddComponent<DepthLayer>();
		hills.depth = 0.5f;
		hills.GameArea = area;
		GameObject ground = Make("Ground", 0f, -4f, null);
		ground.AddComponent<InfiniteSprite>().GameArea = area;
		Make("First", 0f, -4f, ground.transform);
		Make("Second", 20f, -4f, ground.transform);
		horizontalJumpMover clouds = Make("Clouds", 0f, 4f, null).AddComponent<horizontalJumpMover>();
		clouds.reference = area;
		clouds.jumpDistance = 30f;
		Make("Hint", 0f, 2f, null).AddComponent<KillAfterTime>().killTime = 3f;
	}

	// MapGenerator keeps textureWidth clear on each side of a platform's centre; coins float above it.
	private static MapGenerator.Platform Platform(string name, float textureWidth, float probability) {
		MapGenerator.Platform platform = new MapGenerator.Platform();
		platform.prefab = Prefab(name);
		// The collider is twice textureWidth wide: Short's 3 gives a 6-wide box.
		Box(platform.prefab, 2f * textureWidth, 1f, false);
		platform.textureWidth = textureWidth;
		platform.probability = probability;
		platform.verticalMax = 1f;
		platform.coinMin.y = 1f;
		platform.coinMax.y = 2f;
		return platform;
	}

	private static void Round() {
		Box(Make("Planet", 0f, 0f, null), 10f, 10f, false);
		GameObject player = Make("Player", 0f, 5.5f, null);
		// A gravityScale of 0 leaves Physics2D.gravity, a fixed pull along -y, out of this body's
		// motion. The 10×10 planet's top at y 5 meets the bottom of the player's box at 5.5 - 0.5.
		player.AddComponent<Rigidbody2D>().gravityScale = 0f;
		Box(player, 1f, 1f, false);
		RoundCharMover mover = player.AddComponent<RoundCharMover>();
		mover.forwardSpeed = 3f;
		mover.jumpForce = 50f;
	}

	private static GameObject Make(string name, float x, float y, Transform parent) {
		GameObject obj = new GameObject(name);
		// The parent is set first so that x and y are world coordinates: under a parent at (10,
		// 0), (0, 1) is stored as localPosition (-10, 1).
		obj.transform.parent = parent;
		obj.transform.position = new Vector3(x, y, 0f);
		return obj;
	}

	// Prefabs stay out of the scene: only what Instantiate makes of them takes part.
	private static GameObject Prefab(string name) {
		GameObject prefab = new GameObject(name);
		Engine.scene.Remove(prefab);
		return prefab;
	}

	private static BoxCollider2D Box(GameObject obj, float width, float height, bool isTrigger) {
		BoxCollider2D box = obj.AddComponent<BoxCollider2D>();
		box.size = new Vector2(width, height);
		box.isTrigger = isTrigger;
		return box;
	}
}
