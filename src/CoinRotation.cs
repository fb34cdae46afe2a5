using UnityEngine;

public class CoinRotation : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		// Turns by 5 degrees each frame, so spin speed depends on frame rate.
		transform.Rotate( 0 , 5, 0);
	}
}
