/*
 * Checks the HUD, the round end driven by the timer, the pause, round-won and game-over overlays,
 * best-score storage and the scrolling background of GamePlay. Each test restarts through
 * Play.Start, then clicks the screen points named in Play and moves time on. It reads the
 * GameController, PlayerPrefs, the printed level and ad lines, and the GUI lines recorded as
 * drawn. Labels are matched by their text and the start of their position, so a moved label fails
 * just as wrong text does.
 */
using UnityEngine;
using Xunit;

public class ScreenTests
{
    [Theory]
    [InlineData(75.4f, "01 : 15")]
    [InlineData(65, "01 : 05")]
    [InlineData(60, "01 : 00")]
    [InlineData(42, "00 : 42")]
    [InlineData(5, "00 : 05")]
    [InlineData(0, "00 : 00")]
    public void CountdownShowsMinutesAndSeconds(float seconds, string shown)
    {
        // The fraction is dropped: 75.4 s shows as one minute and 15 seconds, and exactly 60 s
        // shows as "01 : 00". The label sits at (1095, 35).
        Play.Start("mode 1");
        Play.Controller.seconds = seconds;
        Play.Run("wait 0.02");
        Assert.True(Play.Shows("label \"" + shown + "\" (1095, 35"));
    }

    [Fact]
    public void HudShowsScoreBestTargetAndTime()
    {
        // The best score is read from the key for the chosen mode, HScore2 here. The timer starts
        // at 90 seconds, shown as "01 : 30".
        Play.Start("mode 2", "score 40", "scoreReq 300", "HScore2 90");
        Assert.True(Play.Shows("label \"40\" (80, 35"));
        Assert.True(Play.Shows("label \"90\" (80, 153"));
        Assert.True(Play.Shows("label \"300\" (1095, 153"));
        Assert.True(Play.Shows("label \"01 : 30\" (1095, 35"));
    }

    [Fact]
    public void RoundEndBelowTargetIsGameOverWithOneAd()
    {
        Play.Start("mode 1", "scoreReq 300", "HScore1 50");
        // After 90.1 s the clock has run out below the target. Over both waits the ad request must
        // be printed exactly once.
        string output = Play.Run("wait 90.1", "wait 1");
        Assert.True(Play.Controller.isGO);
        Assert.Equal(0, Time.timeScale);
        Assert.True(Play.Shows("texture GOLogo"));
        Assert.Equal(1, Play.Count(output, "[ad] an interstitial ad was asked for"));
    }

    [Fact]
    public void RoundEndWithANewBestShowsItsBannerThenGameOverWithoutAnAd()
    {
        // A score of 60 beats the stored 50, so the high-score banner shows first. Game over
        // follows only after 2.1 more seconds, and no ad is asked for.
        Play.Start("mode 3", "scoreReq 300", "score 60", "HScore3 50");
        string output = Play.Run("wait 90.1");
        Assert.True(Play.Shows("texture isHighScore"));
        Assert.False(Play.Controller.isGO);
        output += Play.Run("wait 2.1");
        Assert.True(Play.Controller.isGO);
        Assert.DoesNotContain("[ad]", output);
    }

    [Fact]
    public void RoundEndAtTheTargetIsRoundWon()
    {
        Play.Start("mode 1", "scoreReq 300", "score 300");
        // At 89 s the round is still running. Once the clock ends, a score equal to the target
        // counts as won.
        Play.Run("wait 89");
        Assert.False(Play.Controller.isRO);
        Play.Run("wait 1.1");
        Assert.True(Play.Controller.isRO);
        Assert.True(Play.Shows("texture ROLogo"));
    }

    [Fact]
    public void PauseStopsTimeAndOffersResumeRestartAndMenu()
    {
        Play.Start("mode 1", "scoreReq 300");
        // While paused, a full second passes without the clock moving from 90. The bottom button
        // then resumes at normal speed.
        Play.Run(Play.PauseButton, "wait 1");
        Assert.True(Play.Shows("texture pauseLogo"));
        Assert.Equal(90, Play.Controller.seconds, 1);
        Play.Run(Play.BottomButton);
        Assert.Equal(1, Time.timeScale);

        Play.Run("key escape");
        Assert.True(Play.Controller.isGP);
        Play.Controller.score = 500;
        GameController before = Play.Controller;
        // The middle button reloads GamePlay with a new controller, and the 500 points are saved
        // as HScore1 first.
        Assert.Contains("[level] GamePlay", Play.Run(Play.MiddleButton));
        Assert.Equal(500, PlayerPrefs.GetInt("HScore1"));
        Assert.NotSame(before, Play.Controller);
        Assert.Equal(1, Time.timeScale);

        Play.Run(Play.PauseButton);
        // The top button on the pause overlay leads to Menu and restores normal time.
        Assert.Contains("[level] Menu", Play.Run(Play.TopButton));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void BallSeeingEscapeFirstReloadsGamePlay()
    {
        Play.Start("mode 1", "scoreReq 300");
        Ball ball = Play.Pitch();
        // Calling Update directly lets the ball see the escape key before any other object. The
        // reload is printed on the next step.
        Input.ReleaseKey("escape");
        ball.Update();
        Assert.Contains("[level] GamePlay", Play.Run("wait 0.02"));
    }

    [Theory]
    [InlineData(1, 150)]
    [InlineData(2, 200)]
    [InlineData(3, 300)]
    public void NextCarriesTheScoreAndRaisesTheTargetByMode(int mode, int raise)
    {
        // With a target of 0, the keeper catch finishes the round won with some points.
        Play.Start("mode " + mode, "scoreReq 0");
        Play.Pitch();
        Play.Run("hit keeper", "wait 3.1");
        int score = Play.Controller.score;
        Assert.True(score > 0);
        // Resetting the best score to 0 proves that Next itself writes the carried score.
        PlayerPrefs.SetInt("HScore" + mode, 0);
        Assert.Contains("[level] GamePlay", Play.Run(Play.TopButton, "wait 0.02"));
        // Starting from a target of 0, the new target is 150, 200 or 300 for modes 1, 2 and 3, and
        // the score carries into the new round.
        Assert.Equal(new[] { score, raise, score }, new[] { PlayerPrefs.GetInt("HScore" + mode), PlayerPrefs.GetInt("scoreReq"), Play.Controller.score });
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void RoundWonOverlayRestartsOrGoesToTheMenu()
    {
        Play.Start("mode 1", "scoreReq 0");
        Play.Pitch();
        Play.Run("hit keeper", "wait 3.1");
        Assert.Contains("[level] GamePlay", Play.Run(Play.MiddleButton));
        Assert.Equal(1, Time.timeScale);
        // Setting isRO again after the reload brings back the won overlay, where the bottom button
        // leads to Menu.
        Play.Controller.isRO = true;
        Assert.Contains("[level] Menu", Play.Run(Play.BottomButton));
    }

    [Fact]
    public void GameOverOverlaySavesTheBestBeforeRestartOrMenu()
    {
        // On the game-over overlay, bottom restarts and middle goes to Menu, the reverse of the
        // won overlay. Both buttons save 70 as HScore2 first.
        foreach (string button in new[] { Play.BottomButton, Play.MiddleButton })
        {
            Play.Start("mode 2");
            Play.Controller.isGO = true;
            Play.Controller.score = 70;
            Time.timeScale = 0;
            string output = Play.Run(button);
            Assert.Equal(70, PlayerPrefs.GetInt("HScore2"));
            Assert.Contains(button == Play.BottomButton ? "[level] GamePlay" : "[level] Menu", output);
        }
    }

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    [InlineData(3)]
    [InlineData(4)]
    public void BestScoreIsRaisedForItsModeOnly(int mode)
    {
        // Mode 4 raises none of HScore1 to HScore3.
        Play.Start("mode " + mode, "score 70");
        for (int other = 1; other <= 3; other++)
        {
            Assert.Equal(other == mode ? 70 : 0, PlayerPrefs.GetInt("HScore" + other));
        }
    }

    [Theory]
    [InlineData(1280, 800, "(1.60, 1.00, 1.00)")]
    [InlineData(800, 1280, "(1.40, 1.00, 1.00)")]
    public void BackgroundScalesToTheScreen(int width, int height, string scale)
    {
        Play.Start();
        // The landscape case matches 1280 / 800 = 1.6 on x, and y and z stay at 1.
        Play.Run("screen " + width + " " + height, "load GamePlay", "wait 0.02");
        Assert.Equal(scale, GameObject.Find("Background").transform.localScale.ToString());
    }

    [Fact]
    public void BackgroundTextureScrollsFromZero()
    {
        Play.Start();
        Material material = GameObject.Find("Background").GetComponent<tex_move>().ScrollMaterial;
        // The offset grows by 0.005 over 0.1 s, starting from 0.001 after Start's 0.02 s step.
        Assert.Equal(0.001f, material.mainTextureOffset.x, 5);
        Play.Run("wait 0.1");
        Assert.Equal(0.006f, material.mainTextureOffset.x, 5);
    }
}
