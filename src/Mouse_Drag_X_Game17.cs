/*
 * Moves the Mouse transform of Game17_Script along X only, following the pointer while counter is
 * 30 or less.
 */
using UnityEngine;

public class Mouse_Drag_X_Game17 : MonoBehaviour
{
    public Game17_Script temp;
    public float min;
    public float max;

    void Start() 
    {
        if (temp == null)
        {
            temp = GameObject.Find("MiniGame_17").GetComponent<Game17_Script>();
        }
    }
    void OnMouseDrag() 
    {
        if (temp.counter <= 30)
        {
            Vector3 temp_pick = (Camera.main.ScreenToWorldPoint(PRIDALIN.InputX.mousePosition));
            temp_pick.z = temp.Mouse.position.z;
            temp_pick.y = temp.Mouse.position.y;
            // Example: with min -2 and max 2, a pointer at x 3.5 puts Mouse at x 2.
            temp_pick.x = Mathf.Clamp(temp_pick.x, min, max);
            temp.Mouse.position = temp_pick;
        }
    }
}
