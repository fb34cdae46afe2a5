/*
 * Draws a grey half-unit cube gizmo at target1's position in the Scene view.
 */
using UnityEngine;

public class Gizzzz_Gmae10 : MonoBehaviour {

	public Transform target1;

	void Start () {
	
	}

	void Update () {
	
	}
	
	void OnDrawGizmos(){
		Gizmos.color = Color.grey;
		Gizmos.DrawCube(target1.position, new Vector3(0.5f,0.5f,0.5f));
	}
}
