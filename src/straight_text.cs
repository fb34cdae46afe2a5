/*
 * Keeps the temp object's rotation fixed each frame at its Awake value.
 */
using UnityEngine;

public class straight_text : MonoBehaviour
{
    public GameObject temp;
    private Quaternion rotation;
    void Awake()
    {
        rotation = temp.transform.rotation;
    }
    void Update()
    {
        temp.transform.rotation = rotation;
    }
}
