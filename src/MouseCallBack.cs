/*
 * Relays mouse down and up on this object's collider to static delegates that every instance
 * shares, skipping any delegate left unset.
 */
using UnityEngine;

public class MouseCallBack : MonoBehaviour {
	public delegate void eOnMouseUp();
	public static eOnMouseUp onMouseUp;
	public delegate void eOnMouseDown();
	public static eOnMouseDown onMouseDown;

	void OnMouseUp() {		
		if(onMouseUp != null) {			
			onMouseUp();
		}
	}	
	void OnMouseDown() {		
		if(onMouseDown != null) {			
			onMouseDown();
		}
	}
}
