/*
 * Saves its start position and, once per run when the game enters state -1, moves back there while
 * keeping its rotation. Returning to state 0 rearms the reset.
 */
using UnityEngine;

public class garbage1 : MonoBehaviour {
    public Vector3 RestPosition;
    public GameController Controller;
    public int ResetDone;
    // Use this for initialization
    void Start()
    {
        RestPosition = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        if (Controller.game == 0)
        {
            ResetDone = 0;
        }
        if (Controller.game == -1 && ResetDone == 0)
        {
            ResetDone = 1;
            transform.position = RestPosition;
        }
    }
}
