using System.Linq;
using UnityEngine;
using Xunit;

public class PitchTests
{
    [Fact]
    public void RoundStartsWithMusicTenPitchesStoredScoresAndOnePitcher()
    {
        // The preferences are stored before GamePlay loads, so the controller starts with 40
        // points and a target of 300. Count matches whole trimmed lines, so the music cue must be
        // printed exactly once.
        string output = Play.Start("score 40", "scoreReq 300");
        GameController controller = Play.Controller;
        Assert.Equal(1, Play.Count(output, "[sound] music"));
        Assert.Equal(new[] { 10, 40, 300 }, new[] { controller.pitches, controller.score, controller.reqScore });
        Assert.Single(Engine.objects, go => go.tag == "pitcher");

        // Start clears the earlier preferences, so this second round is muted and prints no music
        // cue.
        Assert.DoesNotContain("[sound] music", Play.Start("mute 1"));
    }

    [Fact]
    public void PitchButtonThrowsOneBallAfterTheWindUpAndTheNextComesByItself()
    {
        Play.Start("mode 1", "scoreReq 1000");
        // After 0.3 s the count has dropped from 10 to 9, the button is hidden and the pitcher's
        // Animator is running. Main Camera cannot be found, and camera2 is not yet at its pitching
        // position.
        Play.Run(Play.PitchButton, "wait 0.3");
        Assert.Equal(9, Play.Controller.pitches);
        Assert.False(Play.Shows("button pitchBtn"));
        Assert.Null(Play.MainCamera);
        Assert.NotEqual(new Vector3(14.7f, 1.1f, -13.67f).ToString(), GameObject.FindWithTag("camera2").transform.position.ToString());
        Assert.True(GameObject.FindWithTag("pitcher").GetComponent<Animator>().enabled);
        Assert.False(GameObject.FindWithTag("offBall").GetComponent<Renderer>().enabled);

        // At 2.1 s in total the off-hand ball is visible and the real ball is still kinematic, so
        // it has not been released.
        Play.Run("wait 1.8");
        Assert.True(GameObject.FindWithTag("offBall").GetComponent<Renderer>().enabled);
        Assert.True(Play.Ball.GetComponent<Rigidbody>().isKinematic);

        // Once Pitch has waited another 3.5 s, the ball is in flight, the main camera is back and
        // camera2 sits at its fixed spot.
        Ball ball = Play.Pitch();
        Assert.NotNull(Play.MainCamera);
        Assert.Equal("(14.70, 1.10, -13.67)", GameObject.FindWithTag("camera2").transform.position.ToString());
        Assert.True(ball.GetComponent<Renderer>().enabled);
        Assert.False(GameObject.FindWithTag("offBall").GetComponent<Renderer>().enabled);
        Assert.Contains(Ball.speedNo, new[] { 1, 2 });
        // The expected x speed depends on the speed number: 12 × 0.2 = 2.4 for speedNo 1 and 12 ×
        // 0.3 = 3.6 for speedNo 2, checked to three decimals.
        Assert.Equal(12 * (Ball.speedNo == 1 ? 0.2f : 0.3f), ball.GetComponent<Rigidbody>().velocity.x, 3);

        // After a keeper catch and 3.1 s, a new ball object arrives without another press and the
        // count drops to 8.
        Play.Run("hit keeper", "wait 3.1");
        Assert.Equal(8, Play.Controller.pitches);
        Assert.NotSame(ball, Play.Ball);
    }

    [Fact]
    public void SwipeSendsTheBallAlongItAndTheCameraFollows()
    {
        // A target of 1000 keeps any points scored here from winning the round.
        Play.Start("mode 1", "scoreReq 1000");
        Ball ball = Play.Pitch();
        // The swipe runs from y 600 to y 300. The stored points are y 200 and y 500, because y is
        // flipped against the 800-pixel height that Start sets.
        string output = Play.Swing();
        Player player = GameObject.FindWithTag("Batter").GetComponent<Player>();
        Assert.Equal(new Vector3(640, 200, 0).ToString(), player.mouseStart.ToString());
        Assert.Equal(new Vector3(640, 500, 0).ToString(), player.mouseEnd.ToString());
        Assert.Equal(0.2f, Ball.SwipeDuration, 3);
        Assert.True(player.GetComponent<Animator>().enabled);
        Assert.Contains("Touch!", output);
        Assert.Equal(1, Play.Count(output, "[sound] hitSound"));
        // Worked value: -2 × 12 × 300 / (4 × 0.2) = -7200 / 0.8 = -9000, checked to whole units.
        Assert.Equal(-2 * 12 * 300 / (4 * Ball.SwipeDuration), ball.GetComponent<Rigidbody>().velocity.x, 0);
        Assert.Same(ball.transform, SmoothFollow.target);

        // The start position is taken before time moves. After 0.5 s the ball is climbing, the
        // camera is more than 100 units closer to it, and the camera's forward axis points at the
        // ball within 0.001.
        Vector3 start = Play.MainCamera.transform.position;
        Play.Run("wait 0.5");
        Transform camera = Play.MainCamera.transform;
        Assert.True(ball.GetComponent<Rigidbody>().velocity.y > 0);
        Assert.True(Vector3.Distance(camera.position, ball.transform.position) < Vector3.Distance(start, ball.transform.position) - 100);
        Vector3 look = camera.rotation * new Vector3(0, 0, 1) - (ball.transform.position - camera.position).normalized;
        Assert.True(look.magnitude < 0.001f);

        // A muted round still swings but prints no hit sound.
        Play.Start("mode 1", "scoreReq 1000", "mute 1");
        Play.Pitch();
        Assert.DoesNotContain("[sound] hitSound", Play.Swing());
    }

    [Fact]
    public void FollowStopsWithinTwentyUnitsOfHome()
    {
        // At x -39 the follow stays on. At -41, two units further out, it turns itself off within
        // one 0.02 s step.
        Play.Start("mode 1");
        SmoothFollow follow = Play.MainCamera.GetComponent<SmoothFollow>();
        follow.enabled = true;
        Play.MainCamera.transform.position = new Vector3(-39, 0, -12.2f);
        Play.Run("wait 0.02");
        Assert.True(follow.enabled);
        Play.MainCamera.transform.position = new Vector3(-41, 0, -12.2f);
        Play.Run("wait 0.02");
        Assert.False(follow.enabled);
    }

    [Fact]
    public void HomeRunScoresOnceWithItsBannerAndSoundAndTheCameraReturns()
    {
        Play.Start("mode 1", "scoreReq 1000");
        Ball ball = Play.Pitch();
        Play.Swing();
        // The second "hit home" must not score again, so the result is 100 points and one home
        // run.
        string output = Play.Run("wait 0.5", "hit home", "hit home", "wait 0.02");
        Assert.Equal(1, Play.Count(output, "HomeRun"));
        Assert.Equal(new[] { 100, 1 }, new[] { Play.Controller.score, Play.Controller.homeRuns });
        Assert.True(Play.Shows("texture homeRunLogo"));
        // After 3.1 s the camera is back at its fixed spot, the ball is destroyed and the follow
        // target is cleared.
        output += Play.Run("wait 3.1");
        Assert.Equal(1, Play.Count(output, "[sound] homeSound"));
        Assert.Equal("(35.35, 3.00, -12.20)", Play.MainCamera.transform.position.ToString());
        Assert.DoesNotContain(ball.gameObject, Engine.objects);
        Assert.Null(SmoothFollow.target);

        Play.Start("mode 1", "scoreReq 1000", "mute 1");
        Play.Pitch();
        Play.Swing();
        Assert.DoesNotContain("[sound] homeSound", Play.Run("hit home", "wait 3.1"));
    }

    [Fact]
    public void HomeAfterABounceIsAHitWithoutHomeRunPoints()
    {
        Play.Start("mode 1", "scoreReq 1000");
        Play.Pitch();
        Play.Swing();
        // Putting the ball at the batter makes the bounce land zero units out, so it earns no
        // distance points before it reaches home.
        Play.Ball.transform.position = GameObject.FindWithTag("Batter").transform.position;
        string output = Play.Run("hit ground", "hit home", "wait 0.02");
        Assert.Contains("Hit Hit", output);
        Assert.DoesNotContain("HomeRun", output);
        Assert.True(Play.Shows("texture hitLogo"));
        Play.Run("wait 3.1");
        Assert.Equal(0, Play.Controller.score);
    }

    [Fact]
    public void FoulByTheWallOrByTheKeeperAfterABatTouchButNotForAPlainMiss()
    {
        Play.Start("mode 1", "scoreReq 1000");
        Play.Pitch();
        Play.Swing();
        Play.Run("hit foulWall", "wait 0.02");
        Assert.True(Play.Shows("texture foulLogo"));

        Play.Start("mode 1", "scoreReq 1000");
        Play.Pitch();
        Play.Swing();
        Play.Run("hit keeper", "wait 0.02");
        Assert.True(Play.Shows("texture foulLogo"));

        Play.Start("mode 1", "scoreReq 1000");
        Play.Pitch();
        Animator batter = GameObject.FindWithTag("Batter").GetComponent<Animator>();
        // This swipe has no "hit bat", so the keeper catch is not a foul. The batter's Animator
        // turns off after a second, and the miss scores nothing.
        Play.Run("swipe 640 600 640 300 0.2", "hit keeper", "wait 0.02");
        Assert.False(Play.Controller.isFoul);
        Assert.True(batter.enabled);
        Play.Run("wait 1");
        Assert.False(batter.enabled);
        Play.Run("wait 2.1");
        Assert.Equal(0, Play.Controller.score);
    }

    [Theory]
    [InlineData(-12.7f, 0, "wait 0", 12)]
    [InlineData(12.7f, 0, "wait 0", 0)]
    [InlineData(-3, 3, "wait 0", 0)]
    [InlineData(-12.7f, 0, "hit keeper", 0)]
    public void DistancePointsNeedALandingOnTheFieldSideMoreThanFiveUnitsOutAndNoKeeper(float dx, float dz, string then, int points)
    {
        // Worked cases: 12.7 units to the -x side earns 12 points. The +x side earns nothing. The
        // point (-3, 3) is √18 ≈ 4.24 units out, which is under five, so it earns nothing. A
        // keeper hit after the landing also cancels the points.
        Play.Start("mode 1", "scoreReq 1000");
        Play.Pitch();
        Play.Swing();
        Play.Ball.transform.position = GamePlayScene.batterPosition + new Vector3(dx, 0, dz);
        Play.Run("hit ground", then, "wait 3.1");
        Assert.Equal(points, Play.Controller.score);
    }

    [Fact]
    public void ReachingTheTargetAddsHalfTheRemainingSecondsAndWinsTheRound()
    {
        Play.Start("mode 1", "scoreReq 100");
        Play.Pitch();
        Play.Swing();
        Play.Run("hit home", "wait 3.1");
        GameController controller = Play.Controller;
        // Score above 140 needs half the remaining seconds to round to at least 41, so more than
        // 80 seconds must still be on the clock.
        Assert.Equal(100 + Mathf.RoundToInt(controller.seconds / 2), controller.score);
        Assert.True(controller.score > 140);
        Assert.True(controller.isRO);
        // Winning the round freezes time with a time scale of 0.
        Assert.Equal(0, Time.timeScale);
        Assert.True(Play.Shows("texture ROLogo"));
    }
}
