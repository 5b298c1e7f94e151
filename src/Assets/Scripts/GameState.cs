/*
 * Holds the current game phase, which the other scripts read and change; Awake resets it to
 * MainMenu.
 */
using UnityEngine;

public class GameState : MonoBehaviour {

	public State state = State.MainMenu;
	public enum State {InGame,EndGame,MainMenu, HighScore}

	void Awake () {
		state = State.MainMenu;
	}

}
