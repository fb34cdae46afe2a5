using UnityEngine;

public class DragPumpOne : MonoBehaviour {
	
	
	public MiniGame28 Script28;
	private bool stroke_counted;
	public float min;
	public float max;
	
	// Use this for initialization
	void Start () {
		
		if (Script28 == null)
		{
			Script28 = GameObject.Find("MiniGame_28").GetComponent<MiniGame28>();
		}
		
	}

	/// <summary>
	/// One pump stroke counts only when the handle goes below 1.40 after first rising to 2.45 or
	/// higher; stroke_counted blocks repeats at the bottom.
	/// </summary>
	void OnMouseDrag () {
		if (Script28.GameFinish == false)
		{
		    Vector3 position = Camera.main.ScreenToWorldPoint(PRIDALIN.InputX.mousePosition);
			position.z = Script28.Handle1.position.z;
			position.x = Script28.Handle1.position.x;
			
			// min and max must include 1.40 and 2.45, or the stroke never arms or never counts.
			position.y = Mathf.Clamp( position.y, min, max);
			
			if (position.y >= 2.45f) {
				stroke_counted = false;
			}
			
			// Each stroke grows the heart by 0.06, at most 30 strokes shared with the other pump,
			// so 1.8 in total.
			if (position.y <= 1.40f  && Script28.HeartCounter < 30 && stroke_counted == false) {
				Script28.Heart.localScale += new Vector3 (0.06f, 0.06f, 0.06f);
				
				Script28.HeartShadow.transform.localScale += new Vector3 (0.06f, 0f, 0f);
				
				Script28.HeartCounter ++;
				stroke_counted = true;
				
				if (Home_script.SoundCount == true)
				{
					GetComponent<AudioSource>().PlayOneShot(Script28.AirFill, 1.0f);
				}
				
			}
			Script28.Handle1.position = position;
		}
	}	
}
