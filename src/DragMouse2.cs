/*
 * Drag handler for Rat2 that works like the Rat1 one. It drags Rat2 inside a band and, when the
 * conditions hold, animates it to Rat2Target and reactivates Rat1.
 */
using UnityEngine;

public class DragMouse2 : MonoBehaviour {
	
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
			position.z = Script30.Rat2.transform.position.z;			
			position.y = Script30.Rat2.transform.position.y;
			
			// The band runs from 895 to 896.5. Past 895.5, with counter under 10, the hand-off
			// runs once, because Rat2Active is cleared.
			if (position.x > (896 - 1f) && position.x < (896 + 0.5f))
			{
				Script30.Rat2.transform.position = position;
				if (position.x > (895.9f - 0.4f) && Script30.counter < 10 && Script30.Rat2Active == true) {					
					PRIDALIN.Animation2D.DoAnimate( Script30.Rat2.transform, Script30.Rat2Target.localPosition, PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0f, ac, 0.5f, new Vector3(1f, 1f, 1f) );
					Script30.Rat1.SetActive(true);
					Script30.Rat2Active = false;

				}
			}
		}
	}
}
