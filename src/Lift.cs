/*
 * Pushes its rigidbody up by force on every physics step.
 */
using UnityEngine;

public class Lift : MonoBehaviour {
    public int takasa, force;
	// Use this for initialization
	void Start () {
	
	}
	
	void FixedUpdate () {
	 transform.GetComponent<Rigidbody>().AddForce(0, force, 0);
	}
}
