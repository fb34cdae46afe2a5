/*
 * Drag handler that slides MiniGame22's cheese pieces sideways under the pointer. On every drag
 * frame, each cheese whose static drag flag is set takes the pointer's world x and keeps its own y
 * and z.
 */
using UnityEngine;

public class DragCheese : MonoBehaviour {
	
	public MiniGame22 Script22;
	
	// Use this for initialization
	void Start () {
		
		// If no reference was set in the Inspector, it looks for the object named MiniGame_22.
		// OnMouseDrag reads Script22, so Start has to have run before any drag.
		if (Script22 == null)
		{
			Script22 = GameObject.Find("MiniGame_22").GetComponent<MiniGame22>();
		}
		
	}

	void OnMouseDrag() {
		
		// The five checks are independent. If several flags are true at once, those cheeses all
		// move to the same x. Cheese needs at least five entries.
		if(MiniGame22.Cheese1Drag == true) {
		
        Vector3 position = Camera.main.ScreenToWorldPoint(PRIDALIN.InputX.mousePosition);
		position.z = Script22.Cheese[0].transform.position.z;
		position.y = Script22.Cheese[0].transform.position.y;
		Script22.Cheese[0].transform.position = position;
		}
		
		if(MiniGame22.Cheese2Drag == true) {
		
        Vector3 position = Camera.main.ScreenToWorldPoint(PRIDALIN.InputX.mousePosition);
		position.z = Script22.Cheese[1].transform.position.z;
		position.y = Script22.Cheese[1].transform.position.y;
		Script22.Cheese[1].transform.position = position;
		}
		
		if(MiniGame22.Cheese3Drag == true) {
		
        Vector3 position = Camera.main.ScreenToWorldPoint(PRIDALIN.InputX.mousePosition);
		position.z = Script22.Cheese[2].transform.position.z;
		position.y = Script22.Cheese[2].transform.position.y;
		Script22.Cheese[2].transform.position = position;
		}
		
		if(MiniGame22.Cheese4Drag == true) {
		
        Vector3 position = Camera.main.ScreenToWorldPoint(PRIDALIN.InputX.mousePosition);
		position.z = Script22.Cheese[3].transform.position.z;
		position.y = Script22.Cheese[3].transform.position.y;
		Script22.Cheese[3].transform.position = position;
		}
		
		if(MiniGame22.Cheese5Drag == true) {
		
        Vector3 position = Camera.main.ScreenToWorldPoint(PRIDALIN.InputX.mousePosition);
		position.z = Script22.Cheese[4].transform.position.z;
		position.y = Script22.Cheese[4].transform.position.y;
		Script22.Cheese[4].transform.position = position;
		}
		
	}
}
