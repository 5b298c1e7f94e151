/*
 * Draws the GUI for the current GameState on every OnGUI call: a main menu, a high-score list or
 * an end screen. The main menu and high-score screens set timeScale to 0, and Play sets it back to
 * 1. The end screen stores the score and logs analytics once per game. Its button reloads the
 * level, and GameState.Awake then returns the game to MainMenu.
 */
using UnityEngine;
using System.Collections.Generic;

public class MenuHandler : MonoBehaviour {
	public Font menuFont;
	public Texture2D facebookTexture;
	public Texture2D buttonBackground;
	public ScoreHandler scoreHandler;
	public GoogleAnalyticsV3 googleAnalytics;
	public GameState gameState;
	/// <summary>
	/// Guards the one-time end-of-game work; the main menu clears it.
	/// </summary>
	private bool endThingsSet;
	private GUIStyle endTextStyle;
	private GUIStyle endButtonStyle;
	private GUIStyle menuButtonStyle;
	private string timeStr = string.Empty;
	private string coinsStr = string.Empty;
	private Vector2 endSize = new Vector2();
	private bool scoreloaded;
	private List<int> coins = new List<int>();
	private List<int> times = new List<int>();

	private Color buttonColor = new Color(1f,0.5f,0f);//FF7F00
	void Start(){
		googleAnalytics.LogScreen("Main menu");
	}
	
	void OnGUI(){
		if (gameState.state == GameState.State.EndGame){
            // OnGUI runs several times per frame, so without this flag storeScores would insert
            // the same run repeatedly.
            if (!endThingsSet) {
                int coinCount = scoreHandler.Coins;
                // The time is in tenths of a second. For example, 12.34 s becomes 123, which is
                // shown as "12.3".
                int desiSeconds = Mathf.RoundToInt(Time.timeSinceLevelLoad * 10);
                timeStr = "You survived for " + desiSeconds / 10 + "." + desiSeconds % 10 + " seconds";
                coinsStr = "and collected " + coinCount + " coins.";
                scoreHandler.storeScores(desiSeconds);

                googleAnalytics.LogScreen("Game over");
                var timer = new TimingHitBuilder()
                                .SetTimingCategory("In game")
                                .SetTimingInterval(desiSeconds)
                                .SetTimingName("Player survived")
                                .SetTimingLabel("Player survived");
                googleAnalytics.LogTiming (timer);
            }
			// The styles are rebuilt on every call, and the font size scales with screen height.
			endTextStyle = new GUIStyle(GUI.skin.box);
			endTextStyle.stretchWidth = true;
			endTextStyle.stretchHeight = true;
			endTextStyle.wordWrap = true;
			endTextStyle.font = menuFont;
			endTextStyle.fontSize = Screen.height/15;
			endTextStyle.normal.textColor = Color.black;
			endTextStyle.normal.background = buttonBackground;
			endTextStyle.alignment = TextAnchor.MiddleCenter;

			endButtonStyle = new GUIStyle(endTextStyle);
			endButtonStyle.normal.textColor = buttonColor;

			endThingsSet = true;
			// All three end boxes share this size. It is measured from the time text, then made
			// 30% wider and 10% taller.
			endSize = endTextStyle.CalcSize(new GUIContent(timeStr));
			endSize.x *=1.3f;
			endSize.y *= 1.1f;

			// For box height h, the rows span H/2-2h to H/2-h, H/2-h/2 to H/2+h/2, and H/2+h to
			// H/2+2h, which leaves a half-height gap between rows.
			GUI.Box(new Rect ((Screen.width - endSize.x)/ 2,(Screen.height - endSize.y*4)/2, endSize.x, endSize.y),timeStr,endTextStyle);
			GUI.Box(new Rect ((Screen.width - endSize.x)/ 2,(Screen.height - endSize.y*1)/2, endSize.x, endSize.y),coinsStr,endTextStyle);
			if(GUI.Button (new Rect ((Screen.width - endSize.x)/ 2,(Screen.height + endSize.y*2)/2, endSize.x, endSize.y),"Go to Main Menu",endButtonStyle)){
				// Reloading recreates the scene objects, which resets the score, the speed and the
				// state.
				Application.LoadLevel(Application.loadedLevelName);
			}
		}
		else if(gameState.state == GameState.State.MainMenu) {

			endThingsSet = false;
			// A time scale of zero freezes physics and scaled time while the menu is shown.
			Time.timeScale = 0f;
			menuButtonStyle = new GUIStyle(GUI.skin.box);
			menuButtonStyle.stretchWidth = true;
			menuButtonStyle.stretchHeight = true;
			menuButtonStyle.wordWrap = true;
			menuButtonStyle.font = menuFont;
			menuButtonStyle.fontSize = Screen.height/12;
			menuButtonStyle.normal.textColor = Color.black;
			menuButtonStyle.alignment = TextAnchor.MiddleCenter;
			menuButtonStyle.normal.background = buttonBackground;

			// Every menu button is sized from this text, widened 20% and made 10% taller.
			Vector2 menuButtonSize = menuButtonStyle.CalcSize(new GUIContent("High Scores"));
			menuButtonSize.x *= 1.2f;
			menuButtonSize.y *= 1.1f;

			float titleHeight = Screen.height * 0.3f;
			// The title is 30% of the screen height and keeps the background texture's aspect
			// ratio.
			Vector2 titleSize = new Vector2 ((titleHeight * buttonBackground.width/buttonBackground.height),titleHeight);

			GUI.Label(new Rect ((Screen.width - titleSize.x)/ 2,0, titleSize.x, titleSize.y),"Bluefinch\nGames",menuButtonStyle);

			menuButtonStyle.normal.textColor = buttonColor;

			// The top edges of the three buttons sit at H/2-1.5h, H/2 and H/2+1.5h, leaving a
			// half-height gap between buttons.
			if(GUI.Button (new Rect ((Screen.width - menuButtonSize.x)/ 2,(Screen.height - menuButtonSize.y*3)/2, menuButtonSize.x, menuButtonSize.y),"Play",menuButtonStyle)){
				googleAnalytics.LogScreen("Game");
				gameState.state = GameState.State.InGame;
				Time.timeScale = 1f;
			}

			if(GUI.Button (new Rect ((Screen.width - menuButtonSize.x)/ 2,(Screen.height - menuButtonSize.y*0)/2, menuButtonSize.x, menuButtonSize.y),"HighScore",menuButtonStyle)){
				gameState.state = GameState.State.HighScore;
			}


			if(GUI.Button (new Rect ((Screen.width - menuButtonSize.x)/ 2,(Screen.height + menuButtonSize.y*3)/2, menuButtonSize.x, menuButtonSize.y),"Quit",menuButtonStyle)){
				Application.Quit();
			}

			// The background is swapped only after the text buttons are drawn, so only the square
			// icon button below uses this texture.
			menuButtonStyle.normal.background = facebookTexture;

			// The button is a square with a side of one button height, inset a third of that from
			// the top-left corner.
			if(GUI.Button (new Rect (menuButtonSize.y/3,menuButtonSize.y/3, menuButtonSize.y, menuButtonSize.y),string.Empty,menuButtonStyle)){
				googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Facebook").SetEventAction("Oppened"));
				Application.OpenURL("https://www.facebook.com/bluefinchgames");
			}
			
		}
		else if(gameState.state == GameState.State.HighScore) {
			// Loads the scores once per visit, and the Back button clears the flag so the next
			// visit reloads them.
			if (!scoreloaded) {
				googleAnalytics.LogScreen("High Score");
				ScoreHandler scoreHandler = GameObject.Find("Score").GetComponent<ScoreHandler>();
				coins = scoreHandler.loadCoins();
				times = scoreHandler.loadTimes();
				scoreloaded = true;
			}
			Time.timeScale = 0f;

			GUIStyle style = new GUIStyle(GUI.skin.box);
			style.font = menuFont;
			style.fontSize = Screen.height/20;
			style.normal.textColor = Color.black;
			style.normal.background = buttonBackground;
			style.alignment = TextAnchor.MiddleCenter;

			GUIStyle buttonStyle = new GUIStyle(style);
			buttonStyle.normal.textColor = buttonColor;

			// The height is split into HIGHSCORE_COUNT + 1.5 rows. With 8 entries and a height of
			// 950, each row is 100 px and the text is 76 px; the Back button takes the ninth row.
			int textRegion = Mathf.FloorToInt(Screen.height / (ScoreHandler.HIGHSCORE_COUNT + 1.5f));
			int textHeight = Mathf.FloorToInt(textRegion / 1.3f);
			for (int i = 0; i < ScoreHandler.HIGHSCORE_COUNT; i++) {
				// loadScoreInts pads both lists to at least HIGHSCORE_COUNT entries, so every i
				// here is in range.
				string score = coins[i] + " coins in " + (times[i] / 10) + "." + (times[i] % 10) + "s.";
				GUI.Box(new Rect (Screen.width / 5 ,i * textRegion + textRegion * 0.5f, 3 * Screen.width / 5 ,textHeight ),score,style);
			}
			if(GUI.Button (new Rect (Screen.width / 5 ,ScoreHandler.HIGHSCORE_COUNT * textRegion + textRegion * 0.5f, 3 * Screen.width / 5 ,textHeight), "Back", buttonStyle)){
				googleAnalytics.LogScreen("Main menu");
				gameState.state = GameState.State.MainMenu;
				scoreloaded = false;
			}
			
		}
	}
}
