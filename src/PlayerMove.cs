using UnityEngine;
public class PlayerMove : MonoBehaviour {
	// Update is called once per frame
	void Update () {
		if (Input.GetKey (KeyCode.LeftArrow)) {
			// Moves 5 units per frame without deltaTime, so speed follows frame rate. Left wins
			// when both keys are held.
			transform.Translate (-5.0f, 0, 0);
		} else {
			if (Input.GetKey (KeyCode.RightArrow)) {
				transform.Translate (5.0f, 0, 0);
			}
		}

	}
}
