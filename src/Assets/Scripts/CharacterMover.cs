/*
 * Makes the character jump on up-key, touch or left-mouse input, but only shortly after it last
 * touched a trigger and once the cooldown has passed. Touching a trigger tagged as a coin adds to
 * the score, hides the coin and plays a sound.
 */
using UnityEngine;

public class CharacterMover : MonoBehaviour {
	public float jumpCooldown = 0.3f;
	public float jumpForce = 20f;
	public float groundThreshold = 0.05f;

	private float lastJumpTime;
	private ScoreHandler scoreHandler;
	private AudioSource coinSound;
	private float lastOnGround;
	// Use this for initialization
	void Start () {
		scoreHandler = GameObject.Find("Score").GetComponent<ScoreHandler>();
		coinSound = GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKey("up") || Input.touchCount > 0 || Input.GetMouseButton(0)){
			// The character counts as grounded only if a trigger stay was reported less than
			// groundThreshold seconds ago (0.05 by default).
			if(Time.timeSinceLevelLoad - lastOnGround < groundThreshold && Time.time - lastJumpTime  > jumpCooldown){
				rigidbody2D.AddForce(new Vector2(0,jumpForce));
				lastJumpTime = Time.time;
			}
		}
	}

	void OnTriggerEnter2D(Collider2D collision) {
		if (collision.gameObject.tag == "Coins") {
			scoreHandler.coinIncrement();
			collision.gameObject.SetActive(false);
			coinSound.Play();
		}
	}

	/// <summary>
	/// Any trigger refreshes the ground time, coins included, while the contact lasts.
	/// </summary>
	void OnTriggerStay2D(Collider2D collision) {
		lastOnGround = Time.timeSinceLevelLoad;
	}
}
