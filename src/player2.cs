/*
 * Sets the rigidbody's velocity each frame from the Horizontal and Vertical axes, with y velocity
 * forced to 0, and turns it to face the way it moved since the last frame.
 */
using UnityEngine;
public class player2 : MonoBehaviour
{
	public float speed;
	Vector3 Player_pos; //現在地
	float x; 
	float z; //移動入力
	Rigidbody rigd;
	void Start ()
	{
		Player_pos = transform.position;
		rigd = GetComponent<Rigidbody> ();
	}
	
	void Update ()
	{
		x = Input.GetAxis ("Horizontal");
		z = Input.GetAxis ("Vertical");
		rigd.velocity = new Vector3 (x * speed, 0, z * speed);
		Vector3 dir = transform.position - Player_pos;
		// Moves under 0.01 are ignored, so the heading holds while standing still.
		if (dir.magnitude > 0.01f) {
			dir.y = 0;
			this.transform.rotation = Quaternion.LookRotation (dir);
		}
		Player_pos = transform.position;
	}
}
