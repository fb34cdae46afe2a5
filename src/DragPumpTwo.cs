/*
 * Counts pump strokes on MiniGame28's second handle. The handle follows the pointer vertically
 * within min and max, and each stroke grows the heart and its shadow. Strokes stop at 30, counted
 * in HeartCounter, which the other handle also uses.
 */
using UnityEngine;

public class DragPumpTwo : MonoBehaviour {
		
	public MiniGame28 Script28;
	private bool  stroke_counted;
	public float min;
	public float max;
	
	// Use this for initialization
	void Start () {
		
		if (Script28 == null)
		{
			Script28 = GameObject.Find("MiniGame_28").GetComponent<MiniGame28>();
		}
		
	}

	void OnMouseDrag () {
		
		if (Script28.GameFinish == false)
		{
	    Vector3 position = Camera.main.ScreenToWorldPoint(PRIDALIN.InputX.mousePosition);
		position.z = Script28.Handle2.position.z;
		position.x = Script28.Handle2.position.x;
		
		position.y = Mathf.Clamp( position.y, min, max);


		// A stroke needs y above 2.45 and then below 1.40, both strict. Thirty strokes add 30 ×
		// 0.06 = 1.8 to each heart axis.
		if(position.y > 2.45f) {
			stroke_counted = false;
		}
		
		if (position.y < 1.40f && Script28.HeartCounter < 30 && stroke_counted == false) {
			Script28.Heart.localScale += new Vector3 (0.06f, 0.06f, 0.06f);
			
			Script28.HeartShadow.transform.localScale += new Vector3 (0.06f, 0f, 0f);			
			
			Script28.HeartCounter ++;
			stroke_counted = true;
			
			if (Home_script.SoundCount == true)
			{
					GetComponent<AudioSource>().PlayOneShot(Script28.AirFill, 1.0f);
			}
			
		}
		Script28.Handle2.position = position;
		}
	}	
}
