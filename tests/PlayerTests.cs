/*
 * Checks the player-side scripts in the example scene: crates that turn toward the head and give
 * bullets, zoom hints shown and hidden by time, the leaderboard and ad calls read from what they
 * print, and menu buttons judged by the panels they move. Each check loads a fresh scene with
 * Play.Load. Printed swaps Console.Out to capture what a call writes, and MenuPanels returns a
 * button's effect as a comparable string.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class PlayerTests
{
    [Fact]
    public void ShotCratesFaceTheHeadGiveSixBulletsEachAndGo()
    {
        Play.Load();
        Play.Seconds(0.1f);
        Pickupbullet[] crates = UnityEngine.Object.FindObjectsOfType<Pickupbullet>();
        Transform crate = crates[0].transform;
        Vector3 head = GameObject.Find("CardboardMain/Head").transform.position;
        Vector3 facing = crate.rotation * new Vector3(0, 0, 1);
        // Dividing by the distance makes the crate-to-head vector unit length, so it can be
        // compared with the crate's forward vector within 0.01.
        Assert.True(Vector3.Distance(facing, (head - crate.position) * (1 / Vector3.Distance(head, crate.position))) < 0.01f);

        gun12 gun = GameObject.Find("Player").GetComponent<gun12>();
        int bullets = gun.bullets;
        // Both hits are counted before any frame runs, giving 12 bullets, six per crate; the
        // crates go only on the next frame, leaving 5 − 2 = 3.
        Play.Hit(crates[0].gameObject);
        Play.Hit(crates[1].gameObject);
        Assert.Equal(bullets + 12, gun.bullets);
        Play.Seconds(1f / 30);
        Assert.Equal(3, UnityEngine.Object.FindObjectsOfType<Pickupbullet>().Length);
    }

    [Fact]
    public void ZoomShowsTheHintsInTurnAndLeavingItHidesThem()
    {
        Play.Load();
        gun12 gun = GameObject.Find("Player").GetComponent<gun12>();
        Play.Seconds(1f / 30);
        Assert.True(SDKExample.Instanse.prepared && Shown("zoomimage"));
        gun.ZoomIn();
        Assert.True(gun12.crossed);
        // After 2 seconds the zoom hint has given way to the shoot hint, and leaving zoom hides
        // every hint within 1.5 seconds.
        Play.Seconds(2);
        Assert.True(!Shown("zoomimage") && Shown("shootimage"));
        gun.ZoomIn();
        Assert.False(gun12.crossed);
        Play.Seconds(1.5f);
        Assert.True(!Shown("shootimage") && !Shown("outimage"));

        // Without zooming, the zoom hint still shows at 5.5 seconds and is gone by 6.5; after
        // zooming, the shoot hint appears between 0.5 and 2 seconds, the leave hint by 8.5, both
        // are hidden 6 seconds later, and HelpUI has been removed.
        GameObject game = Play.Load();
        gun = GameObject.Find("Player").GetComponent<gun12>();
        Play.Seconds(5.5f);
        Assert.True(Shown("zoomimage"));
        Play.Seconds(1);
        Assert.False(Shown("zoomimage"));
        gun.ZoomIn();
        Play.Seconds(0.5f);
        Assert.False(Shown("shootimage"));
        Play.Seconds(1.5f);
        Assert.True(Shown("shootimage"));
        Play.Seconds(6.5f);
        Assert.True(Shown("outimage"));
        Play.Seconds(6);
        Assert.False(Shown("shootimage"));
        Assert.False(Shown("outimage"));
        Assert.Null(game.GetComponent<HelpUI>());
    }

    static bool Shown(string hint)
    {
        // GameObject.Find finds only active objects, so an inactive hint counts as hidden.
        return GameObject.Find(hint) != null;
    }

    [Fact]
    public void LeaderboardReportsTheRoundsKills()
    {
        // Both values start opposite to what loading should set, so the asserts show that the load
        // changed them.
        Screen.sleepTimeout = 0;
        Social.localUser.authenticated = false;
        GameObject game = Play.Load();
        Play.Seconds(0.1f);
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
        Assert.True(Social.localUser.authenticated);

        // The count is zeroed so that the two kills below must appear as a score of 2.
        gun12.kill = 0;
        Play.Hit(GameObject.Find("STAG(Clone)"));
        Play.Hit(GameObject.Find("FOX(Clone)"));
        Play.Seconds(0.1f);
        Leaderboardshow leaderboard = game.GetComponent<Leaderboardshow>();
        Assert.Contains("YOUR_LEADERBOARD_ID: 2", Printed(leaderboard.SubmitScoress));
        Assert.Contains("YOUR_LEADERBOARD_ID: 2", Printed(leaderboard.ShowLeader));
    }

    [Fact]
    public void AdsLoadOnlyAfterStartAndPlayWhenReady()
    {
        GameObject game = Play.Load();
        ImmersvAds ads = game.GetComponent<ImmersvAds>();
        // Before the first frame nothing has started, so showing an ad prints nothing.
        Assert.Equal("", Printed(ads.ShowAd));
        Assert.Contains("INIT....", Printed(() => Play.Seconds(1f / 30)));
        string shown = Printed(ads.ShowAd);
        Assert.Contains("YOUR-PLACEMENT-ID playing", shown);
        Assert.Contains("Complete", shown);
    }

    static string Printed(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter printed = new StringWriter();
        Console.SetOut(printed);
        try
        {
            action();
        }
        finally
        {
            // Restored in finally so that a throwing action doesn't leave later output redirected.
            Console.SetOut(console);
        }
        return printed.ToString();
    }

    [Fact]
    public void MenuLoadsLevelsAndUnlocksTheGunsOnlyWhenFreeOrPaid()
    {
        MenuPanels(menu => menu.ChooseLevel(2));
        Assert.Equal(2, Application.loadedLevel);
        // The string is the Bullet panel's active state and Levels' local position; only PaidGuns
        // without a payment shows the panel and moves Levels to y −500.
        Assert.Equal("False (0.0, 0.0, 0.0)", MenuPanels(menu => menu.Revolverfree()));
        Assert.Equal("False (0.0, 0.0, 0.0)", MenuPanels(menu => menu.ActivateGuns()));
        Assert.Equal("True (0.0, -500.0, 0.0)", MenuPanels(menu => menu.PaidGuns()));
        Store.answersPaid = true;
        try
        {
            Assert.Equal("False (0.0, 0.0, 0.0)", MenuPanels(menu => menu.PaidGuns()));
        }
        finally
        {
            // Store.answersPaid is static and outlives the test, so it is reset even when the
            // assert fails.
            Store.answersPaid = false;
        }
    }

    // Presses a menu button in a fresh scene; gives whether the Bullet panel shows and where Levels stands.
    static string MenuPanels(Action<MenuPurchase> press)
    {
        GameObject game = Play.Load();
        Play.Seconds(0.1f);
        // Found before the press because Find could not reach the panel once the press deactivates
        // it.
        GameObject bullet = GameObject.Find("Bullet");
        press(game.GetComponent<MenuPurchase>());
        return bullet.activeSelf + " " + GameObject.Find("Levels").transform.localPosition;
    }
}
