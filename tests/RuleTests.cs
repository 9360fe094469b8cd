using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// The rules the jobs rest on, beyond each job's own test.
/// </summary>
public class RuleTests
{
    [Fact]
    public void OnlyAnUpwardSwipeInThePowerWindowScores()
    {
        string output = Host.Run("press OnPlay", "press OnLivesRemain", JobTests.Throws(1, "swipe 0 330"), JobTests.Throws(1, "swipe 150 300"),
            JobTests.Throws(1, "swipe 0 -200"), "show", JobTests.Throws(1, "swipe 0 300"));
        Assert.Equal(2, Regex.Matches(output, "sound play miss").Count);
        Assert.Contains("label BallLeft = 3\nlabel ScoreNo = 0\n", output);
        Assert.Contains("sound play hit\n", output.Substring(output.IndexOf("label BallLeft = 3")));
    }

    [Fact]
    public void YouMissYouLoseAfterTheTutorialIsNotTheTutorial()
    {
        string output = Host.Run("press OnPlay", "press OnTutorial", "press OnBack", "press OnPlay", "press OnUmissUloose", JobTests.Throws(8, "swipe 0 300"), "show");
        Assert.Equal(8, Regex.Matches(output, "sound play hit").Count);
        Assert.Contains("label BallLeft = 20\n", output);
        Assert.DoesNotContain("Tute_Window", output);
    }
}
