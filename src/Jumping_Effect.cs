using UnityEngine;

[AddComponentMenu("Nt/Effects/Jumping")]
public class Jumping_Effect : MonoBehaviour {
	
	public float Speed = 2f;
	public float Height = 1f;
	private Vector3 IdealPos;
	private Transform Trans;
	
	void Start () {
		enabled = true;
		Trans = transform;
		// The rest position is captured once, so later moves by other code are overwritten each
		// frame.
		IdealPos = Trans.position;
	}
	
	void Update () {
		// This moves along y between -Height and +Height. With Speed 2 and Height 1, one sweep of
		// 2 units takes 1 s.
		float Pos =  Mathf.PingPong( Time.time * Speed, 2 * Height) - Height;
		Vector3 TPos = IdealPos;
		TPos.y -= Pos;
		Trans.position = TPos;
	}
}
