/*
 * Draws a red one-unit cube gizmo at each of four assigned transforms so their positions show in
 * the Scene view.
 */
using UnityEngine;

public class Gizzzz : MonoBehaviour {

	public Transform target_mouse;
	public Transform target2;
	public Transform target3;
	public Transform target4;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Runs in the editor on gizmo redraws, so all four targets must be assigned before it is
	/// called.
	/// </summary>
	void OnDrawGizmos(){
		
		Gizmos.color = Color.red;
		Gizmos.DrawCube(target_mouse.position, new Vector3(1,1,1));
		Gizmos.color = Color.red;
		Gizmos.DrawCube(target3.position, new Vector3(1,1,1));
		Gizmos.color = Color.red;
		Gizmos.DrawCube(target2.position, new Vector3(1,1,1));
		Gizmos.color = Color.red;
		Gizmos.DrawCube(target4.position, new Vector3(1,1,1));
	}
}
