/*
 * Plays the game through Scene as a player would, each test from a fresh scene: keys are held for
 * spans of simulated time, then the state number, Text fields and positions are checked. Racing
 * and Cleared are starting points that RuleTests shares. Likeness takes the absolute dot product
 * because q and −q are the same turn.
 */
using System;
using UnityEngine;
using Xunit;

// Keys and the frame time are the engine's statics, so scenes must not run side by side.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>One test for each thing the game does, typed as a player would.</summary>
public class PlayTests
{
    /// <summary>
    /// 350 frames of Space; the intro and countdown tested below reach state 2 within 6.5 s.
    /// </summary>
    internal static Scene Racing()
    {
        var scene = new Scene();
        scene.Run(7, KeyCode.Space);
        return scene;
    }

    /// <summary>
    /// One frame at a time, stopping on the first frame the state leaves 2.
    /// </summary>
    internal static Scene Cleared()
    {
        var scene = Racing();
        while (scene.game.game == 2)
            scene.Run(Scene.Frame, KeyCode.W);
        return scene;
    }

    /// <summary>1 when a and b are the same rotation, less the further apart they are.</summary>
    static float Likeness(Quaternion a, Quaternion b) => Math.Abs(a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w);

    [Fact]
    public void Title_ShowsStartAndRankingKeys()
    {
        var scene = new Scene();
        Assert.Equal(0, scene.game.game);
        Assert.Equal("Game Start : 'Space'", scene.game.StatusText.text);
        Assert.Equal("Ranking:'R'key", scene.game.homran.text);
        Assert.Equal(new Vector3(41.1f, 65.3f, -29.4f), scene.game.transform.position);
    }

    [Fact]
    public void Space_FliesIntroThenCountsDownThenRaces()
    {
        var scene = new Scene();
        var garbage = scene.Find("garbage").transform;
        var garbage1 = scene.Find("garbage1").transform;
        var start = garbage.position;
        // Both are moved and turned first: the intro is expected to put garbage back at its start
        // with no turn, and to move garbage1 while it keeps its turn.
        garbage.position = garbage1.position = new Vector3(9, 0, 9);
        garbage.rotation = garbage1.rotation = Quaternion.Euler(0, 90, 0);
        scene.Run(2.8f, KeyCode.Space);
        Assert.Equal(-1, scene.game.game);
        Assert.Equal(start, garbage.position);
        Assert.Equal(Quaternion.Euler(0, 0, 0), garbage.rotation);
        Assert.NotEqual(new Vector3(9, 0, 9), garbage1.position);
        Assert.Equal(Quaternion.Euler(0, 90, 0), garbage1.rotation);
        Assert.NotEqual(new Vector3(41.1f, 65.3f, -29.4f), scene.game.transform.position);
        // With no keys the countdown runs alone: state 6, sann and then Sign2 at height 72.1, then
        // state 2.
        scene.Run(0.7f);
        Assert.Equal(6, scene.game.game);
        Assert.Equal(72.1f, scene.game.sann.transform.position.y);
        scene.Run(1);
        Assert.Equal(72.1f, scene.game.Sign2.transform.position.y);
        scene.Run(2);
        Assert.Equal(2, scene.game.game);
    }

    [Fact]
    public void Race_KeysPushBall_TimeCounts_CameraAndMarkerFollow()
    {
        var scene = Racing();
        var kame = scene.game.kame.transform.localPosition;
        scene.Run(2, KeyCode.W);
        scene.Run(1, KeyCode.D, KeyCode.UpArrow);
        var ball = scene.player.transform.position;
        Assert.True(ball.z > 0 && ball.x > 5, ball.z + " " + ball.x);
        // 3 s of pushing, plus up to about half a second of race left over from Racing.
        Assert.InRange(float.Parse(scene.game.time1.text), 3.5f, 4.5f);
        // DepthOffset is −25, so the camera trails the ball by 25 to 27 in z.
        Assert.InRange(scene.game.transform.position.z - scene.game.DepthOffset, ball.z - 2, ball.z);
        Assert.True(scene.game.kame.transform.localPosition.y > kame.y + 3);
    }

    [Fact]
    public void Oil_CutsSteeringUntilLeft_SandRaisesDrag()
    {
        var scene = Racing();
        // Into the oil box, z 300 to 350, then a second with no keys.
        while (scene.player.transform.position.z < 310)
            scene.Run(Scene.Frame, KeyCode.W);
        scene.Run(1);
        Assert.Equal(0.2f, scene.player.SurfaceFactor);
        Assert.Equal(4, scene.player.rigid.drag);
        float z = scene.player.transform.position.z;
        // With steering cut to 0.2, a second of W gains under 6 in z.
        scene.Run(1, KeyCode.W);
        Assert.True(scene.player.transform.position.z - z < 6);
        // Sand spans z 800 to 850 and sets drag 3; past 851 drag is back to the 2 that Scene gives
        // the ball.
        while (scene.player.transform.position.z < 810)
            scene.Run(Scene.Frame, KeyCode.W);
        Assert.Equal(1, scene.player.SurfaceFactor);
        Assert.Equal(3, scene.player.rigid.drag);
        while (scene.player.transform.position.z < 851)
            scene.Run(Scene.Frame, KeyCode.W);
        Assert.Equal(2, scene.player.rigid.drag);
    }

    [Fact]
    public void Goal_ClearsAndStopsTime_LidSwings()
    {
        // Cleared stops on the goal frame; a second later state 5 shows the time, which in a fresh
        // scene becomes first place.
        var scene = Cleared();
        var g = scene.game;
        var lid = g.open.transform.rotation;
        scene.Run(1);
        Assert.Equal(5, g.game);
        Assert.Equal("Game Clear", g.name.text);
        Assert.Equal("Time : " + g.point, g.poin.text);
        Assert.Equal("" + g.point, g.time1.text);
        Assert.InRange(g.point, 20, 100);
        Assert.Equal(g.point, g.one);
        var open = Quaternion.Euler(0, -178.274f, 0);
        // Closer to the open rotation than before, so the open object has turned towards it.
        Assert.True(Likeness(g.open.transform.rotation, open) > Likeness(lid, open));
    }

    [Fact]
    public void Space_AfterClear_ShowsFullRanking_H_ReturnsToTitle()
    {
        var scene = Cleared();
        var g = scene.game;
        // With one run recorded, the second row shows 9999.
        scene.Run(1.7f, KeyCode.Space);
        Assert.Equal(7, g.game);
        Assert.Equal("1位　" + g.point, g.FirstRankText.text);
        Assert.Equal("2位　9999", g.SecondRankText.text);
        Assert.Equal("1位 / 1人中", g.ownn.text);
        Assert.Equal("YourTime:" + g.point, g.YourTimeText.text);
        Assert.Equal("<=", g.FirstMarker.text);
        Assert.True(g.transform.position.z > 1000);
        scene.Run(0.2f);
        Assert.Equal("", g.FirstMarker.text);
        // One frame of H returns to the title and empties the rows.
        scene.Run(Scene.Frame, KeyCode.H);
        Assert.Equal(0, g.game);
        Assert.Equal("", g.FirstRankText.text);
    }

    [Fact]
    public void R_ShowsTopFiveRowByRow_H_ReturnsToTitle()
    {
        var scene = new Scene();
        var g = scene.game;
        // Rows appear one at a time: only the first after 0.2 s, and the fifth and the prompt by
        // 0.9 s.
        scene.Run(0.2f, KeyCode.R);
        Assert.Equal(-2, g.game);
        Assert.Equal("1位　1000", g.FirstRankText.text);
        Assert.Equal("", g.SecondRankText.text);
        scene.Run(0.7f);
        Assert.Equal("5位　1000", g.FifthRankText.text);
        Assert.Equal("Press:'H'key", g.home.text);
        scene.Run(Scene.Frame, KeyCode.H);
        Assert.Equal(0, g.game);
        Assert.Equal("", g.FifthRankText.text);
    }

    [Fact]
    public void FallingOff_IsGameOver_H_ReturnsToTitle()
    {
        var scene = Racing();
        // Past x = 10 the track no longer holds the ball up, so it can fall into the over area
        // below height 0.
        scene.Run(2, KeyCode.D);
        Assert.Equal(3, scene.game.game);
        Assert.Equal(" Game Over", scene.game.gameover.text);
        Assert.Equal("      Press:'H'key", scene.game.StatusText.text);
        scene.Run(Scene.Frame, KeyCode.H);
        Assert.Equal(0, scene.game.game);
        Assert.Equal("", scene.game.gameover.text);
    }

    [Fact]
    public void K_RestartsMidRace_StopsIntroFlight_KeepsClearedRunInBothRankings()
    {
        var scene = Racing();
        scene.Run(1, KeyCode.W);
        // K puts the ball back at z −82, at rest.
        scene.Run(Scene.Frame, KeyCode.K);
        Assert.Equal(0, scene.game.game);
        Assert.Equal(-82, scene.player.transform.position.z);
        Assert.Equal(Vector3.zero, scene.player.rigid.velocity);
        scene.Run(1, KeyCode.Space);
        // K during the intro flight returns the camera to its title position.
        scene.Run(Scene.Frame, KeyCode.K);
        scene.Run(1);
        Assert.Equal(new Vector3(41.1f, 65.3f, -29.4f), scene.game.transform.position);
        // After a clear, K keeps the run in both rankings.
        scene = Cleared();
        scene.Run(Scene.Frame);
        scene.Run(Scene.Frame, KeyCode.K);
        Assert.Equal(0, scene.game.game);
        Assert.Equal(1, scene.game.RankCount);
        Assert.Equal(scene.game.one, scene.game.rank[1]);
    }

    [Fact]
    public void Scenery_SpinsAndIsPushedUp()
    {
        var scene = new Scene();
        var fish = scene.Find("fish").transform.rotation;
        var ship = scene.Find("ship").transform.rotation;
        var mawasu = scene.Find("mawasu").transform.rotation;
        // 500 frames. Falling freely with drag 1, a body settles near 9.81 × 0.98 ≈ 9.6 units a
        // second downward, so these narrow heights show that each one is pushed up.
        scene.Run(10);
        Assert.NotEqual(fish, scene.Find("fish").transform.rotation);
        Assert.NotEqual(ship, scene.Find("ship").transform.rotation);
        Assert.NotEqual(mawasu, scene.Find("mawasu").transform.rotation);
        Assert.InRange(scene.Find("ship").transform.position.y, -1, 1);
        Assert.InRange(scene.Find("turtle").transform.position.y, 1, 3);
        Assert.InRange(scene.Find("mawasu").transform.position.y, 3, 5);
        Assert.True(scene.Find("Lift").transform.position.y > 5);
    }

    [Fact]
    public void Walker_MovesWithAxes_AndFacesWhereItMoves()
    {
        var scene = new Scene();
        var walker = scene.Find("player2").transform;
        var start = walker.position;
        // Gravity is off; D for a second moves it 4 to 5 in x and turns it to face +x.
        scene.Run(1, KeyCode.D);
        Assert.InRange(walker.position.x - start.x, 4, 5);
        // 0.9999 leaves room only for float error.
        Assert.True(Likeness(walker.rotation, Quaternion.Euler(0, 90, 0)) > 0.9999f);
        scene.Run(1, KeyCode.DownArrow);
        Assert.True(Likeness(walker.rotation, Quaternion.Euler(0, 180, 0)) > 0.9999f);
        // Stopping keeps the last facing.
        scene.Run(1);
        Assert.True(Likeness(walker.rotation, Quaternion.Euler(0, 180, 0)) > 0.9999f);
    }
}
