/*
 * Sets GameController's fields to the state where a rule applies, or reaches that state through
 * PlayTests' scenes, then checks the rule.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules that play rests on, each group from the state where it applies.</summary>
public class RuleTests
{
    /// <summary>
    /// State 5 with RecordSaved 0; one frame places the time.
    /// </summary>
    static GameController Finish(float point, params float[] topFive)
    {
        var scene = new Scene();
        var g = scene.game;
        (g.one, g.two, g.three, g.four, g.five) = (topFive[0], topFive[1], topFive[2], topFive[3], topFive[4]);
        (g.point, g.RecordSaved, g.game) = (point, 0, 5);
        scene.Run(Scene.Frame);
        return g;
    }

    [Fact]
    public void TopFive_FasterShiftsOthersDown_TieTakesHigherPlace_SlowerThanFiveUnranked()
    {
        // 15 takes second and drops 50; a tie at 30 takes third, above the old 30; 60 is unranked.
        var g = Finish(15, 10, 20, 30, 40, 50);
        Assert.Equal(2, g.YourRank);
        Assert.Equal(new[] { 10f, 15, 20, 30, 40 }, new[] { g.one, g.two, g.three, g.four, g.five });
        g = Finish(30, 10, 20, 30, 40, 50);
        Assert.Equal(3, g.YourRank);
        Assert.Equal(new[] { 30f, 30, 40 }, new[] { g.three, g.four, g.five });
        g = Finish(60, 10, 20, 30, 40, 50);
        Assert.Equal(0, g.YourRank);
        Assert.Equal(50, g.five);
    }

    static GameController Rank(float point, params float[] ranks)
    {
        var scene = new Scene();
        var g = scene.game;
        // Entries start at index 1.
        ranks.CopyTo(g.rank, 1);
        (g.RankCount, g.point, g.RankingDone, g.game) = (ranks.Length, point, 0, 5);
        // 1.3 s of Space opens the full ranking.
        scene.Run(1.3f, KeyCode.Space);
        return g;
    }

    [Fact]
    public void FullRanking_TieGoesInFront_SlowestAppended_PlaceOfCount()
    {
        // 20 goes ahead of the equal 20, second of four; 40 is appended, fourth of four.
        var g = Rank(20, 10, 20, 30);
        Assert.Equal(new[] { 10f, 20, 20, 30 }, g.rank[1..5]);
        Assert.Equal("2位 / 4人中", g.ownn.text);
        g = Rank(40, 10, 20, 30);
        Assert.Equal(40, g.rank[4]);
        Assert.Equal("4位 / 4人中", g.ownn.text);
        Assert.Equal("3位　30", g.ThirdRankText.text);
    }

    [Fact]
    public void Ranking_IgnoresH_UntilThreeRowsShow()
    {
        var scene = PlayTests.Cleared();
        scene.Run(Scene.Frame, KeyCode.Space);
        // H is ignored for 0.6 s while the third row is blank.
        scene.Run(0.6f, KeyCode.H);
        Assert.Equal(7, scene.game.game);
        Assert.Equal("", scene.game.ThirdRankText.text);
        scene.Run(0.2f, KeyCode.H);
        Assert.Equal(0, scene.game.game);
    }

    [Fact]
    public void OutsideRace_SteeringGoalAndOverIgnored()
    {
        var scene = new Scene();
        // Before the race W leaves the ball at −82; inside the goal box atari stays 0; after a
        // clear, a fall below 0 keeps state 5.
        scene.Run(1, KeyCode.W);
        Assert.Equal(-82, scene.player.transform.position.z);
        scene.player.transform.position = new Vector3(0, 10, 1505);
        scene.Run(1);
        Assert.Equal(0, scene.player.atari);
        scene = PlayTests.Cleared();
        scene.Run(5);
        Assert.True(scene.player.transform.position.y < 0);
        Assert.Equal(5, scene.game.game);
    }

    [Fact]
    public void IdleTimer_HeldOnTitle_RestartsAfter200Seconds()
    {
        var scene = new Scene();
        // 150 s idle on the title, then after Space 190 s still racing, and 10 s more back at the
        // title.
        scene.Run(150);
        scene.Run(Scene.Frame, KeyCode.Space);
        scene.Run(190);
        Assert.Equal(2, scene.game.game);
        scene.Run(10);
        Assert.Equal(0, scene.game.game);
    }
}
