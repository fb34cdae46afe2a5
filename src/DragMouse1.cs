/*
 * Lets the player drag Rat1 sideways inside a narrow band. When the conditions hold, Rat1 is
 * animated to Rat1Target and Rat2 is activated, which hands play to the other rat.
 */
using UnityEngine;

public class DragMouse1 : MonoBehaviour {
	
	public MiniGame30 Script30;
	public PRIDALIN.PRIDALINAnimationCurve ac;
	
	// Use this for initialization
	void Start () {
		if (Script30 == null)
		{
			Script30 = GameObject.Find("MiniGame_30").GetComponent<MiniGame30>();
		}
	}

	void OnMouseDrag() {
		
		if (Script30.GameFinish == false)
		{
			Vector3 position = Camera.main.ScreenToWorldPoint(PRIDALIN.InputX.mousePosition);
			position.z = Script30.Rat1.transform.position.z;			
			position.y = Script30.Rat1.transform.position.y;
			
			// The pointer x must lie between 903.5 and 904.5, or Rat1 stays put. With counter
			// under 10, the hand-off runs only once, because Rat1Active is then cleared.
			if (position.x < (903.9f+0.6f) && position.x > (903.9f - 0.4f))
			{
				
			Script30.Rat1.transform.position = position;
					
			if (position.x > 903f && Script30.counter < 10 && Script30.Rat1Active == true) {				
				PRIDALIN.Animation2D.DoAnimate( Script30.Rat1.transform, Script30.Rat1Target.localPosition, PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0f, ac, 0.5f, new Vector3(1f, 1f, 1f) );
				Script30.Rat2.SetActive(true);
				Script30.Rat1Active = false;
			}
		}
	}
}
}
