using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PlayerTests
{
    [Fact]
    public void ScoreTableKeepsSevenBestInOrderAndReadsBackFromPlayerPrefs()
    {
        string prefs = Path.GetTempFileName();
        Engine.Reset(prefs);
        Player player = new GameObject("Player").AddComponent<Player>();

        Assert.True(player.SeteableScore(1));
        foreach (int score in new[] { 5, 9, 7, 3, 8, 6, 4 })
        {
            player.SetNewScore(score, "p" + score);
        }
        Assert.Equal(new[] { 9, 8, 7, 6, 5, 4, 3 }, player.Score);
        Assert.Equal("p9", player.Names[0]);

        player.SetNewScore(7, "again");
        Assert.DoesNotContain("again", player.Names);
        Assert.False(player.SeteableScore(2));
        player.SetNewScore(2, "low");
        Assert.DoesNotContain("low", player.Names);
        player.SetNewScore(10, "top");
        Assert.Equal(new[] { 10, 9, 8, 7, 6, 5, 4 }, player.Score);

        player.SaveAllPlayer();
        PlayerPrefs.Save();
        Engine.Reset(prefs);
        Player reloaded = new GameObject("Player").AddComponent<Player>();
        Assert.Equal(new[] { 10, 9, 8, 7, 6, 5, 4 }, reloaded.Score);
        Assert.Equal("top", reloaded.Names[0]);
        File.Delete(prefs);
    }
}
