/*
 * Checks the save encryption and the random lane picker directly, then plays scene 1 through Play
 * to check scoring, ball limits, upgrades, game over, save recovery, wave lanes, block damage, the
 * bomb and the GameConfig clamps. Each game test starts with Play.StartGame or Play.Load, which
 * reset the shared statics and the save folder first.
 */
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using Xunit;

public class RulesTests
{
    [Fact]
    public void EncryptorRoundTripsAndRefusesAWrongKey()
    {
        byte[] data = Encoding.UTF8.GetBytes("{\"starCount\":20}");
        byte[] sealedData = Encryptor.Encrypt(data, "ENCRYPTION_KEY_PLACEHOLDER_32CHR");

        Assert.NotEqual(data, sealedData);
        Assert.Equal(data, Encryptor.Decrypt(sealedData, "ENCRYPTION_KEY_PLACEHOLDER_32CHR"));
        // A different key of the same length must throw, and so must decrypting bytes that were
        // never encrypted, instead of returning garbage.
        Assert.Throws<CryptographicException>(() => Encryptor.Decrypt(sealedData, "ANOTHER_KEY_OF_THIRTY_TWO_CHARS!"));
        Assert.Throws<CryptographicException>(() => Encryptor.Decrypt(data, "ENCRYPTION_KEY_PLACEHOLDER_32CHR"));
    }

    [Fact]
    public void GetRandomIntGivesDistinctValuesInRange()
    {
        for (int run = 0; run < 50; run++)
        {
            // Five values drawn from 0 to 4; if the sorted result is exactly 0..4, there are no
            // repeats. The fifty runs give a repeat the chance to show up.
            int[] lanes = GameConfig.getRandomInt(5, 0, 5);

            Assert.Equal(new[] { 0, 1, 2, 3, 4 }, lanes.OrderBy(i => i));
        }
    }
}

/// <summary>The game rules that play rests on.</summary>
public class GameRulesTests
{
    [Fact]
    public void EveryThirtyFirstPointRaisesTheBallMaximumByTenUpToForty()
    {
        Play.StartGame();
        GameManager game = Play.Game;
        // Assuming AddScore adds one point, the score goes 30, 31, 62 and 93. The maximum rises at
        // 31 from 20 to 30, and the later steps must stop at 40.
        game.getCurrentScore = 29;
        game.AddScore();
        Assert.Equal(20, game.ballMaxCount);
        game.AddScore();
        Assert.Equal(30, game.ballMaxCount);
        game.getCurrentScore = 61;
        game.AddScore();
        game.getCurrentScore = 92;
        game.AddScore();
        Assert.Equal(40, game.ballMaxCount);
    }

    [Fact]
    public void AddBallStopsAtTheMaximum()
    {
        Play.StartGame();
        // Fifteen calls are more than the maximum allows, so both the ball list and the label must
        // stay at 20.
        for (int i = 0; i < 15; i++) Play.Game.AddBall();

        Assert.Equal(20, Play.Game.listPlayer.Count);
        Assert.Equal("20/20", Play.Text("Canvas/DefaultUI/ball/count"));
    }

    [Fact]
    public void AFailedUpgradeStillCostsTheStars()
    {
        Play.StartGame();
        Play.Game.getStar = 100;
        Play.Game.getPower = 2;
        // Reset sets this to 80; -1 forces the upgrade to fail. Stars still fall from 100 to 80,
        // and power stays at 2.
        GameConfig.probability_02 = -1;
        Play.Game.IntensifyBall();

        Assert.Equal("FAIL...", Play.Text("Canvas/AlertBoxUI(Clone)/message"));
        Assert.Equal(80, Play.Game.getStar);
        Assert.Equal(2, Play.Game.getPower);
    }

    [Fact]
    public void GameOverRunsOnceAndKeepsAHigherBestScore()
    {
        Play.StartGame();
        // A best score of 50 beats the current 3, so it must stay. The second GameOver, after
        // going home, must not bring back EndUI.
        Play.Game.getBestScore = 50;
        Play.Game.getCurrentScore = 3;
        Play.Game.GameOver();
        Play.Click("Canvas/EndUI/HomeButton");
        Play.Game.GameOver();

        Assert.Equal(50, Play.Game.getBestScore);
        Assert.Null(Play.Find("Canvas/EndUI"));
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void ACorruptSaveGivesDefaultsSavedAtOnce(bool encrypted)
    {
        // The plain and the encrypted bad save must both fall back to 20 stars and power 1. They
        // must also leave a save on disk at once that decrypts to valid data.
        byte[] bad = System.Text.Encoding.UTF8.GetBytes("not a save");
        if (encrypted) bad = Encryptor.Encrypt(bad, "ENCRYPTION_KEY_PLACEHOLDER_32CHR");
        Play.Load(1, bad);

        Assert.Equal(20, Play.Game.getStar);
        Assert.Equal(1, Play.Game.getPower);
        string saved = System.Text.Encoding.UTF8.GetString(Encryptor.Decrypt(System.IO.File.ReadAllBytes(Play.SaveFile), "ENCRYPTION_KEY_PLACEHOLDER_32CHR"));
        Assert.Contains("\"starCount\":20", saved);
    }

    [Fact]
    public void GameStartReturnsEarlyWhenTheBallsAreThere()
    {
        Play.StartGame();
        // Setting these first shows that the early return leaves both the ball list and stage 7
        // untouched.
        Play.Game.User.maxPlayerCount = 10;
        EnemyManager.Instance.getStage = 7;
        Play.Game.GameStart();

        Assert.Equal(10, Play.Game.listPlayer.Count);
        Assert.Equal(7, EnemyManager.Instance.getStage);
    }

    [Fact]
    public void WavesTakeLanesByStageParityAndNoneInTimeStop()
    {
        Play.StartGame();
        EnemyGen gen = Play.Game.EnemyGen.GetComponent<EnemyGen>();
        foreach (int stage in new[] { 1, 2 })
        {
            Play.Clear();
            EnemyManager.Instance.getStage = stage;
            gen.AddEnemy();
            // Stage 1 (stage + 1 even) expects lanes 120 to 600, and stage 2 expects 60 to 540.
            // Every block and item x, cast to int, must sit on one of them.
            int[] lanes = stage + 1 == 2 ? new[] { 120, 240, 360, 480, 600 } : new[] { 60, 180, 300, 420, 540 };
            foreach (Transform t in EnemyManager.Instance.listEnemy.Select(e => e.transform).Concat(Play.Game.listItem.Select(i => i.transform)))
                Assert.Contains((int)t.localPosition.x, lanes);
        }

        Play.Clear();
        Play.Game.itemState = ITEM_STATE.TIME_STOP;
        gen.AddEnemy();
        Assert.Empty(EnemyManager.Instance.listEnemy);
        Assert.Empty(Play.Game.listItem);
        Assert.Equal(3, EnemyManager.Instance.getStage);
    }

    [Fact]
    public void ABlockHasOneHpAtLeastAndIsKilledOnce()
    {
        Play.StartGame();
        // An hp of 0 is shown as 1. The second hit of 5 must not score again.
        Enemy block = Play.Block(600, 900, 0);
        Assert.Equal("1", block.textNum.text);

        block.HaveDamage(5);
        block.HaveDamage(5);
        Assert.Equal(1, Play.Game.getCurrentScore);
        Assert.Empty(EnemyManager.Instance.listEnemy);
    }

    [Fact]
    public void TheBombDestroysBlocksOnlyWhileShown()
    {
        Play.StartGame();
        Enemy before = Play.Block(600, 900, 5);
        // 0.1 seconds is six frames at 60 per second.
        Play.Wait(0.1f);
        // The == null check uses Unity's equality, which is true once the object is destroyed.
        Assert.False(before == null);

        Play.Game.PlayerGen.FireBomb(true);
        Play.Wait(0.1f);
        Play.Game.PlayerGen.FireBomb(false);
        Enemy after = Play.Block(600, 900, 5);
        Play.Wait(0.1f);

        // Only the block present while the bomb was shown dies, so the score is 1.
        Assert.True(before == null);
        Assert.False(after == null);
        Assert.Equal(1, Play.Game.getCurrentScore);
    }

    [Fact]
    public void TheEnemySpeedIsClampedAndTheChanceIsZeroOutsideOneToTen()
    {
        // The setter clamps to 0.3..0.9, and the value is put back to 0.3 afterwards.
        GameConfig.getEnemySpeed = 0;
        Assert.Equal(0.3f, GameConfig.getEnemySpeed);
        GameConfig.getEnemySpeed = 5;
        Assert.Equal(0.9f, GameConfig.getEnemySpeed);
        GameConfig.getEnemySpeed = 0.5f;
        Assert.Equal(0.5f, GameConfig.getEnemySpeed);
        GameConfig.getEnemySpeed = 0.3f;

        // The chance is 100 at 1 and 0.5 at 10, and 0 outside 1..10.
        Assert.Equal(100, GameConfig.fProbability(1));
        Assert.Equal(0.5f, GameConfig.fProbability(10));
        Assert.Equal(0, GameConfig.fProbability(0));
        Assert.Equal(0, GameConfig.fProbability(11));
    }
}
