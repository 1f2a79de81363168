/*
 * Plays the game through the Play helpers as a player would: loading a scene, clicking buttons,
 * touching the screen and letting time pass with Play.Wait. It then checks labels, counts, time
 * scale and printed output. Blocks and items are placed directly with Play.Block and Play.Drop. A
 * block at the start line ends a game, as EndGame does.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The game, played as a player plays it.</summary>
public class GameplayTests
{
    /// <summary>
    /// Present only while the ready screen is up; clicking it starts a game.
    /// </summary>
    const string Ready = "Canvas/ReadyUI(Clone)/StartButton";
    /// <summary>
    /// Number label of each ball on the field; the tests count balls through it.
    /// </summary>
    const string Balls = "Canvas/PlayerGen/balls/Ball(Clone)/num";

    /// <summary>
    /// Within 1.1 s scene 0 must give way to the ready screen, with time frozen at scale 0, 20
    /// stars, a +0 ball label, music playing and a banner printed.
    /// </summary>
    [Fact]
    public void StartUpLoadsTheGameFrozenAtTheReadyScreen()
    {
        Play.Load(0);
        Play.Wait(1.1f);

        Assert.Equal("20", Play.Text("Canvas/DefaultUI/star/count"));
        Assert.Equal("+0", Play.Text("Canvas/MainFrame/ballCount"));
        Assert.NotNull(Play.Find(Ready));
        Assert.Equal(0, Time.timeScale);
        Assert.True(Play.Find("SoundManager/bgm").GetComponent<AudioSource>().isPlaying);
        Assert.Contains("banner", Play.Output);
    }

    /// <summary>
    /// The start click must give ten balls labelled 0 to 9 in listPlayer order, a score of 0, a
    /// 10/20 ball label and a time scale of 1.
    /// </summary>
    [Fact]
    public void StartButtonGivesTenNumberedBallsAndRunsTime()
    {
        Play.Load(1);
        Play.Click(Ready);

        Assert.Equal(Enumerable.Range(0, 10).Select(i => i.ToString()), Play.Game.listPlayer.Select(p => p.textNum.text));
        Assert.Equal("0", Play.Text("Canvas/DefaultUI/Score"));
        Assert.Equal("10/20", Play.Text("Canvas/DefaultUI/ball/count"));
        Assert.Null(Play.Find(Ready));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void BallsFireOneByOneTowardTheTouchAndComeBack()
    {
        Play.StartGame();
        // The touch is at x 500, right of the x 360 that other tests use for straight-up shots. So
        // the first ball must move right and up from the start point, and the cannon's up vector
        // must lean right.
        Play.Touch(500, 1100);
        Play.Wait(0.2f);

        // Balls leave one at a time, so only 3 to 5 may be out after 0.2 s.
        Assert.InRange(Play.Game.listPlayer.Count(p => p.bFire), 3, 5);
        Player first = Play.Game.listPlayer[0];
        Assert.True(first.trans.localPosition.x > GameConfig.startPosX && first.trans.localPosition.y > GameConfig.startPosY);
        Assert.True(Play.Game.PlayerGen.Cannon_image.transform.up.x > 0);

        Play.Wait(4);
        Assert.True(first.bArrive);
        // Every returned ball must lie at least 5 inside both side edges, 0 and endPosX.
        Assert.True(Play.Game.listPlayer.All(p => p.trans.localPosition.x >= 5 && p.trans.localPosition.x <= GameConfig.endPosX - 5));
    }

    [Fact]
    public void WavesOfThreeFallInAlternatingLanesWithTheStageAsHp()
    {
        Play.StartGame();
        // With the gap at 2.4, the next 2.5 s must bring exactly one wave of three, counting
        // enemies and items together. Lanes are 120 apart, starting at 120 on even stages and at
        // 60 on odd ones.
        GameConfig.enemyGap = 2.4f;
        Play.Wait(2.5f);

        var spawned = EnemyManager.Instance.listEnemy.Select(e => e.transform).Concat(Play.Game.listItem.Select(i => i.transform)).ToList();
        Assert.Equal(3, spawned.Count);
        int stage = EnemyManager.Instance.getStage;
        int[] lanes = stage % 2 == 0 ? new[] { 120, 240, 360, 480, 600 } : new[] { 60, 180, 300, 420, 540 };
        Assert.All(spawned, t => Assert.Contains((int)t.localPosition.x, lanes));
        Assert.All(EnemyManager.Instance.listEnemy, e => Assert.Equal(stage.ToString(), e.textNum.text));

        float y = spawned[0].localPosition.y;
        Play.Wait(1);
        // In one second a spawned object must fall between 30 and 45 units of local y.
        Assert.InRange(y - spawned[0].localPosition.y, 30, 45);
    }

    /// <summary>
    /// A power-3 block above a straight-up shot at x 360 must be destroyed within 1.5 s, scoring 1
    /// and leaving one explosion.
    /// </summary>
    [Fact]
    public void HitsTakePowerOffABlockAndAKillScores()
    {
        Play.StartGame();
        Enemy block = Play.Block(360, 700, 3);
        Play.Touch(360, 1100);
        Play.Wait(1.5f);

        Assert.True(block == null);
        Assert.Equal("1", Play.Text("Canvas/DefaultUI/Score"));
        Assert.Equal(1, Play.CountObjects("explode(Clone)"));
    }

    /// <summary>
    /// Each item name has its own effect object. The shot goes straight up at x 360 through the
    /// item at y 800, while both blocks sit in the x 60 lane, the one named high at y 1100 and low
    /// at y 1240.
    /// </summary>
    [Theory]
    [InlineData("star", "Get_star")]
    [InlineData("addBall", "Get_ball")]
    [InlineData("blind", "Get_blind")]
    [InlineData("speedUp", "Get_speed")]
    [InlineData("time", "Get_time")]
    [InlineData("bbomb", "Get_bomb")]
    public void ABallPicksUpItems(string name, string effect)
    {
        Play.StartGame();
        Enemy high = Play.Block(60, 1100, 5);
        Enemy low = Play.Block(60, 1240, 5);
        Item item = Play.Drop(name, 360, 800);
        Play.Touch(360, 1100);
        // At most 60 steps of 1/60 s. The overloaded != treats the destroyed item as null, so the
        // loop stops at pickup.
        for (int i = 0; i < 60 && item != null; i++) Play.Wait(1 / 60f);

        Assert.True(item == null);
        Assert.Empty(Play.Game.listItem);
        Assert.Equal(1, Play.CountObjects(effect + "(Clone)"));
        switch (name)
        {
            case "star":
                Assert.Equal("21", Play.Text("Canvas/DefaultUI/star/count"));
                break;
            case "addBall":
                Assert.Equal("11/20", Play.Text("Canvas/DefaultUI/ball/count"));
                Assert.Equal(11, Play.Game.listPlayer.Count);
                break;
            case "blind":
                // Blind must dim the block's number to blind_alpha and restore it within 3.1 s;
                // speedUp must likewise double the enemy speed from 0.3 to 0.6 and then undo it.
                Assert.Equal(GameConfig.blind_alpha, high.textNum.color.a);
                Play.Wait(3.1f);
                Assert.Equal(1, high.textNum.color.a);
                break;
            case "speedUp":
                Assert.Equal(0.6f, GameConfig.getEnemySpeed);
                Play.Wait(3.1f);
                Assert.Equal(0.3f, GameConfig.getEnemySpeed);
                break;
            case "time":
                // Time must hold the blocks still for 2 s and let them move down again by 4 s.
                float y = high.transform.localPosition.y;
                Play.Wait(2);
                Assert.Equal(y, high.transform.localPosition.y);
                Play.Wait(2);
                Assert.True(high.transform.localPosition.y < y);
                break;
            case "bbomb":
                // The bomb must destroy the block named high but not low, score 1, and lose its
                // Bomb object within a further 0.5 s.
                Play.Wait(0.1f);
                Assert.True(high == null);
                Assert.False(low == null);
                Assert.Equal("1", Play.Text("Canvas/DefaultUI/Score"));
                Play.Wait(0.5f);
                Assert.Null(Play.Find("Canvas/PlayerGen/Bomb"));
                break;
        }
    }

    [Fact]
    public void AnItemThatReachesTheBottomVanishes()
    {
        Play.StartGame();
        // Dropped at y 20, the star must vanish within a second without being collected, so the
        // count stays at 20.
        Item item = Play.Drop("star", 60, 20);
        Play.Wait(1);

        Assert.True(item == null);
        Assert.Empty(Play.Game.listItem);
        Assert.Equal("20", Play.Text("Canvas/DefaultUI/star/count"));
    }

    [Fact]
    public void ABlockAtTheStartLineEndsTheGameWithTheBestScore()
    {
        Play.StartGame();
        // The score is made 1 before a block at the start line (y 400) ends the game. The end
        // screen must show 1 as both best and current score, with no balls or blocks left.
        Play.Game.AddScore();
        Play.Block(60, 400, 5);
        Play.Wait(1);

        Assert.Equal(PLAYER_STATE.END, Play.Game.playerState);
        Assert.Equal("BestScore\n1", Play.Text("Canvas/EndUI/BestScore"));
        Assert.Equal("Score\n1", Play.Text("Canvas/EndUI/CurrentScore"));
        Assert.Equal(0, Play.Count("Canvas/PlayerGen/balls") + Play.Count("Canvas/EnemyGen"));
        Assert.Equal(1, Play.Game.getBestScore);
    }

    /// <summary>
    /// Ends the running game the same way, with a block at the start line.
    /// </summary>
    static void EndGame()
    {
        Play.Block(60, 400, 5);
        Play.Wait(1);
    }

    /// <summary>
    /// Four rounds of end, Home and start. Home must bring the ready screen back each time, and the
    /// interstitial must print only in the fourth round, just before the fifth game.
    /// </summary>
    [Fact]
    public void HomeBringsTheReadyScreenBackAndEveryFifthGameAnInterstitial()
    {
        Play.StartGame();
        for (int game = 1; game <= 4; game++)
        {
            EndGame();
            Play.Click("Canvas/EndUI/HomeButton");
            Assert.NotNull(Play.Find(Ready));
            Assert.Equal(game == 4, Play.Output.Contains("interstitial"));
            Play.Click(Ready);
            Assert.Equal(10, Play.Count(Balls));
            Assert.Equal(PLAYER_STATE.START, Play.Game.playerState);
            Play.Clear();
        }
    }

    /// <summary>
    /// With an extra ball the game ends with 11. ReTry must play a rewarded video and restore all
    /// 11 balls, but the second end screen must offer only Home.
    /// </summary>
    [Fact]
    public void ReTryBringsTheBallsBackOnceAfterARewardedVideo()
    {
        Play.StartGame();
        Play.Game.AddBall();
        EndGame();
        Play.Click("Canvas/EndUI/ReTryButton");

        Assert.Contains("rewarded video", Play.Output);
        Assert.Equal(11, Play.Count(Balls));
        Assert.Null(Play.Find("Canvas/EndUI"));
        Assert.Equal(PLAYER_STATE.START, Play.Game.playerState);

        EndGame();
        Assert.NotNull(Play.Find("Canvas/EndUI/HomeButton"));
        Assert.Null(Play.Find("Canvas/EndUI/ReTryButton"));
    }

    [Fact]
    public void AddStarGivesAThousandStarsAfterAUnityAd()
    {
        Play.StartGame();
        EndGame();
        Play.Click("Canvas/EndUI/AddStarButton");

        // The ad's reward: 20 + 1000 = 1020 stars, announced as +1000.
        Assert.Equal("1020", Play.Text("Canvas/DefaultUI/star/count"));
        Assert.Equal("+1000", Play.Text("Canvas/AlertBoxUI(Clone)/message"));
        Assert.Contains("Unity Ads", Play.Output);
    }

    [Fact]
    public void PauseStopsPlayAndRestartResumesIt()
    {
        Play.StartGame();
        Play.Touch(360, 1100);
        Play.Click("Canvas/DefaultUI/Pause_Button");
        // The pause comes right after the shot, so the first ball's position here must survive a 1
        // s wait and change within 0.1 s of Restart.
        Vector3 at = Play.Game.listPlayer[0].trans.localPosition;
        Play.Wait(1);

        Assert.Equal("Pause!", Play.Text("Canvas/DefaultUI/PauseImage/message"));
        Assert.Equal(at, Play.Game.listPlayer[0].trans.localPosition);

        Play.Click("Canvas/DefaultUI/PauseImage/Restart_Button");
        Play.Wait(0.1f);
        Assert.Null(Play.Find("Canvas/DefaultUI/PauseImage"));
        Assert.NotEqual(at, Play.Game.listPlayer[0].trans.localPosition);
    }

    /// <summary>
    /// Options must freeze time. Each sound button switches its setting off and shows sprites[1]; a
    /// second click on music turns it back on with sprites[0]. Clicking the panel itself must close
    /// it and resume play.
    /// </summary>
    [Fact]
    public void OptionsSwitchEffectsAndMusicAndResume()
    {
        Play.StartGame();
        Play.Click("Canvas/DefaultUI/Option_Button");
        Assert.Equal(0, Time.timeScale);
        GameObject effect = Play.Find("Canvas/OptionUI(Clone)/EFFECTSound"), bgm = Play.Find("Canvas/OptionUI(Clone)/BGMSound");
        AudioSource music = Play.Find("SoundManager/bgm").GetComponent<AudioSource>();

        Play.Click("Canvas/OptionUI(Clone)/EFFECTSound");
        Play.Click("Canvas/OptionUI(Clone)/BGMSound");
        Assert.False(Play.Game.User.enableEffectSound);
        Assert.False(music.isPlaying);
        Assert.Same(bgm.GetComponent<MultiSprite>().sprites[1], bgm.GetComponent<UnityEngine.UI.Image>().sprite);
        Assert.Same(effect.GetComponent<MultiSprite>().sprites[1], effect.GetComponent<UnityEngine.UI.Image>().sprite);

        Play.Click("Canvas/OptionUI(Clone)/BGMSound");
        Assert.True(music.isPlaying);
        Assert.Same(bgm.GetComponent<MultiSprite>().sprites[0], bgm.GetComponent<UnityEngine.UI.Image>().sprite);

        Play.Click("Canvas/OptionUI(Clone)");
        Assert.Null(Play.Find("Canvas/OptionUI(Clone)"));
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(PLAYER_STATE.START, Play.Game.playerState);
    }

    /// <summary>
    /// From 20 stars at a 100% rate, the first upgrade must cost 10, leaving 10. It raises power to
    /// +1, sets the price label to 20 and tints the balls. The second upgrade then fails for lack
    /// of stars and leaves the count at 10.
    /// </summary>
    [Fact]
    public void UpgradeSpendsStarsForPowerOrSaysWhatIsLacking()
    {
        Play.StartGame();
        Play.Click("Canvas/DefaultUI/UpGrade_Button");
        Assert.Equal("Success rate : 100%", Play.Text("Canvas/IntensifyUI(Clone)/probability"));
        Assert.Equal(0, Time.timeScale);

        Play.Click("Canvas/IntensifyUI(Clone)/IntensifyButton");
        Assert.Equal("SUCCESS!!", Play.Text("Canvas/AlertBoxUI(Clone)/message"));
        Assert.Equal("10", Play.Text("Canvas/DefaultUI/star/count"));
        Assert.Equal("+1", Play.Text("Canvas/IntensifyUI(Clone)/BallImage/num"));
        Assert.Equal("20", Play.Text("Canvas/IntensifyUI(Clone)/IntensifyButton/star/message"));
        Assert.Equal(new Color(0.47f, 1f, 0.78f), Play.Game.listPlayer[0].imageBall.color);
        Play.Click("Canvas/AlertBoxUI(Clone)/okButton");

        Play.Click("Canvas/IntensifyUI(Clone)/IntensifyButton");
        Assert.Equal("a lack of star...", Play.Text("Canvas/AlertBoxUI(Clone)/message"));
        Assert.Equal("10", Play.Text("Canvas/DefaultUI/star/count"));
        Play.Click("Canvas/AlertBoxUI(Clone)/okButton");

        Play.Click("Canvas/IntensifyUI(Clone)/closeButton");
        Assert.Null(Play.Find("Canvas/IntensifyUI(Clone)"));
        Assert.Equal(1, Time.timeScale);
    }

    /// <summary>
    /// Both the Exit button and Escape during play must open the EXIT box with time frozen. No
    /// resumes at scale 1; Yes sets Engine.quit and leaves a save file.
    /// </summary>
    [Fact]
    public void ExitAsksAndNoResumesAndYesQuitsSaving()
    {
        Play.StartGame();
        Play.Click("Canvas/DefaultUI/Exit_Button");
        Assert.Equal("EXIT", Play.Text("Canvas/AlertBoxUI(Clone)/message"));
        Assert.Equal(0, Time.timeScale);
        Play.Click("Canvas/AlertBoxUI(Clone)/noButton");
        Assert.Equal(1, Time.timeScale);
        Assert.Null(Play.Find("Canvas/AlertBoxUI(Clone)"));

        Engine.Press(KeyCode.Escape);
        Engine.Frame();
        Assert.Equal("EXIT", Play.Text("Canvas/AlertBoxUI(Clone)/message"));
        Play.Click("Canvas/AlertBoxUI(Clone)/yesButton");
        Assert.True(Engine.quit);
        Assert.True(File.Exists(Play.SaveFile));
    }

    /// <summary>
    /// OnApplicationPause(true) must write the save without starCount readable in it as UTF-8.
    /// Loading scene 1 with those bytes must restore stars, power, best score and the music switch.
    /// </summary>
    [Fact]
    public void SaveGoesToTheBackgroundAndComesBackAtTheNextStart()
    {
        Play.StartGame();
        Play.Game.getStar = 77;
        Play.Game.getPower = 3;
        Play.Game.getBestScore = 12;
        Play.Game.User.enablebgmSound = false;
        Engine.SendAll("OnApplicationPause", true);
        byte[] save = File.ReadAllBytes(Play.SaveFile);
        Assert.DoesNotContain("starCount", System.Text.Encoding.UTF8.GetString(save));

        Play.Load(1, save);
        Play.Wait(0.1f);
        Assert.Equal("77", Play.Text("Canvas/DefaultUI/star/count"));
        Assert.Equal(3, Play.Game.getPower);
        Assert.Equal(12, Play.Game.getBestScore);
        Assert.False(Play.Find("SoundManager/bgm").GetComponent<AudioSource>().isPlaying);
    }

    /// <summary>
    /// Both intro buttons must print their ad without any exception. The game reached 1.1 s later
    /// must still start with ten balls and give all ten back after ReTry.
    /// </summary>
    [Fact]
    public void IntroButtonsShowAnInterstitialAndARewardedVideo()
    {
        Play.Load(0);
        Play.Click("Canvas/Interstitial_Button");
        Play.Click("Canvas/Reward_Button");

        Assert.Contains("interstitial", Play.Output);
        Assert.Contains("rewarded video", Play.Output);
        Assert.DoesNotContain("Exception", Play.Output);
        Play.Wait(1.1f);
        Play.Click(Ready);
        Assert.Equal(10, Play.Count(Balls));
        EndGame();
        Play.Click("Canvas/EndUI/ReTryButton");
        Assert.Equal(10, Play.Count(Balls));
    }
}
