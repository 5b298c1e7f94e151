/*
 * Once the reference gets more than jumpDistance ahead of this object, moves this object
 * 2·jumpDistance ahead of the reference. For example, with jumpDistance 50, a reference at 151 and
 * this object at 100, the object moves to 251.
 */
using UnityEngine;

public class horizontalJumpMover : MonoBehaviour {
	public GameObject reference;
	public float jumpDistance = 50;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 referencePos = reference.transform.position;
		if (referencePos.x > transform.position.x + jumpDistance) {
			transform.position = new Vector3(reference.transform.position.x + 2f * jumpDistance,transform.position.y,transform.position.z);
		}
	}
}
