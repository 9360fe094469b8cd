/*
 * Two host runs check rules shared by several jobs: which swipes score, and that the tutorial's
 * count does not carry over into the next mode.
 */
using Xunit;
using static Host;

/// <summary>
/// The rules the jobs rest on, beyond each job's own test.
/// </summary>
public class RuleTests
{
    [Fact]
    public void OnlyAnUpwardSwipeInThePowerWindowScores()
    {
        string output = Host.Run("press OnPlay", "press OnLivesRemain", Throws(1, "swipe 0 330"), Throws(1, "swipe 150 300"),
            Throws(1, "swipe 0 -200"), "show", Throws(1, "swipe 0 300"));
        Assert.Equal(2, Count(output, "sound play miss"));
        // Three balls are left after the three failed throws, with a score of 0, but only two of
        // those throws print a miss sound.
        Assert.Contains("label BallLeft = 3\nlabel ScoreNo = 0\n", output);
        Assert.Contains("sound play hit\n", After(output, "label BallLeft = 3"));
    }

    [Fact]
    public void YouMissYouLoseAfterTheTutorialIsNotTheTutorial()
    {
        string output = Host.Run("press OnPlay", "press OnTutorial", "press OnBack", "press OnPlay", "press OnUmissUloose", Throws(8, "swipe 0 300"), "show");
        Assert.Equal(8, Count(output, "sound play hit"));
        // Eight baskets are scored here, yet no tutorial window opens.
        Assert.Contains("label BallLeft = 20\n", output);
        Assert.DoesNotContain("Tute_Window", output);
    }
}
