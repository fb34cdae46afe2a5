using UnityEngine;

public class Gizzzz_game6 : MonoBehaviour {

	public Transform target1;
	public Transform target2;
	public Transform target3;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Draws red unit cubes at the three targets in the Scene view. Each must be assigned.
	/// </summary>
	void OnDrawGizmos(){
		Gizmos.color = Color.red;
		Gizmos.DrawCube(target1.position, new Vector3(1,1,1));
		Gizmos.color = Color.red;
		Gizmos.DrawCube(target2.position, new Vector3(1,1,1));
		Gizmos.color = Color.red;
		Gizmos.DrawCube(target3.position, new Vector3(1,1,1));
	}
}
