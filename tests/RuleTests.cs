/*
 * Checks Player and menu rules at their edges: the seven-entry score table, the time split on the
 * Stats screen, half-filled score entries, and the ads flag without a purchase. Test
 * parallelization is disabled for the whole assembly because tests reset one engine and
 * PlayerPrefs and use the static Play state.
 */
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class RuleTests
{
    [Fact]
    public void ScoreTableKeepsSevenBestInOrderAndReadsBackFromPlayerPrefs()
    {
        string prefs = Path.GetTempFileName();
        Engine.Reset(prefs);
        Player player = new GameObject("Player").AddComponent<Player>();

        // An empty table accepts a score of 1.
        Assert.True(player.SeteableScore(1));
        foreach (int score in new[] { 5, 9, 7, 3, 8, 6, 4 })
        {
            player.SetNewScore(score, "p" + score);
        }
        // Seven scores inserted in any order come out descending.
        Assert.Equal(new[] { 9, 8, 7, 6, 5, 4, 3 }, player.Score);
        Assert.Equal("p9", player.Names[0]);

        // A score equal to one already listed is not added; once the table is full, 2 falls below
        // the lowest (3) and is refused, while 10 goes first and pushes 3 out.
        player.SetNewScore(7, "again");
        Assert.DoesNotContain("again", player.Names);
        Assert.False(player.SeteableScore(2));
        player.SetNewScore(2, "low");
        Assert.DoesNotContain("low", player.Names);
        player.SetNewScore(10, "top");
        Assert.Equal(new[] { 10, 9, 8, 7, 6, 5, 4 }, player.Score);

        // Saving, flushing and resetting to the same file, then building a new Player, must read
        // the same table back.
        player.SaveAllPlayer();
        PlayerPrefs.Save();
        Engine.Reset(prefs);
        Player reloaded = new GameObject("Player").AddComponent<Player>();
        Assert.Equal(new[] { 10, 9, 8, 7, 6, 5, 4 }, reloaded.Score);
        Assert.Equal("top", reloaded.Names[0]);
        File.Delete(prefs);
    }

    [Fact]
    public void StatsSplitTheTotalTimeFromTheLargestNonZeroUnit()
    {
        Play.Start();
        var shown = new[]
        {
            (0f, "0 secs"), (5f, "05 secs"), (65f, "01 mins 05 secs"),
            (3665f, "01 hours 01 mins 05 secs"), (90065f, "01 Days \n01 hours 01 mins 05 secs")
        };
        // Each case sets TotalTime and reopens Stats; units after the largest nonzero one are
        // padded to two digits, a lone 0 is not, and days add a line break. For example, 3665
        // splits into 1 hour, 1 min and 5 secs.
        foreach ((float total, string text) in shown)
        {
            Player.Instance.TotalTime = total;
            Play.Do("tap Stats");
            Assert.Equal(text, Play.Text("Value1"));
            Play.Do("tap Back");
        }
    }

    [Fact]
    public void ScoresSkipEntriesWithNoNameOrNoPoints()
    {
        // Seeds one complete entry, one with only a score and one with only a name; only the
        // complete one is listed, and the others show dashes.
        Play.Start(() =>
        {
            PlayerPrefs.SetString("Name0", "Ann");
            PlayerPrefs.SetInt("Score0", 5);
            PlayerPrefs.SetInt("Score1", 3);
            PlayerPrefs.SetString("Name2", "Bob");
        });
        Play.Do("tap Scores");
        Assert.Equal(new[] { "Ann", "---", "---" }, new[] { Play.Text("Name1"), Play.Text("Name2"), Play.Text("Name3") });
        Assert.Equal(new[] { "5", "---", "---" }, new[] { Play.Text("Score1"), Play.Text("Score2"), Play.Text("Score3") });
    }

    [Fact]
    public void AdsAreOnWithoutASavedPurchaseWhateverAdsOnSays()
    {
        // AdsOn is seeded to 0 with no Buyed key, yet Player still reports ads on.
        Play.Start(() => PlayerPrefs.SetInt("AdsOn", 0));
        Assert.False(Player.Instance.Buyed);
        Assert.True(Player.Instance.AdsOn);
    }
}
