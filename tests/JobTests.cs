/*
 * Drives the program through Program.Command, then checks object state, printed lines and what
 * OnGUI drew. The engine, time, saved prefs and sign-in platform are static, so tests run one at a
 * time, and Begin clears the parts they depend on before reloading level 0. Run captures only the
 * output of the commands it is given. Timing is counted in frames of a sixtieth of a second, which
 * is 60 frames a second at timeScale 1.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using GooglePlayGames;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the program as Main does, on a fresh run's state, and types the start's commands.
public class JobTests
{
    /// <summary>
    /// Each call swaps in a fresh writer and leaves the console pointed at it afterward.
    /// </summary>
    static string Run(params string[] commands)
    {
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        foreach (string command in commands) Program.Command(command);
        return output.ToString();
    }

    static void Begin()
    {
        Time.timeScale = 1;
        Input.touchCount = 0;
        ((IDictionary)typeof(PlayerPrefs).GetField("values", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
        // Dropping the cached platform makes Activate build a new one with no best scores and a
        // signed-out user.
        typeof(PlayGamesPlatform).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        Console.SetOut(new StringWriter());
        Program.Begin();
    }

    // Splash, then Play on the menu: the game is loaded and its first frame has run.
    static void BeginGame()
    {
        Begin();
        // 160 frames pass the splash, the click at (240, 360) hits Play, and 70 more frames cover
        // the fade and the game load.
        Run("frames 160", "click 240 360", "frames 70");
        Assert.Equal(2, Engine.level);
    }

    /// <summary>
    /// This matches by substring against what the last frame drew.
    /// </summary>
    static bool Drew(string text)
    {
        return GUI.drawn.Exists(d => d.Contains(text));
    }

    /// <summary>
    /// This throws if no active object has that name, since Find then gives null.
    /// </summary>
    static Vector3 At(string name)
    {
        return GameObject.Find(name).transform.position;
    }

    [Fact]
    public void SplashFadesAfterTwoSecondsThenLoadsMenu()
    {
        Begin();
        Run("frames 140");
        Assert.Equal(0, Engine.level);
        // Because the match is by substring, any alpha from 0.60 to 0.69 passes.
        Assert.True(Drew("fade 0.6"));
        Assert.Contains("loaded level 1", Run("frames 15"));
    }

    [Fact]
    public void MenuSignsInToPlayGames()
    {
        Begin();
        Assert.Contains("log: You've successfully logged in", Run("frames 160"));
        Assert.IsType<PlayGamesPlatform>(Social.Active);
        Assert.True(Social.localUser.authenticated);
    }

    [Fact]
    public void PlaySavesKFadesAndLoadsGame()
    {
        Begin();
        Run("frames 160", "click 240 360", "frames 40");
        Assert.Equal(1, PlayerPrefs.GetInt("k"));
        Assert.Equal(1, Engine.level);
        Assert.Contains("loaded level 2", Run("frames 30"));
    }

    [Fact]
    public void RateAndPageButtonsOpenAddresses()
    {
        Begin();
        Run("frames 160");
        // (240, 480) is the rate button and (80, 680) the page button. One frame lets OnGUI see
        // each click.
        Assert.Contains("open market://details?id=", Run("click 240 480", "frames 1"));
        Assert.Contains("open https://www.facebook.com/pages/", Run("click 80 680", "frames 1"));
    }

    [Fact]
    public void SoundButtonMutesSwapsIconsAndCarriesToGame()
    {
        Begin();
        Run("frames 160", "click 390 680", "frames 1");
        Assert.True(GameObject.Find("Main Camera").GetComponent<AudioSource>().mute);
        Assert.False(GameObject.Find("on").GetComponent<Renderer>().enabled);
        Assert.True(GameObject.Find("off").GetComponent<Renderer>().enabled);
        Assert.Equal("off", PlayerPrefs.GetString("sound"));
        Run("click 390 680", "frames 1");
        Assert.False(GameObject.Find("Main Camera").GetComponent<AudioSource>().mute);
        Assert.Equal("on", PlayerPrefs.GetString("sound"));
        // The third click mutes again. The game's camera is a new object, yet it must load muted.
        Run("click 390 680", "frames 1", "click 240 360", "frames 70");
        Assert.True(GameObject.Find("Main Camera").GetComponent<AudioSource>().mute);
    }

    [Fact]
    public void MenuSceneryMovesAfterFrozenGameOver()
    {
        Begin();
        // A frozen timeScale makes deltaTime 0, so the menu must restore 1 or nothing would move.
        Time.timeScale = 0;
        Engine.Load(1);
        Run("frames 119");
        Assert.Equal(1f, Time.timeScale);
        Assert.True(At("Menu Cloud").x > 1.8f);
        Assert.True(GameObject.Find("Logo").transform.rotation.eulerAngles.y >= 118);
        Assert.True(Drew("Music: Jaunty Gumption") && Drew("by Kevin MacLeod"));
        Run("frames 120");
        Assert.True(At("Menu Cloud").x < -1.5f);
    }

    [Fact]
    public void FirstTouchStartsRunAndDragKeepsGrabOffset()
    {
        BeginGame();
        float pointer = At("Tutorial Pointer").y;
        Run("frames 3");
        Assert.NotEqual(pointer, At("Tutorial Pointer").y);
        // Mouse goes from (250, 240) to (330, 400), a move of (80, 160) pixels. At 80 pixels a
        // unit the player goes from (0, -2) to (1, 0), so the grab offset is kept.
        Run("touch 250 560", "drag 330 400");
        Assert.True(GameObject.Find("player").GetComponent<MovePlayer>().firstTouch);
        Assert.Null(GameObject.Find("Tutorial Pointer"));
        Assert.Null(GameObject.Find("Get Ready"));
        Assert.Equal(1f, At("player").x, 3);
        Assert.Equal(0f, At("player").y, 3);
    }

    [Fact]
    public void DestroyerRisesFasterAndCameraKeepsItsGap()
    {
        BeginGame();
        Run("frames 30");
        // Before the first touch the Destroyer holds still.
        Assert.Equal(-6f, At("Destroyer").y);
        Run("touch 240 560", "frames 31");
        float first = At("Destroyer").y + 6;
        Run("frames 30");
        float second = At("Destroyer").y + 6 - first;
        Assert.True(first > 0.3f && second > first);
        Assert.Equal(6f, At("Main Camera").y - At("Destroyer").y, 3);
    }

    [Fact]
    public void SpawnerHandsOutCloudsThatSwayAndHide()
    {
        BeginGame();
        objectPooling pool = GameObject.Find("Cloud Spawner").GetComponent<objectPooling>();
        Run("touch 240 560");
        // The loop waits up to 70 frames for the first cloud.
        for (int i = 0; i < 70 && pool.count == 0; i++) Run("frames 1");
        GameObject first = Engine.objects.Find(o => o.activeSelf && o.name.EndsWith("(Clone)"));
        Assert.Equal(At("Cloud Spawner").y, first.transform.position.y);
        Run("frames 175");
        Assert.Equal(1, pool.count);
        Run("frames 10");
        Assert.Equal(2, pool.count);
        // This loop allows up to 900 frames for the sixth cloud; the highest active clone is taken
        // as that cloud.
        for (int i = 0; i < 900 && pool.count < 6; i++) Run("frames 1");
        GameObject sixth = first;
        foreach (GameObject o in Engine.objects)
            if (o.activeSelf && o.name.EndsWith("(Clone)") && o.transform.position.y > sixth.transform.position.y) sixth = o;
        Run("frames 60");
        Assert.NotEqual(0f, sixth.transform.position.x);
        Assert.Equal(0f, first.transform.position.x);
        Run("frames 300");
        Assert.False(first.activeSelf);
    }

    [Fact]
    public void ScoreRisesAfterWaitShowsAndIsSaved()
    {
        BeginGame();
        HS hs = GameObject.Find("Main Camera").GetComponent<HS>();
        // 90 frames is about 75 FixedUpdate steps, short of the 89 that 1060 shows are needed for
        // a first point.
        Run("touch 240 560", "frames 90");
        Assert.Equal(0, hs.t);
        // 180 frames is about 150 steps: (150 - 81) / 8 = 8.6, so t is 8.
        Run("frames 90");
        Assert.Equal(8, hs.t);
        Assert.True(Drew("label \"8\""));
        Assert.Equal(8, PlayerPrefs.GetInt("highScoreTime"));
        Assert.Equal(8, PlayerPrefs.GetInt("score"));
    }

    [Fact]
    public void HitFreezesShowsGameOverReportsAndPlaysAgain()
    {
        BeginGame();
        Run("touch 240 560", "frames 300");
        // hit sends OnTriggerEnter2D with the player's Collider2D to the Destroyer.
        string hit = Run("hit Destroyer", "frames 1");
        int best = PlayerPrefs.GetInt("highScoreTime");
        Assert.Contains("play hit", hit);
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Drew("Game Over!") && Drew("Score: " + best + "  Best: " + best) && Drew("Rank : Sapphire"));
        Assert.True(GameObject.Find("Play Again").GetComponent<Renderer>().enabled);
        // (150, 590) opens the leaderboard, which must show the best that was reported.
        Assert.Contains("best " + best, Run("click 150 590", "frames 1"));
        // (240, 510) is Play Again, and 65 frames cover the fade and the reload.
        Assert.Contains("loaded level 2", Run("click 240 510", "frames 65"));
        Assert.Equal(1f, Time.timeScale);
        Assert.False(GameObject.Find("player").GetComponent<MovePlayer>().firstTouch);
    }

    [Fact]
    public void BannerIsMadeHiddenShownAtGameOverHiddenOnNextRun()
    {
        BeginGame();
        Assert.False(AdMobPlugin.bannerShown);
        Assert.Contains("banner shown", Run("touch 240 560", "hit Destroyer", "frames 1"));
        Assert.Contains("banner hidden", Run("click 240 510", "frames 65"));
        Assert.False(AdMobPlugin.bannerShown);
    }

    [Fact]
    public void GameOverShowsEachRankAtItsThresholds()
    {
        BeginGame();
        Run("touch 240 560", "hit Destroyer");
        // The pairs mark the boundaries: over 500 is Obsidian, 301 to 500 Emerald, 151 to 300
        // Ruby, and 150 Sapphire.
        foreach ((int score, string rank) in new[] { (501, "Obsidian"), (500, "Emerald"), (301, "Emerald"), (300, "Ruby"), (151, "Ruby"), (150, "Sapphire") })
        {
            PlayerPrefs.SetInt("score", score);
            Run("frames 1");
            Assert.True(Drew("Rank : " + rank), score + " should rank " + rank);
        }
    }

    [Fact]
    public void SpawnerShortensIntervalAtEachStage()
    {
        BeginGame();
        objectPooling pool = GameObject.Find("Cloud Spawner").GetComponent<objectPooling>();
        Spawner spawner = GameObject.Find("Cloud Spawner").GetComponent<Spawner>();
        Run("touch 240 560", "frames 1");
        // Each five clouds handed out take 0.3 s off the 3 s interval.
        foreach ((int count, float time) in new[] { (5, 2.7f), (10, 2.4f), (15, 2.1f) })
        {
            pool.count = count;
            Run("frames 1");
            Assert.Equal(time, spawner.spawnTime);
        }
        Run("frames 150");
        Assert.Equal(15, pool.count);
        Run("frames 10");
        Assert.Equal(16, pool.count);
        // 126 frames is 2.1 s, the interval from 15 clouds on.
        Run("frames 126");
        Assert.Equal(17, pool.count);
    }

    [Fact]
    public void ScoreWaitsEightyOneStepsThenStepsEveryEighthAndBestNeverDrops()
    {
        BeginGame();
        PlayerPrefs.SetInt("highScoreTime", 1000);
        GameObject cam = GameObject.Find("Main Camera");
        Run("touch 240 560");
        Time.timeScale = 0;
        // FixedUpdate is sent by hand, so exactly 88 steps count with no frames run.
        for (int i = 0; i < 88; i++) cam.SendMessage("FixedUpdate");
        Assert.Equal(0, cam.GetComponent<HS>().t);
        cam.SendMessage("FixedUpdate");
        Assert.Equal(1, cam.GetComponent<HS>().t);
        Assert.Equal(1, PlayerPrefs.GetInt("score"));
        // A saved best above the score is left alone.
        Assert.Equal(1000, PlayerPrefs.GetInt("highScoreTime"));
    }

    [Fact]
    public void DragWithoutFingerOrWhileFrozenMovesNothing()
    {
        BeginGame();
        Run("drag 300 300");
        Assert.Equal(-2f, At("player").y);
        // After the hit time is frozen, so the drag must not move the player.
        Run("touch 240 560", "hit Destroyer", "drag 300 300");
        Assert.Equal(-2f, At("player").y);
    }

    [Fact]
    public void SecondHitNeitherPlaysNorReports()
    {
        BeginGame();
        Run("touch 240 560", "frames 200", "hit Destroyer");
        int reported = PlayerPrefs.GetInt("highScoreTime");
        // Raising the saved best shows that the second hit reports nothing, since the board still
        // holds the first value.
        PlayerPrefs.SetInt("highScoreTime", reported + 50);
        Assert.DoesNotContain("play", Run("hit Destroyer", "frames 1"));
        Assert.Contains("best " + reported, Run("click 150 590", "frames 1"));
    }
}
