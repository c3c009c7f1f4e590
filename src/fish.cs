using UnityEngine;

public class fish : MonoBehaviour {

    public float speed;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Spins about y at speed degrees per second.
        transform.Rotate(new Vector3(0, speed, 0) * Time.deltaTime);
    }
}
