/*
 * Spins about y at speed degrees per second and pushes upward by BuoyancyForce whenever it is at
 * or below WaterLevel.
 */
using UnityEngine;

public class ship : MonoBehaviour {

    public float speed, BuoyancyForce, WaterLevel;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        transform.Rotate(new Vector3(0, speed, 0) * Time.deltaTime);
        if (transform.position.y <= WaterLevel)
        {
            transform.GetComponent<Rigidbody>().AddForce(0, BuoyancyForce, 0);
        }
    }
}
