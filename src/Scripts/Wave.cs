/*
 * Moves the object around a circle of radius amplitude by adding the change in a rotating vector
 * each frame, so the wave stacks on any other motion. Angles are in degrees, so frequency is in
 * degrees per second.
 */
using UnityEngine;

public class Wave : MonoBehaviour {
	public float phase;
	public float frequency = 1;
	public float amplitude = 1;

	private Vector2 lastAngle = new Vector2(1,0);
	// Use this for initialization
	void Start () {
		// Sets the start vector's length to amplitude and turns it by phase degrees without moving
		// the object.
		lastAngle = amplitude * rotate(lastAngle,phase);
	}
	
	// Update is called once per frame
	void Update () {
		Vector2 thisAngle= rotate(lastAngle,Time.deltaTime*frequency);
		transform.position = transform.position + new Vector3(thisAngle.x - lastAngle.x,thisAngle.y-lastAngle.y,0);
		lastAngle = thisAngle;
	}

	Vector2 rotate( Vector2 vec, float angle){
		return Quaternion.AngleAxis(angle,Vector3.forward)* vec;
	}

}
