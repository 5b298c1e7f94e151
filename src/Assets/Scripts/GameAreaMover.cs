/*
 * Scrolls this object right at a speed that grows by accelerationFactor each frame during play and
 * shrinks toward zero after the game ends. In other states the speed stays the same.
 */
using UnityEngine;

public class GameAreaMover : MonoBehaviour {
	public float initialSpeed;
	public float accelerationFactor;
	public float deaccelerationFactor;

	public GameState gameState;



	void Update () {
		transform.Translate(Vector3.right * initialSpeed * Time.deltaTime, Space.World);
		if (gameState.state == GameState.State.InGame) {
			initialSpeed += accelerationFactor;
		}
		else if (gameState.state == GameState.State.EndGame){
			// A step that overshoots below zero is snapped to 0 on the next frame, because any
			// speed at or below 0.01 falls to the else branch.
			if (initialSpeed > 0.01f){
				initialSpeed -= deaccelerationFactor;
			}
			else{
				initialSpeed = 0f;
			}
		}
	}


}
