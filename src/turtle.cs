/*
 * On each frame it sits at or below height taka, its rigidbody is pushed up by LiftForce.
 */
using UnityEngine;

public class turtle : MonoBehaviour {
    public float force, taka;
    public float LiftForce;
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (transform.position.y <= taka) {
            transform.GetComponent<Rigidbody>().AddForce(0, LiftForce, 0);
        }
    }
}
