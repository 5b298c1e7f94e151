/*
 * Moves this object along x by depth times the game area's x change since the previous frame, so
 * it follows at a fraction of that motion.
 */
using UnityEngine;

public class DepthLayer : MonoBehaviour {
	public float depth;
	public GameObject GameArea;
	private float lastX;
	// Update is called once per frame
	void Update () {
		
		float gameAreaX = GameArea.transform.position.x;
		// Because lastX starts at 0, the first frame shifts the object by the game area's full x
		// times depth.
		transform.position = new Vector3(transform.position.x + gameAreaX * depth - lastX * depth, transform.position.y ,transform.position.z);
		lastX = gameAreaX;
	}
}
