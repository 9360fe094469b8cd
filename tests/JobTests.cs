/*
 * Each test starts the host in a fresh process with Host.Run, gives it a script of commands (press
 * a button, press a key, swipe, wait, show) and checks the printed lines. Count matches whole
 * lines only, and After or Substring cut the output at a marker so a check holds only after or
 * before that point. EndsWith checks the state printed by the last show. Throws repeats a swipe,
 * each followed by four seconds so the ball lands before the next one. One test also builds a
 * services component in this process and captures Console output.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;
using static Host;

/// <summary>
/// One test for each job of shared/JOBS.md, run through the host as a user plays.
/// </summary>
public class JobTests
{
    [Fact]
    public void PlayLoadsTheGameWithAnAd()
    {
        string output = Host.Run("press OnPlay", "show");
        // The click line must be followed directly by the ad line, so the ad comes right after the
        // press and before anything else is printed.
        Assert.Contains("sound play click\ninterstitial ad shown\n", output);
        Assert.Contains("window UI_Mode", output);
    }

    [Fact]
    public void MainMenuButtons()
    {
        string output = Host.Run("press OnRate", "press download", "press OnShare", "press OnRemoveAdds", "press OnRestore", "key escape", "show", "press Quit", "show");
        // Count needs the whole line to match, so the test fails if this app's store page opens
        // twice or is printed with extra text.
        Assert.Equal(1, Count(output, "OpenURL https://play.google.com/store/apps/details?id=com.example.thisapp"));
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.otherapp", output);
        Assert.Contains("Shares", output);
        Assert.Equal(2, Count(output, "sound play click"));
        Assert.DoesNotContain("interstitial", output);
        // The second show adds nothing after Application.Quit, so the output ends with the popup
        // window from the escape key and then the quit line.
        Assert.EndsWith("window PopupWindow\nApplication.Quit\n", output);
    }

    [Fact]
    public void SignsInOnceAndServicesSurviveLevelLoads()
    {
        string output = Host.Run("press OnPlay", "press OnMenu", "press OnPlay", "press ShowLeaderBoard");
        // OnPlay loads the game twice here, yet activation and sign-in success may each be printed
        // only once.
        Assert.Equal(1, Count(output, "Play Games platform active"));
        Assert.Equal(1, Count(output, "success"));
        Assert.Contains("showleaderboard called", output);
    }

    [Fact]
    public void GameSceneStartsOnTheModeWindow()
    {
        string output = Host.Run("press OnPlay", "show");
        Assert.Contains("sound play music (loop)", output);
        // The show lists the open windows first, then the camera and player positions rounded to
        // one decimal.
        Assert.EndsWith("window UI_Mode\nwindow PanelTouch\ncamera (0.8, 4.7, 19.6)\nplayer (0.0, 0.0, 33.5)\n", output);
    }

    [Fact]
    public void ChoosingAModeShowsThePlayWindow()
    {
        // Lives mode shows five balls and a score of 0, and shows the scoring window beside the
        // play screen.
        Assert.EndsWith("window UI_PlayScreen\nwindow UI_Scoring\nwindow PanelTouch\nlabel BallLeft = 5\nlabel ScoreNo = 0\ncamera (0.8, 4.7, 19.6)\nplayer (0.0, 0.0, 33.5)\n",
            Host.Run("press OnPlay", "press OnLivesRemain", "show"));
        // Under-a-minute mode starts its timer at 59 and shows no scoring window.
        Assert.Contains("window UI_PlayScreen\nwindow PanelTouch\nlabel Time = 59\nlabel BallLeft = 0\n", Host.Run("press OnPlay", "press OnUnderMin", "show"));
    }

    [Fact]
    public void SwipeThrowsOneBallUntilItTouchesSomething()
    {
        string output = Host.Run("press OnPlay", "press OnTutorial", "swipe 0 300", "wait 0.5", "show", "wait 0.6", "swipe 0 300", "wait 4");
        // After keeps only the text from the last "window" line on, which is what the mid-flight
        // show printed; the camera must have left its start position by then.
        Assert.DoesNotContain("camera (0.8, 4.7, 19.6)", After(output, "window"));
        // The second swipe comes 1.1 seconds after the first and gets four seconds to land, yet
        // the whole run may contain only one hit sound.
        Assert.Equal(1, Count(output, "sound play hit"));
    }

    [Fact]
    public void BasketScoresByAngleAndMovesThePlayer()
    {
        string output = Host.Run("press OnPlay", "press OnLivesRemain", "swipe 0 300", "wait 4", "show", "swipe 0 300", "wait 4", "show", "swipe 0 150", "wait 4");
        // The first basket gives 3 points, and the same show puts the player at (-5, 0, 30) with
        // the camera following.
        Assert.Contains("label ScoreNo = 3\ncamera (-6.8, 4.9, 16.2)\nplayer (-5.0, 0.0, 30.0)\n", output);
        // The second basket brings the score to 5, so it adds 2 points, not 3.
        Assert.Contains("label ScoreNo = 5\n", output);
        Assert.Equal(2, Count(output, "sound play hit"));
        // The softer swipe of 150 ends the run on a miss sound.
        Assert.EndsWith("sound play miss\n", output);
    }

    [Fact]
    public void FiveLivesEndOnTheFifthMiss()
    {
        string output = Host.Run("press OnPlay", "press OnLivesRemain", Throws(1, "swipe 0 300"), Throws(4, "swipe 0 150"), "show",
            Throws(1, "swipe 0 150"), "show", "press ShowLeaderBoard");
        Assert.Contains("label BallLeft = 1\n", output);
        // Substring up to the first "BallLeft = 1" checks that no game-over window appears during
        // the first four misses.
        Assert.DoesNotContain("UI_OnGameComplete", output.Substring(0, output.IndexOf("label BallLeft = 1")));
        Assert.Contains("window UI_OnGameComplete", After(output, "label BallLeft = 1"));
        // The single basket scored 3, and that score is posted to the third board.
        Assert.EndsWith("leaderboard YOUR_LEADERBOARD_ID_3 = 3\n", output);
    }

    [Fact]
    public void YouMissYouLoseEndsOnTheFirstMiss()
    {
        string output = Host.Run("press OnPlay", "press OnUmissUloose", "swipe 0 150", "wait 4", "show");
        // A single miss in this mode prints the score line with 0 and opens the game-over window.
        Assert.Contains("u miss u loose score0", output);
        Assert.Contains("window UI_OnGameComplete", output);
    }

    [Fact]
    public void UnderAMinuteCountsDownToGameOver()
    {
        string output = Host.Run("press OnPlay", "press OnUnderMin", "wait 59.5", "show", "wait 1", "show");
        Assert.Contains("label Time = 0\n", output);
        // After 59.5 seconds the label already reads 0, but no score has been posted yet.
        Assert.DoesNotContain("under a minute score", output.Substring(0, output.IndexOf("label Time = 0")));
        // Within the next second the game ends and posts its score exactly once.
        Assert.Equal(1, Count(output, "under a minute score0"));
        Assert.Contains("window UI_OnGameComplete", After(output, "label Time = 0"));
    }

    [Fact]
    public void TutorialWindowOpensAtTwenty()
    {
        string output = Host.Run("press OnPlay", "press OnTutorial", Throws(7, "swipe 0 300"), "show", Throws(1, "swipe 0 300"), "show");
        Assert.Contains("label BallLeft = 17\n", output);
        // Before the eighth basket no tutorial window may appear.
        Assert.DoesNotContain("Tute_Window", output.Substring(0, output.IndexOf("label BallLeft = 17")));
        // The eighth basket stops the music right after its hit sound.
        Assert.Contains("sound play hit\nsound stop music\n", After(output, "label BallLeft = 17"));
        Assert.Contains("window Tute_Window\nwindow PanelTouch\n", After(output, "label BallLeft = 17"));
        // After a restart the baskets go 19, 22: past 20 also completes the tutorial.
        output = Host.Run("press OnPlay", "press OnTutorial", Throws(2, "swipe 0 300"), "press OnPause", "press OnRestart", Throws(9, "swipe 0 300"), "show");
        Assert.Contains("window Tute_Window\n", output);
    }

    [Fact]
    public void GameOverPostsTheScoreWithAnAdEverySecondTime()
    {
        string output = Host.Run("press OnPlay", "press OnUmissUloose", Throws(1, "swipe 0 300"), Throws(1, "swipe 0 150"), Throws(1, "swipe 0 300"), "show",
            "press ShowLeaderBoard", "press OnRestart", Throws(1, "swipe 0 150"), "press OnRestart", Throws(1, "swipe 0 150"));
        // Only the first throw scores; the second throw ends the game, so the third swipe, coming
        // after game over, must not add a hit.
        Assert.Equal(1, Count(output, "sound play hit"));
        Assert.Contains("sound stop music\nwindow UI_OnGameComplete\nwindow PanelTouch\n", output);
        Assert.Contains("leaderboard YOUR_LEADERBOARD_ID_1 = 3\n", output);
        string[] gameOvers = output.Split("u miss u loose score");
        // Splitting on the score line gives one chunk after each of the three game overs, and only
        // the chunk after the second one may contain an ad.
        Assert.Equal(new[] { 0, 1, 0 }, gameOvers.Skip(1).Select(g => Count(g, "interstitial ad shown")));

        // The boards are the ones set in the services' fields.
        GooglePlayServicesManager services = new UnityEngine.GameObject("services").AddComponent<GooglePlayServicesManager>();
        services.leaderboard1 = "one";
        services.leaderboard2 = "two";
        services.leaderboard3 = "three";
        StringWriter log = new StringWriter();
        TextWriter console = Console.Out;
        // Console output is redirected to a StringWriter so the posted scores can be read back,
        // then restored before the check.
        Console.SetOut(log);
        services.PostScoreOnLeaderBoard1(1);
        services.PostScoreOnLeaderBoard2(2);
        services.PostScoreOnLeaderBoard3(3);
        UnityEngine.Social.ShowLeaderboardUI();
        Console.SetOut(console);
        // The lines come in board-name order (one, three, two), not in posting order.
        Assert.EndsWith("leaderboard one = 1\nleaderboard three = 3\nleaderboard two = 2\n", log.ToString());
    }

    [Fact]
    public void PauseStopsTimeAndSwipesUntilContinue()
    {
        string output = Host.Run("press OnPlay", "press OnUnderMin", "press OnPause", "show", Throws(1, "swipe 0 150"), "wait 10", "press OnContinue", "show", "wait 4", Throws(1, "swipe 0 300"));
        Assert.Contains("window UI_Pause\n", output);
        // The ten seconds waited during the pause do not count, so the timer still reads 59 after
        // OnContinue.
        Assert.Contains("window UI_PlayScreen\nwindow PanelTouch\nlabel Time = 59\n", After(output, "window UI_Pause"));
        // The swipe made during the pause must not throw a ball, so no miss sound is printed.
        Assert.DoesNotContain("sound play miss", output);
        Assert.EndsWith("sound play hit\n2nd One\npos: (5.0, 0.0, 30.0)\n", output);
    }

    [Fact]
    public void RestartSetsScoreLivesAndTimerBack()
    {
        string output = Host.Run("press OnPlay", "press OnLivesRemain", Throws(1, "swipe 0 300"), Throws(1, "swipe 0 150"), "press OnRestart", "show");
        // After a restart the camera comes back at z 19.7, a tenth away from the 19.6 of a fresh
        // start, while the labels are the starting ones.
        Assert.EndsWith("window UI_PlayScreen\nwindow UI_Scoring\nwindow PanelTouch\nlabel BallLeft = 5\nlabel ScoreNo = 0\ncamera (0.8, 4.7, 19.7)\nplayer (0.0, 0.0, 33.5)\n", output);
        output = Host.Run("press OnPlay", "press OnUnderMin", Throws(1, "swipe 0 300"), "wait 60", "press OnRestart", "show", Throws(1, "swipe 0 300"));
        Assert.Contains("window UI_PlayScreen\nwindow PanelTouch\nlabel Time = 59\nlabel BallLeft = 0\n", output);
        // The timer ran out, yet after the restart a throw still scores, so two hit sounds are
        // printed in all.
        Assert.Equal(2, Count(output, "sound play hit"));
    }

    [Fact]
    public void MenuResetsTheGameAndBackLeavesIt()
    {
        string output = Host.Run("press OnPlay", "press OnLivesRemain", Throws(1, "swipe 0 150"), "press OnMenu", "press OnPlay", "press OnLivesRemain", "show");
        // Only the two OnPlay presses play a click sound.
        Assert.Equal(2, Count(output, "sound play click"));
        Assert.Contains("label BallLeft = 5\n", output);
        Assert.EndsWith("window UI_Mode\nwindow PanelTouch\ncamera (0.8, 4.7, 19.6)\nplayer (0.0, 0.0, 33.5)\n",
            Host.Run("press OnPlay", "press OnLivesRemain", "press OnRestart", "press OnMenu", "press OnPlay", "show"));
        output = Host.Run("press OnPlay", "press OnBack", "press OnPlay");
        // OnBack stops the music before the next OnPlay click.
        Assert.Contains("sound stop music\naaaaaaaaaaaaaaaaa\nsound play click\n", output);
    }

    [Fact]
    public void LeaderboardButtonsShowTheBoards()
    {
        // Each of the three presses, with either spelling of the leaderboard method, prints one
        // line.
        Assert.Equal(3, Count(Host.Run("press OnPlay", "press OnLeaderboard", "press ShowLeaderBoard", "press ShowLeaderboard"), "leaderboards shown: 0"));
    }

    [Fact]
    public void GameSceneBackKeyQuitAndMoreGames()
    {
        string output = Host.Run("press OnPlay", "key escape", "show", "press download", "press Quit", "show");
        Assert.Contains("window PopupWindow\n", output);
        // The more-games page opens just before the quit line.
        Assert.EndsWith("OpenURL https://play.google.com/store/apps/details?id=com.example.moregames\nApplication.Quit\n", output);
    }

    [Fact]
    public void CameraAndAnimationCalls()
    {
        string output = Host.Run("press OnPlay", "press SmoothFollow", "wait 1", "show", "press Reset", "show", "press OnShoot", "press Shake");
        Assert.Contains("camera (0.4, 11.9, 36.1)\n", output);
        Assert.Contains("camera (0.6, 13.8, 30.3)\n", output);
        // None of the four pressed names may be reported as a missing button.
        Assert.DoesNotContain("no button", output);
        Assert.EndsWith("vibrate\n", output);
    }
}
