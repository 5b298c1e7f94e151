/*
 * Moves the body around the point CenterOfGravity. Each frame it sets a tangent velocity and
 * pushes toward the point with a force that grows by gravityMagnitute per second. A jump subtracts
 * jumpForce from that force, and collision enter and exit set the grounded flag.
 */
using UnityEngine;

public class RoundCharMover : MonoBehaviour {
	public float jump_cooldown = 0.3f;
	public float  jumpForce = 500f;
	public float forwardSpeed = 0.5f;
	public float gravityMagnitute = 9.8f;
	public Vector2 CenterOfGravity = new Vector2(0f,0f);

	private bool isOnGround;
	private float last_jump_time;
	private float downSpeed;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		Vector2 down = (CenterOfGravity-rigidbody2D.position).normalized;

		// Only a positive accumulated pull is cleared on contact, so a jump's negative value
		// survives while the body is still touching.
		if (isOnGround && downSpeed > 0) {
			downSpeed = 0;
		}
		downSpeed += gravityMagnitute * Time.deltaTime;

		// Rotating down by +90° gives the travel direction. For example, down (0,-1) gives forward
		// (1,0).
		Vector2 forward = new Vector2(-down.y,down.x);
		if (Input.GetKey("up") || Input.touchCount >0 || Input.GetMouseButton(0)){
			if (isOnGround && Time.time - last_jump_time  > jump_cooldown){
				downSpeed -= jumpForce;
				last_jump_time = Time.time;
			}
		}
		
		
		rigidbody2D.velocity = forward * forwardSpeed;
		
		rigidbody2D.AddForce (down * downSpeed);
		
		
		
		rigidbody2D.rotation = Vector2.Angle(down,Vector2.up) * Mathf.Sign(-down.x) + 180;
	}
	void OnCollisionEnter2D( Collision2D collision){
		isOnGround = true;
	}
	void OnCollisionExit2D( Collision2D collision){
		isOnGround = false;
	}
}
