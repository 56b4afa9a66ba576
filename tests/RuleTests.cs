/*
 * The rules the jobs rest on, related cases grouped.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RuleTests : Play
{
    [Fact]
    public void Level1ScoreFollowsTimeAndSpeedStepsEveryTwoRealSeconds()
    {
        // Score1 is set high so that the run's lower score must leave it alone.
        Store("Multiplier", 2f);
        PlayerPrefs.SetInt("Score1", 1000000);
        Run("load level1");
        Find("Player").SetActive(false);
        GameController game = Script<GameController>("GameController");
        // Before two seconds the speed is still 1 and the score follows time times 23.7 times 2.
        Run("wait 1.9");
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(Mathf.RoundToInt(Time.timeSinceLevelLoad * 23.7f * 2f), game.score);
        Assert.Equal(1000000, PlayerPrefs.GetInt("Score1"));
        // Each step adds 0.05: the speed is 1.05 from 2 seconds until 4, then 1.1; the checks
        // allow three decimals for float sums.
        Run("wait 0.2");
        Assert.Equal(1.05f, Time.timeScale, 3);
        Run("wait 1.8");
        Assert.Equal(1.05f, Time.timeScale, 3);
        Run("wait 0.4");
        Assert.Equal(1.1f, Time.timeScale, 3);
    }

    [Fact]
    public void Level2PenaltyDownToTheTimeLeftEndsByGameOver2()
    {
        // The checkpoint's cost of 2 takes gameTime from 21 to 19 and sets gameOver; two seconds
        // later GameOverMenu shows the level 2 text while the player is still there and nothing
        // explodes.
        GameController2 game = Level2(20f, 21f);
        Until(() => game.AtCheck);
        Run("wait 2.1");
        Assert.Equal(19f, game.gameTime);
        Assert.True(game.gameOver);
        Run("wait 2");
        Assert.NotNull(Find("GameOverMenu"));
        Assert.Equal(JobTests.GameOverText, Script<Text>("FinalScore").text);
        Assert.NotNull(Find("Player"));
        Assert.Empty(Lines("instantiated PlayerExplosion"));
    }

    [Fact]
    public void Level2FinishKeepsALargerMultiplier()
    {
        // A Multiplier of 3, above MultiplyFinish's 1.5, is kept at the finish.
        Store("MultiplyFinish", 1.5f);
        Store("Multiplier", 3f);
        Level2(10f, 13f);
        Find("Player").SetActive(false);
        Run("wait 25");
        Assert.NotNull(Find("FinishMenu"));
        Assert.Equal(3f, PlayerPrefs.GetFloat("Multiplier"));
    }

    [Fact]
    public void Level2DoubleRowsAlternateWithGaps()
    {
        Level2(30f, 33f);
        GameObject controller = Find("GameController");
        // SpawnLimits is called directly: 3 spawns no car, 8 spawns a pair of Car2 on two rows,
        // and 3 again adds none.
        controller.SendMessage("SpawnLimits", 3);
        Assert.Empty(Lines("instantiated Car"));
        controller.SendMessage("SpawnLimits", 8);
        Assert.Equal(new[] { "instantiated Car2(Clone) at (10.00, -1.60, -0.40)", "instantiated Car2(Clone) at (10.00, -2.80, -0.60)" }, Lines("instantiated Car"));
        controller.SendMessage("SpawnLimits", 3);
        Assert.Equal(2, Lines("instantiated Car").Length);
    }

    [Fact]
    public void HealthStaysAtFiveIconsAndEndsBelowZero()
    {
        Run("load level1", "wait 0.1");
        GameController game = Script<GameController>("GameController");
        DestroyEnemy health = Script<DestroyEnemy>("Player");
        // After the power-up, health reads 4 with every icon shown; five Bike1 hits then take it
        // one at a time to -1.
        Meet(game.powerUp1, -0.7f);
        Run("wait 0.1");
        Assert.Equal(4, health.playerHealth);
        Assert.All(health.healthArray, icon => Assert.True(icon.activeSelf));
        // gameOver stays false before each hit, including at health 0, and turns true only below
        // zero, with all icons hidden.
        for (int hit = 0; hit < 5; hit++)
        {
            Assert.False(game.gameOver);
            Meet(game.Bike1, -0.6f);
            Run("wait 0.1");
        }
        Assert.Equal(-1, health.playerHealth);
        Assert.True(game.gameOver);
        Assert.All(health.healthArray, icon => Assert.False(icon.activeSelf));
    }

    [Fact]
    public void LanesStopAtTheTopAndBottomAndSwipesAreSilentWithoutSFX()
    {
        // The second upward swipe at the top row neither moves the player past y 1 nor plays a
        // sound.
        Run("load level1", "swipe up", "swipe up", "wait 0.5");
        Assert.Equal(1f, Find("Player").transform.position.y);
        Assert.Equal(1, Said("sound played: SwipeSound"));
        // With SFX stored as 1, four downward swipes stop at the bottom row, y -2.85, without any
        // sound.
        PlayerPrefs.SetInt("SFX", 1);
        Run("swipe down", "swipe down", "swipe down", "swipe down", "wait 1");
        Assert.Equal(-2.85f, Find("Player").transform.position.y);
        Assert.Equal(1, Said("sound played: SwipeSound"));
    }

    [Fact]
    public void EachHalfOfMultiplierFromOneUnlocksOneLevel()
    {
        // Below 1 opens none, 1 to 1.4 open one, 1.5 opens two and 5.5 opens ten, one level for
        // each half above 1.
        foreach (var (multiplier, open) in new[] { (0f, 0), (1f, 1), (1.4f, 1), (1.5f, 2), (5.5f, 10) })
        {
            Store("Multiplier", multiplier);
            Run("load airportlevels");
            Assert.Equal(open, Script<OpenLevels>("Levels").levels.Count(level => level.activeSelf));
        }
    }

    [Fact]
    public void MusicLatchPlaysOrStopsOnceForEachSetting()
    {
        // The latch acts once per setting: Music 1 stops the sound once over a second of frames,
        // and switching to 0 plays it once.
        PlayerPrefs.SetInt("Music", 1);
        Run("load MainMenu", "wait 1");
        Assert.False(Script<AudioSource>("Music").isPlaying);
        Assert.Equal(1, Said("sound stopped: Music"));
        PlayerPrefs.SetInt("Music", 0);
        Run("wait 1");
        Assert.True(Script<AudioSource>("Music").isPlaying);
        Assert.Equal(1, Said("sound played: Music"));
    }
}
