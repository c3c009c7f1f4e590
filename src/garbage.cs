/*
 * Remembers its starting pose. Once each time a run starts in state -1, it snaps back to that
 * position with rotation zeroed, and state 0 rearms the reset for the next round.
 */
using UnityEngine;

public class garbage : MonoBehaviour {
    public Vector3 RestPosition;
    public GameController Controller;
    public int ResetDone;
	// Use this for initialization
	void Start () {
        RestPosition = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
        if (Controller.game == 0)
        {
            ResetDone = 0;
            
        }
        if (Controller.game == -1&&ResetDone==0)
        {
            ResetDone = 1;
            transform.rotation = Quaternion.Euler(0, 0, 0);
            transform.position = RestPosition;
        }
	}
}
