/*
 * After a delay, starts a PRIDALIN.Animation2D local-scale animation toward the current scale with
 * Y raised by 0.2, shaped by breathing.
 */
using UnityEngine;

public class scale_mouse_parent : MonoBehaviour 
{
    public PRIDALIN.PRIDALINAnimationCurve breathing;
    void Start() 
    {
        // Each instance draws its own delay, so copies start out of step.
        Invoke("xtreme", Random.Range(1f, 2f));
    }

    // Update is called once per frame
    void Update() {

    }
    void xtreme() 
    {
        PRIDALIN.Animation2D.DoAnimate(transform, new Vector3(transform.localScale.x, transform.localScale.y + 0.2f, transform.localScale.z), PRIDALIN.Animation2D.AnimationMode.LocalScale, true, 0, breathing, 0.8f, Vector3.zero);
    }
}
