/*
 * Resets the object's rotation each frame to the rotation it had at Awake.
 */
using UnityEngine;

public class chesse_rotation_zero : MonoBehaviour
{
    private Quaternion rotation;
    void Awake()
    {
        rotation = transform.rotation;
    }
    void Update()
    {
        transform.rotation = rotation;
    }
}
