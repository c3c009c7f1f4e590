/*
 * Moves the ball-like player with physics and reports contacts to GameController. Every physics
 * step adds a downward push. In states 1 and 2 only, WASD or the arrow keys add force along x and
 * z, scaled by SurfaceFactor. Trigger zones tagged oil or sand change that factor and the drag.
 * The goal trigger raises atari for GameController to consume, and 'over' ends the run.
 */
using UnityEngine;

public class Player : MonoBehaviour {
	
	public float Playerspeed;
	public int atari;
	public float SurfaceFactor;
    public GameController Controller;
    public Rigidbody rigid;
        // Use this for initialization
        void Start () {
		atari=0;
        SurfaceFactor = 1;
	}


	
	void FixedUpdate () {
        // A constant -11 on y every physics step adds to any gravity the rigidbody already has.
        transform.GetComponent<Rigidbody>().AddForce(0, -11, 0);
        if (Controller.game == 1 || Controller.game == 2) {
            if (Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.RightArrow))
            {
                // Example: with Playerspeed 50 the push is 50 off oil and 10 on oil.
                transform.GetComponent<Rigidbody>().AddForce(Playerspeed * SurfaceFactor, 0, 0);
            }
            if (Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.LeftArrow))
            {
                transform.GetComponent<Rigidbody>().AddForce(Playerspeed * SurfaceFactor * -1, 0, 0);
            }
            if (Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.UpArrow))
            {
                transform.GetComponent<Rigidbody>().AddForce(0, 0, Playerspeed * SurfaceFactor);
            }
            if (Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.DownArrow))
            {
                transform.GetComponent<Rigidbody>().AddForce(0, 0, Playerspeed * SurfaceFactor * -1);
            }
        }
    }
	 /// <summary>
	 /// Oil cuts steering force to a fifth and raises drag to 4; sand raises drag to 3. Leaving
	 /// either zone sets drag back to 2.
	 /// </summary>
	 public void OnTriggerStay (Collider other) {
        if (other.gameObject.tag == "oil")
        {
            SurfaceFactor = 0.2f;
            GetComponent<Rigidbody>().drag = 4;
        }
        if (other.gameObject.tag == "sand")
        {
            GetComponent<Rigidbody>().drag = 3;
        }
    }
        
       
    
    
	
	void OnTriggerExit(Collider other){
       
            if (other.gameObject.tag == "oil")
            {
                SurfaceFactor = 1;
                GetComponent<Rigidbody>().drag = 2;
            }
            if (other.gameObject.tag == "sand")
            {
                GetComponent<Rigidbody>().drag = 2;
            }
        
    }
        

	void OnTriggerEnter(Collider other){
		if(other.gameObject.tag=="goal"){
            // The goal only counts in states 1 and 2, so touching it during the countdown does
            // nothing.
            if (Controller.game == 1 || Controller.game == 2)
            {
                atari = 1;
            }
        }
        if (other.gameObject.tag == "over")
        {
            if (Controller.game == 1 || Controller.game == 2)
            {
                Controller.game = 3;
            }
        }
	}
}
