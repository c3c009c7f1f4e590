/*
 * Eases this object, as a camera, through the start intro and the ranking view, driven by
 * GameController's state. State -1 opens phase 0. That phase slides toward target and a
 * straight-down angle, sets the controller to state 6 from three seconds on, and ends at six
 * seconds. State 7 slides the camera to a separate ranking pose.
 */
using UnityEngine;

public class CameraDirector : MonoBehaviour {
    public GameController Controller;
    public float IntroTimer, RankingTimer;
    public int Phase,PhaseStep;
    void Start()
    {
        IntroTimer = 0;
        Phase = 100;
        PhaseStep = 0;
        RankingTimer = 0;
    }
        Vector3 target = new Vector3(0,130.76f,-68.50001f);

    // Update is called once per frame
    void Update()
    {
        if (Controller.game == 7)
        {
            transform.position = Vector3.Slerp(transform.position,new Vector3(43, 101, 1617), Time.deltaTime * 1.5f);
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(66.485f, -462.46f, 22.229f), Time.deltaTime * 1.5f);
            RankingTimer += Time.deltaTime;
        }
        // PhaseStep 1 stops the intro from restarting on every frame while state -1 lasts.
        // Clearing it at three seconds rearms it for the next run.
        if (Controller.game==-1&&PhaseStep == 0)
        {
            IntroTimer = 0;
            Phase = 0;
            PhaseStep = 1;
        }
        if (Input.GetKey(KeyCode.K))
        {
            PhaseStep = 0;
            Phase = 1;
        }
        if (Phase == 0)
        {
            transform.position = Vector3.Slerp(transform.position, target, Time.deltaTime * 1.5f);
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(90, 0, 0), Time.deltaTime * 1.5f);
            IntroTimer += Time.deltaTime;
            if (IntroTimer >= 3)
            {
                Controller.game = 6;
                PhaseStep = 0;
            }
            if (IntroTimer >= 6)
            {
                Phase = 1;
            }
            
        }
    }
}
