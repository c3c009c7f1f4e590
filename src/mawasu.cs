using UnityEngine;

public class mawasu : MonoBehaviour {
    public float SpinX, WobbleAmount, SpinZ, BounceForce;
	// Use this for initialization
	void Start () {
        
    }
	
	// Update is called once per frame
	void Update () {
        // Spins by fixed x and z rates, with a random y rate of 5–14 degrees per second each
        // frame.
        transform.Rotate(new Vector3(SpinX, Random.Range(5, 15), SpinZ) * Time.deltaTime);
        // The integer Random.Range gives 4 every time, so the bounce threshold is y <= 4.
        if (transform.position.y <= Random.Range(4, 5))
        {
            transform.GetComponent<Rigidbody>().AddForce(0, BounceForce, 0);
        }
    }
}
