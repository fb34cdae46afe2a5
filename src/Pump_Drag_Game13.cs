/*
 * Drags the pump handle up and down within min..max, keeping its X and Z, and turns full strokes
 * into inflation of the Mouse in Game13_script. toggle makes each stroke count once: a push down
 * fills, then the handle must rise to 2.45 or higher before another push can count.
 */
using UnityEngine;

public class Pump_Drag_Game13 : MonoBehaviour
{

    public Game13_script temp;
    public bool toggle;
    public float min;
    public float max;

    void Start() 
    {
        if (temp == null)
        {
            temp = GameObject.Find("MiniGame_13").GetComponent<Game13_script>();
        }
    }
    void OnMouseDrag() 
    {
        Vector3 temp_pick = (Camera.main.ScreenToWorldPoint(PRIDALIN.InputX.mousePosition));
        temp_pick.z = temp.Pump_handle.position.z;
        temp_pick.x = temp.Pump_handle.position.x;
        // If max is below 2.45, toggle is never cleared and only the first push fills.
        temp_pick.y = Mathf.Clamp(temp_pick.y, min, max);
        if (temp_pick.y >= 2.45f)
        {
            toggle = false;
        }
        // A push to 1.4 or lower grows Mouse by 0.3 per axis, at most 15 times, once the Ready tap
        // has started the round.
        if (temp_pick.y <= 1.4f && temp.Counter_pump < 15 && !toggle && temp.onceReady)
        {
            temp.Mouse.localScale += new Vector3(0.3f, 0.3f, 0.3f);
            temp.Counter_pump++;
            toggle = true;
            if (Home_script.SoundCount)
            {
                GetComponent<AudioSource>().PlayOneShot(temp.AirFill, 1f);
            }
        }
        // The handle is moved after the fill check and always uses the clamped Y.
        temp.Pump_handle.position = temp_pick;
    }
}
