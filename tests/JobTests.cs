/*
 * End-to-end tests that drive the game through Play. Each test starts a fresh session, taps and
 * waits with text commands, then checks the active scene, on-screen texts, button names,
 * PlayerPrefs keys and lines counted in the captured console output. AssertAnswers is shared by
 * the easy and hard round tests: it plays one right and one wrong answer and checks score, clock
 * and board against the gain and loss it is given. Tests read singletons such as Player.Instance
 * only after Play.Start, so each relies on Start having built the game first.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class JobTests
{
    /// <summary>
    /// Plays a right and then a wrong answer on the current round and checks the clock against gain
    /// or loss, less one frame's deltaTime, to three decimals. For example, with gain 0.7 and the
    /// clock at 15, a right answer is expected to read 15.7 minus that frame time.
    /// </summary>
    static void AssertAnswers(float gain, float loss)
    {
        Mechanics easy = Object.FindObjectsOfType<Mechanics>().FirstOrDefault();
        MechanicsHard hard = Object.FindObjectsOfType<MechanicsHard>().FirstOrDefault();
        // Reads whichever mechanics component the round has; when no Mechanics is found, hard is
        // assumed to exist.
        float Clock() => easy != null ? easy.GameTime : hard.GameTime;
        float time = Clock();
        string board = Play.Board();
        Play.Answer(true);
        Assert.Equal("1", Play.Text("ActualScore"));
        Assert.Equal(time + gain - Time.deltaTime, Clock(), 3);
        // A right answer must change the board, and the wrong answer below must leave it as it
        // was.
        Assert.NotEqual(board, Play.Board());

        time = Clock();
        board = Play.Board();
        Play.Answer(false);
        Assert.Equal("0", Play.Text("ActualScore"));
        Assert.Equal(time - loss - Time.deltaTime, Clock(), 3);
        Assert.Equal(board, Play.Board());
    }

    [Fact]
    public void StartUpOpensTheMenuWithAndWithoutAds()
    {
        Play.Start();
        Assert.Equal("MenuPrincipal", Play.Scene);
        Assert.Equal(1, Play.Count("[banner ad: bannerad01]"));

        // Seeds a saved purchase before startup; the menu still opens and Player reports ads off.
        Play.Start(() => { PlayerPrefs.SetInt("Buyed", 1); PlayerPrefs.SetInt("AdsOn", 0); });
        Assert.Equal("MenuPrincipal", Play.Scene);
        Assert.False(Player.Instance.AdsOn);
    }

    [Fact]
    public void MenuOpensRoundsAfterAnInterstitialOnlyWhenOnline()
    {
        Play.Start();
        Play.Do("tap Easy");
        Assert.Equal("Game", Play.Scene);
        Assert.Equal(1, Play.Count("[ad: inters01]"));

        // Goes offline before opening the hard round; the whole output must still hold only the
        // one ad line from the earlier easy round, so no interstitial is shown offline.
        Play.Do("wait 25", "tap Quit", "offline", "tap Hard");
        Assert.Equal("GameHard", Play.Scene);
        Assert.Equal(1, Play.Output.ToString().Split('\n').Count(l => l.StartsWith("[ad:")));

        Play.Do("wait 25", "tap Quit", "tap Scores");
        Assert.Equal("Scores", Play.Scene);
        Play.Do("tap Back", "tap Stats");
        Assert.Equal("Stats", Play.Scene);
    }

    [Fact]
    public void EasyRoundScoresTimesEndsAndSaves()
    {
        Play.Start();
        Play.Do("tap Easy");
        // Easy rounds offer four answer buttons, and the hard test expects six.
        Assert.Equal(4, Play.Buttons().Count(b => b.StartsWith("Answer")));
        AssertAnswers(0.7f, 0.5f);
        // One more right answer leaves the score at 1 when the round ends, which the save below
        // stores under Score0.
        Play.Answer(true);

        Play.Do("wait 25");
        // A round ending with points offers Save, Retry and Quit, and Save disappears once used;
        // the hard test, ending at 0, gets no Save.
        Assert.Equal(new[] { "Save", "Retry", "Quit" }, Play.Buttons());
        Play.Do("type Ann", "tap Save");
        Assert.Equal("Ann", Player.Instance.Names[0]);
        Assert.Equal("Ann", PlayerPrefs.GetString("Name0"));
        Assert.Equal(1, PlayerPrefs.GetInt("Score0"));
        Assert.Equal(new[] { "Retry", "Quit" }, Play.Buttons());

        Play.Do("tap Retry");
        // Retry starts the new round with the timer at 20 and the score at 0.
        Assert.Equal("20", Play.Text("TimeValue"));
        Assert.Equal("0", Play.Text("ActualScore"));
        Play.Do("wait 25", "tap Quit");
        Assert.Equal("MenuPrincipal", Play.Scene);
    }

    [Fact]
    public void HardRoundHasSixColoursAndItsOwnTimes()
    {
        Play.Start();
        Play.Do("tap Hard");
        Assert.Equal(6, Play.Buttons().Count(b => b.StartsWith("Answer")));
        AssertAnswers(1.1f, 0.7f);
        Play.Do("wait 25");
        Assert.Equal(new[] { "Retry", "Quit" }, Play.Buttons());
    }

    [Fact]
    public void ScoreTableIsListedShownAsBestAndKeptAcrossRestarts()
    {
        Play.Start();
        Play.Do("tap Easy");
        Play.Answer(true);
        Play.Answer(true);
        // Two right answers give 2; the screen's Name1 and Score1 hold the top entry, whereas the
        // PlayerPrefs keys start at Name0 and Score0.
        Play.Do("wait 25", "type Ann", "tap Save", "tap Quit", "tap Scores");
        Assert.Equal("Ann", Play.Text("Name1"));
        Assert.Equal("2", Play.Text("Score1"));
        Assert.Equal("---", Play.Text("Name2"));

        Play.Do("tap Back", "tap Easy");
        // The saved best appears as MaxScoreValue when a new round opens.
        Assert.Equal("2", Play.Text("MaxScoreValue"));

        // Flushes prefs to the file before Restart rebuilds the game from it, so the table must
        // come back from disk.
        PlayerPrefs.Save();
        Play.Restart();
        Play.Do("tap Scores");
        Assert.Equal("Ann", Play.Text("Name1"));
        Assert.Equal("2", Play.Text("Score1"));
    }

    [Fact]
    public void StatsShowTimeHitsMissesAndTheBestRunBrokenByAMiss()
    {
        Play.Start();
        Play.Do("tap Easy");
        Play.Answer(true);
        Play.Answer(true);
        Play.Answer(false);
        Play.Answer(true);
        Play.Do("wait 25", "tap Quit", "tap Stats");
        // Three 0.7 gains and one 0.5 loss on a 20-second round make about 21.6 seconds, inside
        // the checked range.
        Assert.Equal(Player.Instance.TotalTime.ToString("00") + " secs", Play.Text("Value1"));
        Assert.InRange(Player.Instance.TotalTime, 20f, 23f);
        Assert.Equal("3", Play.Text("Value2"));
        Assert.Equal("1", Play.Text("Value3"));
        Assert.Equal("Hits Streak", Play.Text("Stat4"));
        // The first two hits form the best run; the miss breaks it and the last single hit does
        // not beat it.
        Assert.Equal("2", Play.Text("Value4"));
    }

    [Fact]
    public void RemoveAdsIsDeclinedUntilAPurchaseCompletes()
    {
        Play.Start();
        Play.Do("tap RemoveAds");
        // Tapping RemoveAds before any completed purchase logs the not-paid line and leaves ads
        // on.
        Assert.Equal(1, Play.Count("[store: " + Purchaser.product_NoAds + " not paid]"));
        Assert.True(Player.Instance.AdsOn);

        var product = new Product(new ProductDefinition(Purchaser.product_NoAds, ProductType.NonConsumable));
        // Completes the purchase by calling ProcessPurchase directly, then waits briefly before
        // checking Player, PlayerPrefs and the menu.
        Object.FindObjectsOfType<Purchaser>()[0].ProcessPurchase(new PurchaseEventArgs(product));
        Play.Do("wait 0.1");
        Assert.False(Player.Instance.AdsOn);
        Assert.Equal(0, PlayerPrefs.GetInt("AdsOn"));
        Assert.Equal(1, PlayerPrefs.GetInt("Buyed"));
        Assert.DoesNotContain("RemoveAds", Play.Buttons());
        Play.Do("tap Easy");
        Assert.Equal("Game", Play.Scene);
        Assert.Equal(0, Play.Count("[ad: inters01]"));

        Play.Do("wait 25", "tap Quit");
        // ReloadAds sets AdsOn back to 1, and the next easy round shows an interstitial again.
        Player.Instance.ReloadAds();
        Assert.Equal(1, PlayerPrefs.GetInt("AdsOn"));
        Play.Do("tap Easy");
        Assert.Equal(1, Play.Count("[ad: inters01]"));
    }

    [Fact]
    public void InterstitialStaysAnInterstitialAndMovesToTheNextPlacement()
    {
        Play.Start();
        // Requests rewardedVideo content first; the two easy rounds must still show inters01 and
        // then inters02, never the rewarded placement.
        UnityEngine.Monetization.Monetization.GetPlacementContent("rewardedVideo");
        Play.Do("tap Easy", "wait 25", "tap Quit", "tap Easy");
        Assert.Equal(1, Play.Count("[ad: inters01]"));
        Assert.Equal(1, Play.Count("[ad: inters02]"));
        Assert.Equal(0, Play.Count("[ad: rewardedVideo]"));
    }

    [Fact]
    public void BannerShowsAtStartUpAndOnTheBannerButton()
    {
        Play.Start();
        Assert.Equal(1, Play.Count("[banner ad: bannerad01]"));
        Play.Do("tap Banner");
        // The Banner button shows the banner again, adding a second log line.
        Assert.Equal(2, Play.Count("[banner ad: bannerad01]"));
    }

    [Fact]
    public void CameraFollowsTheScreenAndLayoutKeepsTheStartUpOrientation()
    {
        Play.Start();
        ResponsiveCamera cameras = Object.FindObjectsOfType<ResponsiveCamera>()[0];
        // After rotating, only the landscape camera and its audio listener stay enabled, yet
        // SwAspect keeps the portrait objects active as they were at startup.
        Play.Do("rotate");
        Assert.False(cameras.PortraitCamera.enabled || cameras.PortraitCamera.GetComponent<AudioListener>().enabled);
        Assert.True(cameras.LandscapeCamera.enabled && cameras.LandscapeCamera.GetComponent<AudioListener>().enabled);
        SwAspect aspect = Object.FindObjectsOfType<SwAspect>()[0];
        Assert.True(aspect.gameObjectsPort[0].activeSelf);
        Assert.False(aspect.gameObjectsLand[0].activeSelf);
    }

    [Fact]
    public void StatusTextFollowsStringStats()
    {
        Play.Start();
        Text status = Host.Find<Text>("StatusText");
        // Each SResult assignment must already show in StatusText, with no frame stepped in
        // between.
        StringStats.Instance.SResult = "ready";
        Assert.Equal("ready", status.text);
        StringStats.Instance.SResult = "done";
        Assert.Equal("done", status.text);
    }

    [Fact]
    public void AnswerButtonsBlinkEvery2Point2Seconds()
    {
        Play.Start();
        Play.Do("tap Easy");
        Image image = Host.Find<Image>("Answer1");
        Color last = image.color;
        var swaps = new System.Collections.Generic.List<float>();
        // Steps 400 frames by hand and records Time.time at each colour change of Answer1; exactly
        // two changes must occur, 2.2 seconds apart to one decimal.
        for (int frame = 0; frame < 400; frame++)
        {
            Engine.Frame();
            if (image.color != last)
            {
                swaps.Add(Time.time);
                last = image.color;
            }
        }
        Assert.Equal(2, swaps.Count);
        Assert.Equal(2.2f, swaps[1] - swaps[0], 1);
    }
}
