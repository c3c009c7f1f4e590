/*
 * Runs each round as a state machine on the integer game, which CameraDirector and Player also
 * read and write. From state 0, Space starts a run, and the camera intro then sets state 6. That
 * countdown leads to the timed state 2. Player's goal flag ends the run in state 5, and its 'over'
 * trigger ends it in state 3. State 5 files the time into a top-five set and a full sorted list,
 * and Space then shows that list in state 7; R from state 0 shows only the top five. restart
 * returns everything to state 0 and is reached by H, K or 200 seconds without a reset point.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameController : MonoBehaviour
{
	public Text gameover;
	public int RankKind;
	public float KameHeight;
	public Vector3 kame3, kame2;
	public GameObject basyo, kame;
	public Text OwnText;
	/// <summary>
	/// Ascending list of every clear time this session, kept in rank[1..RankCount]; index 0 is
	/// never used. Start fills places 1 to 10000 with 9999, so the state 7 view shows 9999 for
	/// places nobody has reached yet.
	/// </summary>
	public float[] rank = new float[11111];
	public Transform target;
	public int RankCount;
	public int RankingDone;
	/// <summary>
	/// Round state: 0 waiting, -1 start pressed, -2 top-five view, 6 countdown, 2 timed run, 3 game
	/// over, 5 cleared, 7 full ranking. Checks for 1 and 4 also appear.
	/// </summary>
	public int game;
	public Text ownn;
	public GameObject open;
	public Text StatusText;
	public float posi;
	public int Counter;
	public Text MessageText;
	public Text name;
	public Text poin;
	public float point;
    public GameObject help;
    int RankingPlace;
    public int ClearHandled;
    void Start() {
        restart();
        // Only Start sets these records, and restart leaves rank and one to five alone, so they
        // persist across rounds.
        for (int i = 1; i <= 10000; i++)
        {
            rank[i] = 9999;
        }
        RankCount = 0;
        // 1000 marks an empty top-five slot, so any time up to 1000 seconds takes it.
        one = 1000;
        two = 1000;
        three = 1000;
        four = 1000;
        five = 1000;
        timeend = 0;
    }

	// Update is called once per frame
	void Update () {
        // Seconds since the last reset point. State 0 pins it to zero. In any other state it grows
        // until a clear, Space on the clear screen or restart zeroes it, and at 200 seconds the
        // game restarts by itself, for example when left on a ranking screen.
        timeend += Time.deltaTime;
        if (game == 0)
        {
            timeend = 0;
            ClearHandled = 0;
        }
        if (timeend >= 200)
        {
            restart();
            timeend = 0;
        }
        if (game == 2) {
            // Player sets atari on touching the goal. Clearing it here makes the goal count once,
            // and the running time is frozen into point before the state leaves 2.
            if (Player.atari == 1) {
				Player.atari=0;
				point = time;
				// Lets the cleared state save this result into the top five and the full ranking
				// exactly once.
				RecordSaved = 0;
				RankingDone = 0;
                
                game = 5;
            }
            time += Time.deltaTime;
            time1.text = "" + time;
            
        }
        
	}
	public Player Player;
	public GameObject PlayerObject;
    public Camera main;
	public int stop;
	public Text time1;
	public float time;
	private Vector3 offset;
	public GameObject sann, Sign2, Sign3;
	public float CountdownTimer, AnimTimer;
	public float HeightOffset, DepthOffset;
    public float one,two,three,four,five;
    public float toumei;
    public int RecordSaved;
    //ranking
    public Text FirstRankText,SecondRankText,ThirdRankText,FourthRankText,FifthRankText;
    public Text FirstMarker, SecondMarker, ThirdMarker, FourthMarker, FifthMarker;
    public Text RankingTitle,YourTimeText,RestartHintText;
    public Text homran;
    /// <summary>
    /// Top-five place of the latest clear, 1 to 5, or the 0 set by restart when the time missed the
    /// top five.
    /// </summary>
    public int YourRank;
    /// <summary>
    /// Blink phase for the state 7 arrow; it climbs 3 per second and wraps once past 2.
    /// </summary>
    public float omez;
    public Text home;
    public Renderer renderer;
    public float timeend;
    public int end;
    void FixedUpdate() {
        if (game == 3)
        {
            gameover.text = " Game Over";
            StatusText.text = "      Press:'H'key";
            if (Input.GetKey(KeyCode.H))
            {
                restart();
            }
        }
        toumei += Time.deltaTime;
        // K restarts from any state; CameraDirector also reads K and ends its intro.
        if (Input.GetKey(KeyCode.K))
        {
            restart();
        }
        if (game == 0)
        {
            // Space starts a run: the player returns to its start point and the countdown timer is
            // cleared. GameController has no branch for -1; CameraDirector notices it, plays the
            // intro and then sets state 6.
            if (Input.GetKey(KeyCode.Space))
            {
                game = -1;
                MessageText.text = "";
                StatusText.text = "";
                homran.text = "";
                PlayerObject.transform.position = new Vector3(0, 9.760019f, -82);
                toumei = 0;
                help.transform.position = new Vector3(21.5f, 520.8f, -57.2f);
                CountdownTimer = 0;
            }
            // R opens the top-five view in state -2 with its reveal timer cleared.
            if (Input.GetKey(KeyCode.R))
            {
                 AnimTimer = 0;
                game = -2;
                MessageText.text = "";
                homran.text = "";
                StatusText.text = "";
                PlayerObject.transform.position = new Vector3(0, 9.760019f, -82);
                help.transform.position = new Vector3(0, 888, -54.8f);
                CountdownTimer = 0;
            }
        }
           
        if (game == 1||game==2||game==6) {
			// Progress marker: the player's z plus 81, floored at 0, is scaled by 43/1582 into the
			// marker's local height. At the start point z is -82, so the value clamps to 0 and the
			// marker sits at -23; at z 1501 it reaches 43 and the marker sits at 20.
			kame3 = PlayerObject.transform.position;
			kame3.z += 81;
			if (kame3.z < 0) {
				kame3.z = 0;
			}
			KameHeight = kame3.z*43/1582;
			kame.transform.localPosition = new Vector3 (14.76f, KameHeight-23, 43.76f);
        }
            
        if (game == 6)
        {
            // Countdown: sann shows for the first second, Sign2 for the second and Sign3 for the
            // third, and y 720.1 is where each one is parked. At three seconds the timed run
            // begins in state 2, with time still 0 from restart.
            CountdownTimer += Time.deltaTime;
            sann.transform.position = new Vector3(0, 72.1f, -55);
            basyo.transform.localPosition = new Vector3(14.7f, 0, 43.6f);
            if (CountdownTimer >=1 && CountdownTimer < 2)
            {
                sann.transform.position = new Vector3(0, 720.1f, -55);
                Sign2.transform.position = new Vector3(0, 72.1f, -55);
            }
            if (CountdownTimer >= 2 && CountdownTimer < 3)
            {
                sann.transform.position = new Vector3(0, 720.1f, -55);
                Sign2.transform.position = new Vector3(0, 720.1f, -55);
                Sign3.transform.position = new Vector3(0, 72.1f, -55);
                
            }
            if (CountdownTimer >= 3)
            {
                sann.transform.position = new Vector3(0, 720.1f, -55);
                
                Sign3.transform.position = new Vector3(0, 720.1f, -55);
                game = 2;
            
            }
        }
        
        if (game == 1 && Player.atari == 1) {
			Player.atari=0;
			game = 4;
        }
        if (game == 5 || game == 7)
        {
            // Turns the open object toward yaw -178.274 on the clear and ranking screens; restart
            // tips it back to 90 degrees on x.
            open.transform.rotation = Quaternion.Slerp(open.transform.rotation, Quaternion.Euler(0, -178.274f, 0), 1 * Time.deltaTime);
        }
            // Runs once per clear and zeroes the idle timer on arrival; state 0 rearms the flag in
            // Update.
            if (game == 5&&ClearHandled==0)
            {
            timeend = 0;
            ClearHandled = 1;
        }
		if(game==5){
			name.text = "Game Clear";
			MessageText.text = "Press:'Space'key";
			poin.text = "Time : "+point;
			time1.text = ""+point;
            // Top-five insert: the first slot the time ties or beats takes it, slower entries
            // shift down, and the old fifth is lost. With 10, 20, 30, 40, 50 and point 25,
            // YourRank becomes 3 and the set becomes 10, 20, 25, 30, 40. A time above five changes
            // nothing.
            if (RecordSaved == 0)
            {
                RecordSaved = 1;
                if (point <= one)
                {
                    YourRank = 1;
                    five = four;
                    four = three;
                    three = two;
                    two = one;
                    one = point;
                    
                }
                else
                {
                    if (point <= two)
                    {


                        YourRank = 2;
                        five = four;
                        four = three;
                        three = two;
                        two = point;
                    }
                    else
                    {
                        if (point <= three)
                        {
                            YourRank = 3;
                            five = four;
                            four = three;
                            three = point;

                        }
                        else
                        {
                            if (point <= four)
                            {
                                YourRank = 4;
                                five = four;
                                four = point;
                              

                            }
                            else
                            {
                                if (point <= five)
                                {
                                    YourRank = 5;
                                    five = point;

                                }


                            }

                        }


                    }

                }
            }
            if (RankingDone == 0)
            {
                // Sorted insert into the ascending list rank[1..RankCount]. It shifts from the end
                // backwards so no entry is overwritten, and a tie goes in front of the earlier
                // equal time. If nothing is slower, the time is appended. RankingPlace keeps the
                // place for display.
                bool inserted = false;
                for (int i = 1; i <= RankCount; i++)
                {
                    if (rank[i] >= point)
                    {
                        for (int j = RankCount; j >= i; j--)
                        {
                            rank[j + 1] = rank[j];


                        }
                        rank[i] = point;
                        RankCount++;
                        RankingPlace = i;
                        RankKind = 1;
                        inserted = true;
                        break;
                    }

                }
                if (!inserted)
                {
                    RankCount++;
                    rank[RankCount] = point;
                    RankingPlace = RankCount;
                    RankKind = 2;
                }
                RankingDone = 1;
            }
			// Space moves to the full ranking.
			if (Input.GetKey(KeyCode.Space)) {
                timeend = 0;
                basyo.transform.position = new Vector3 (1000, 1000, 1000);
				kame.transform.position = new Vector3 (1000, 1000, 1000);
				AnimTimer = 0;
				time1.text = "";
				poin.text="";
				name.text="";
				MessageText.text="";
                RankingDone = 0;
                game = 7;
			}
		}
		// Top-five view: AnimTimer grows 6 per second, so each line appears a sixth of a second
		// after the one before.
		if(game==-2){
			RankingTitle.text = "Ranking";
            AnimTimer += Time.deltaTime*6;
           if(AnimTimer>=1)
            FirstRankText.text="1位　"+one;
            if (AnimTimer >= 2)
                SecondRankText.text = "2位　" + two;
            if (AnimTimer >= 3)
                ThirdRankText.text = "3位　" + three;
            if (AnimTimer >=4)
                FourthRankText.text = "4位　" + four;
            if (AnimTimer>=5)
                FifthRankText.text = "5位　" + five;
            home.text = "Press:'H'key";
            if (Input.GetKey(KeyCode.H))
            {
                restart();
            }
        }
        if (game == 2 || game == 1)
        {
            
            // During a run this object follows the player's height and depth at fixed offsets,
            // with x held at 0.
            transform.position = new Vector3(0, Player.transform.position.y+HeightOffset, Player.transform.position.z+DepthOffset);
        }
		if(game==7){
			RankingTitle.text = "Ranking";
             // AnimTimer grows 4 per second here. Places 1 to 3 appear at 0.25, 0.5 and 0.75 s,
             // the time at 1 s, the place out of RankCount at 1.25 s, and the arrow from 1.5 s.
             AnimTimer += Time.deltaTime*4;
            if(AnimTimer>=1)
            FirstRankText.text = "1位　" + rank[1];
            if (AnimTimer >= 2)
                SecondRankText.text = "2位　" + rank[2];
            if (AnimTimer >= 3)
                ThirdRankText.text = "3位　" + rank[3];
            if (AnimTimer >=5)
               ownn.text = "" + RankingPlace + "位 / " + RankCount + "人中";
           
            if(AnimTimer>=4)
                YourTimeText.text = "YourTime:" + point;
            // Blinks the arrow for a third of every ~2/3-second cycle. It keys off YourRank from
            // the top five, not RankingPlace, and covers only ranks 1–3.
            if (AnimTimer >= 6)
            {
                omez += Time.deltaTime * 3;
                RestartHintText.text = "Press:'H'key";
                if (YourRank == 1)
                {
                    if (omez >= 0 && omez <= 1)
                        FirstMarker.text = "<=";
                    else
                        FirstMarker.text = "";
                   if(omez>2)
                        omez = 0;

                }
                if (YourRank == 2)
                {
                    if (omez >= 0 && omez <= 1)
                        SecondMarker.text = "<=";
                    else
                        SecondMarker.text = "";
                    if (omez > 2)
                        omez = 0;
                }
                if (YourRank == 3)
                {
                    if (omez >= 0 && omez <= 1)
                        ThirdMarker.text = "<=";
                    else
                        ThirdMarker.text = "";
                    if (omez > 2)
                        omez = 0;
                }

            }
            // H is ignored until the first three places have appeared.
            if (AnimTimer >= 3 && Input.GetKey(KeyCode.H))
            {
                restart();
            }
        }
	}
    /// <summary>
    /// Clears the on-screen texts, parks the countdown signs and both markers, and returns the
    /// player and this object to their start poses with the player's motion stopped. It also zeroes
    /// the run time and sets state 0, but leaves the records untouched.
    /// </summary>
    public void restart()
    {
        KameHeight = 0;
        timeend = 0;
        basyo.transform.position = new Vector3(1000, 1000, 1000);
        kame.transform.position = new Vector3(1000, 1000, 1000);
        Counter = 0;
        open.transform.rotation = Quaternion.Euler(90, -178.274f, 0);
        RestartHintText.text = "";
        YourRank = 0;
        toumei = 0;
        RankingTitle.text = "";
        omez = 0;
        ownn.text = "";
        gameover.text = "";
        YourTimeText.text = "";
        FirstRankText.text = "";
        SecondRankText.text = "";
        ThirdRankText.text = "";
        FourthRankText.text = "";
        homran.text = "Ranking:'R'key";
        FifthRankText.text = "";
        home.text = "";
        FirstMarker.text = "";
        SecondMarker.text = "";
        ThirdMarker.text = "";
        FourthMarker.text = "";
        FifthMarker.text = "";
        end = 0;
        poin.text = "";
        game = 0;
        time1.text = "";
        transform.position = new Vector3(41.1f, 65.3f, -29.4f);
        transform.rotation = Quaternion.Euler(35, -145, 0);
        sann.transform.position = new Vector3(0, 720.1f, -55);
        Sign2.transform.position = new Vector3(0, 720.1f, -55);
        Sign3.transform.position = new Vector3(0, 720.1f, -55);
        MessageText.text = "";
        StatusText.text = "Game Start : 'Space'";
        name.text = "";
        Player.rigid.velocity = Vector3.zero;
        Player.rigid.angularVelocity = Vector3.zero;
        PlayerObject.transform.position = new Vector3(0, 9.760019f, -82);
        offset = transform.position - target.position;
        time = 0;
        help.transform.position = new Vector3(21.5f, 52.8f, -57.2f);
    }
}
