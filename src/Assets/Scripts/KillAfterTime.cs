/*
 * Destroys its game object killTime seconds after Start.
 */
using UnityEngine;

public class KillAfterTime : MonoBehaviour {
	public float killTime = 5f;
	void Start () {
		Destroy(gameObject, killTime);
	}
}
