/*
 * Switches the game to EndGame when this object drops below minHeight or falls more than
 * maxHorizontal behind the reference object's x.
 */
using UnityEngine;

public class KillByFalling : MonoBehaviour {
	public float minHeight = -5f;
	public float maxHorizontal = 10f;
	public GameState gameState;
	public GameObject horizontalPositionRef;
	void Update () {

		if (transform.position.y < minHeight || transform.position.x + maxHorizontal <horizontalPositionRef.transform.position.x) {
			gameState.state = GameState.State.EndGame;
		}
	}
}
