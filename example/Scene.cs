// Plays the engine's part for the one course: builds the scene in code, with the fields wired as the
// inspector would, and steps its frames.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each frame runs FixedUpdate, Physics, Triggers, Update and then the clock, so forces added in
/// FixedUpdate move bodies that same frame, and Update sees the moved ball.
/// </summary>
public class Scene
{
    /// <summary>
    /// Run(1) is 50 frames.
    /// </summary>
    public const float Frame = 0.02f;
    const float Gravity = 9.81f;
    // The track: its top, where restart puts the ball, and its extent.
    const float TrackTop = 9.76f, TrackHalfWidth = 10, TrackStart = -90, TrackEnd = 1510;

    /// <summary>
    /// Send, Physics and Print walk objects in creation order.
    /// </summary>
    public readonly List<GameObject> objects = new List<GameObject>();
    public readonly GameController game;
    public readonly Player player;
    public float time;
    readonly List<(Collider area, Vector3 min, Vector3 max)> areas = new List<(Collider, Vector3, Vector3)>();
    /// <summary>
    /// Areas the ball was in after the last frame.
    /// </summary>
    readonly HashSet<Collider> touching = new HashSet<Collider>();

    public Scene()
    {
        Time.deltaTime = Frame;
        var camera = Add("Main Camera");
        game = camera.AddComponent<GameController>();
        game.main = camera.AddComponent<Camera>();
        camera.AddComponent<CameraDirector>().Controller = game;
        game.HeightOffset = 12;
        game.DepthOffset = -25;
        // Each public Text field of GameController gets an object of its own name, which Print
        // uses as the line's label.
        foreach (var field in typeof(GameController).GetFields().Where(f => f.FieldType == typeof(Text)))
            field.SetValue(game, Add(field.Name).AddComponent<Text>());
        game.basyo = Add("basyo");
        game.kame = Add("kame");
        game.open = Add("open");
        game.help = Add("help");
        game.sann = Add("sann");
        game.Sign2 = Add("Sign2");
        game.Sign3 = Add("Sign3");

        game.PlayerObject = Add("Player");
        game.target = game.PlayerObject.transform;
        player = game.Player = game.PlayerObject.AddComponent<Player>();
        player.rigid = game.PlayerObject.AddComponent<Rigidbody>();
        player.rigid.drag = 2;
        player.Playerspeed = 100;
        player.Controller = game;

        // Areas span the track's width and from 1 below to 10 above its top, so a ball resting at
        // 9.76 is inside while over their z range; over holds every point at or below height 0.
        Area("goal", new Vector3(-TrackHalfWidth, TrackTop - 1, 1500), new Vector3(TrackHalfWidth, TrackTop + 10, TrackEnd));
        Area("oil", new Vector3(-TrackHalfWidth, TrackTop - 1, 300), new Vector3(TrackHalfWidth, TrackTop + 10, 350));
        Area("sand", new Vector3(-TrackHalfWidth, TrackTop - 1, 800), new Vector3(TrackHalfWidth, TrackTop + 10, 850));
        Area("over", new Vector3(-1e5f, -1e5f, -1e5f), new Vector3(1e5f, 0, 1e5f));

        Add("fish", new Vector3(30, 2, 100)).AddComponent<fish>().speed = 40;
        var ship = Body("ship", new Vector3(-40, 0, 400)).AddComponent<ship>();
        ship.speed = 10;
        ship.BuoyancyForce = 30;
        var turtle = Body("turtle", new Vector3(40, 2, 600)).AddComponent<turtle>();
        turtle.LiftForce = 30;
        turtle.taka = 2;
        Body("Lift", new Vector3(-20, 5, 1000)).AddComponent<Lift>().force = 10;
        var mawasu = Body("mawasu", new Vector3(25, 4, 1200)).AddComponent<mawasu>();
        mawasu.SpinX = 20;
        mawasu.SpinZ = 10;
        mawasu.BounceForce = 30;
        Add("garbage", new Vector3(3, TrackTop, 200)).AddComponent<garbage>().Controller = game;
        Add("garbage1", new Vector3(-3, TrackTop, 700)).AddComponent<garbage1>().Controller = game;
        var walker = Body("player2", new Vector3(50, 0, -60));
        // Its height holds; drag still slows it.
        walker.GetComponent<Rigidbody>().useGravity = false;
        walker.AddComponent<player2>().speed = 5;

        // Start, once before the first frame.
        Send("Start");
    }

    /// <summary>
    /// Throws when no object has that name; takes the first of duplicates.
    /// </summary>
    public GameObject Find(string name) => objects.First(o => o.name == name);

    /// <summary>Holds these keys, and only these, for that many seconds of frames.</summary>
    public void Run(float seconds, params KeyCode[] keys)
    {
        // Hold replaces the held set, so a Run with no keys releases all.
        Input.Hold(keys);
        // Rounded frame count: 0.7 s is 35 frames, and zero or less runs none.
        for (int i = (int)Math.Round(seconds / Frame); i > 0; i--)
        {
            Send("FixedUpdate");
            Physics();
            Triggers();
            Send("Update");
            time += Frame;
        }
    }

    GameObject Add(string name, Vector3 position = default)
    {
        var o = new GameObject(name);
        o.transform.position = position;
        objects.Add(o);
        return o;
    }

    GameObject Body(string name, Vector3 position)
    {
        var o = Add(name, position);
        o.AddComponent<Rigidbody>().drag = 1;
        return o;
    }

    void Area(string tag, Vector3 min, Vector3 max)
    {
        // Placed at the box's centre; the collider sent with trigger messages is this object's,
        // tagged with the area's name.
        var o = Add(tag, (min + max) * 0.5f);
        o.tag = tag;
        areas.Add((o.AddComponent<Collider>(), min, max));
    }

    void Send(string message)
    {
        foreach (var o in objects)
            o.SendMessage(message);
    }

    /// <summary>Gravity and drag, then velocity into position. The ball cannot sink through the track's top.</summary>
    void Physics()
    {
        foreach (var body in objects.Select(o => o.GetComponent<Rigidbody>()).Where(b => b != null))
        {
            // Gravity is added, then the velocity is scaled by 1 − drag × Frame, not below 0: drag
            // 2 gives 0.96, so from rest the ball gains −9.81 × 0.02 × 0.96 ≈ −0.188 in one frame.
            var velocity = (body.velocity + new Vector3(0, body.useGravity ? -Gravity * Frame : 0, 0)) * Math.Max(0, 1 - body.drag * Frame);
            var from = body.transform.position;
            var to = from + velocity * Frame;
            // Judged at the destination point.
            bool overTrack = Math.Abs(to.x) <= TrackHalfWidth && to.z >= TrackStart && to.z <= TrackEnd;
            // Only the ball, and only when crossing the top from above: a ball that would sink
            // from 9.76 to about 9.756 is held at 9.76 with no vertical speed, while a ball
            // already below the top keeps falling.
            if (body == player.rigid && overTrack && from.y >= TrackTop && to.y < TrackTop)
            {
                to.y = TrackTop;
                velocity.y = 0;
            }
            body.velocity = velocity;
            body.transform.position = to;
        }
    }

    /// <summary>Enter, stay and exit for the ball against each area.</summary>
    void Triggers()
    {
        var at = player.transform.position;
        foreach (var (area, min, max) in areas)
        {
            bool inside = min.x <= at.x && at.x <= max.x && min.y <= at.y && at.y <= max.y && min.z <= at.z && at.z <= max.z;
            // Add is true only for a new area and Remove only for a held one, giving enter on the
            // first frame inside, stay after it, one exit, and otherwise nothing.
            string message = inside ? (touching.Add(area) ? "OnTriggerEnter" : "OnTriggerStay") : (touching.Remove(area) ? "OnTriggerExit" : null);
            if (message != null)
                player.gameObject.SendMessage(message, area);
        }
    }
}
