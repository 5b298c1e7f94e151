/*
 * Leapfrogs two child sprites named First and Second. Once the game area passes Second, First
 * moves the same gap beyond Second and the two swap roles, so the pair keeps covering the area
 * ahead.
 */
using UnityEngine;

public class InfiniteSprite : MonoBehaviour {
	private GameObject First,Second;
	public GameObject GameArea;
	void Start () {
		First = transform.Find("First").gameObject;
		Second = transform.Find("Second").gameObject;
	}
	
	// Update is called once per frame
	void Update () {
		if (GameArea.transform.position.x > Second.transform.position.x){
			// With First at 0 and Second at 10, First moves to 20.
			First.transform.position = new Vector3(Second.transform.position.x + (Second.transform.position.x - First.transform.position.x),First.transform.position.y,First.transform.position.z);
			GameObject tempRef;
			tempRef = Second;
			Second = First;
			First = tempRef;
		}


	}
}
