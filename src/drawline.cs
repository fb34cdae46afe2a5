/*
 * Sets up a two-point LineRenderer in Start, and each call to Action_first_click toggles it: one
 * call shows a line from point_a to point_b, the next hides it.
 */
using UnityEngine;
[RequireComponent(typeof(LineRenderer))]
public class drawline : MonoBehaviour 
{
    public Camera tempcam;
    public float range;
    public LineRenderer beam;
    public Material beamMat;
    public Color strtclr = Color.red;
    public Color endclr = Color.red;
    public GameObject point_a;
    public GameObject point_b;
    public bool temp;

    void Start()
    {
        beam = GetComponent<LineRenderer>();
        beam.SetVertexCount(2);
        beam.SetColors(strtclr, endclr);
        beam.GetComponent<Renderer>().material = beamMat;
        beam.SetWidth(0.1f, 0.25f);
    }

    // Update is called once per frame
    void Update()
    {

    }

    void Action_first_click() 
    {
        beam.enabled = true;
        // temp records whether the line is shown; the points are read only when turning it on, so
        // later moves of them are not followed.
        if (!temp)
        {
            beam.SetPosition(0, point_a.transform.localPosition);
            beam.SetPosition(1, point_b.transform.localPosition);
            temp = true;
        }
        else 
        {
            beam.enabled = false;
            temp = false;
        }
    }
}
