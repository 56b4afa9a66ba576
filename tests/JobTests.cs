/*
 * One short test for each thing a player does, played through the example's scenes and commands.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class JobTests : Play
{
    /// <summary>
    /// The text level 2 shows in FinalScore at game over in place of a score; RuleTests reads it
    /// from here as well.
    /// </summary>
    public const string GameOverText = "ﺓﻭﺮﻜﻟﺍ ﻚﻴﻠﻋ ﺖﺣﺍﺭ";

    [Fact]
    public void MusicPlaysAcrossScenesUntilMuted()
    {
        // Loading MainMenu starts the Music object's sound; the same AudioSource must still be
        // found after switching to secondmenu, so the object outlives the scene change.
        Run("load MainMenu");
        AudioSource music = Script<AudioSource>("Music");
        Assert.True(music.isPlaying);
        Run("send Menu BackToMain");
        Assert.Equal("secondmenu", Application.loadedLevelName);
        Assert.Same(music, Script<AudioSource>("Music"));
        // Coming back to MainMenu must leave a single Music object and no second play line, so the
        // kept object is neither duplicated nor restarted.
        Run("load MainMenu");
        Assert.Single(Engine.ActiveObjects(), o => o.name == "Music");
        Assert.Equal(1, Said("sound played: Music"));
        // Muting and playing act on the kept object, which is why the reference taken at the start
        // still reflects them.
        Run("send Menu BackToMain", "send Sound MuteMusic");
        Assert.False(music.isPlaying);
        Run("send Sound PlayMusic");
        Assert.True(music.isPlaying);
    }

    [Fact]
    public void BannerShowsAtTheBottomUntilItsSceneGoes()
    {
        // One load of MainMenu gives one line each for creating, loading and showing the banner,
        // and no destroy line until the scene is left.
        Run("load MainMenu");
        Assert.Equal(1, Said("banner ad created: YOUR_BANNER_AD_UNIT_ID, SmartBanner at Bottom"));
        Assert.Equal(1, Said("banner ad loaded (blank)"));
        Assert.Equal(1, Said("banner ad shown"));
        Assert.Equal(0, Said("banner ad destroyed"));
        Run("send Menu BackToMain");
        Assert.Equal(1, Said("banner ad destroyed"));
    }

    [Fact]
    public void InterstitialShowsOnceThenOpensSecondMenu()
    {
        // The Ad scene shows its interstitial once and, within a second, moves on to secondmenu.
        Run("load Ad", "wait 1");
        Assert.Equal(1, Said("interstitial ad opened and closed"));
        Assert.Equal("secondmenu", Application.loadedLevelName);
    }

    [Fact]
    public void MenuButtonsOpenTheirScenesAtNormalSpeed()
    {
        // Each pair is a Menu message and the scene it must open.
        var buttons = new[] { ("LevelChooser", "chooselevel"), ("StartLevel1", "level1"), ("StartLevel2", "airportlevels"), ("LeaderBoard", "leaderboard"), ("BackToMain", "secondmenu") };
        foreach (var (button, scene) in buttons)
        {
            Run("load secondmenu");
            // Setting the time scale to 0 first proves that each button sets it back to 1 as it
            // opens its scene.
            Time.timeScale = 0f;
            Run("send Menu " + button);
            Assert.Equal(scene, Application.loadedLevelName);
            Assert.Equal(1f, Time.timeScale);
        }
        Run("send Menu QuitGame");
        Assert.True(Engine.HasQuit);
    }

    [Fact]
    public void SoundSettingsAreStoredAndShown()
    {
        // A stored SFX of 1 makes secondmenu show SFXOff and hide SFXOn, while the unset Music key
        // shows MusicOn.
        PlayerPrefs.SetInt("SFX", 1);
        Run("load secondmenu");
        Assert.Null(Find("SFXOn"));
        Assert.NotNull(Find("SFXOff"));
        Assert.NotNull(Find("MusicOn"));
        Assert.Null(Find("MusicOff"));
        // With nothing stored, loading the menu leaves Multiplier at 1, the value the level list
        // unlocks by.
        Assert.Equal(1f, PlayerPrefs.GetFloat("Multiplier"));
        // PlaySFX stores SFX 0 and swaps the icons; MuteMusic sent twice still stores Music 1, so
        // repeating a setting changes nothing.
        Run("send Sound PlaySFX", "send Sound MuteMusic", "send Sound MuteMusic");
        Assert.Equal(0, PlayerPrefs.GetInt("SFX"));
        Assert.NotNull(Find("SFXOn"));
        Assert.Null(Find("SFXOff"));
        Assert.Equal(1, PlayerPrefs.GetInt("Music"));
        Assert.Null(Find("MusicOn"));
        Assert.NotNull(Find("MusicOff"));
        // The reverse messages store SFX 1 and Music 0 and swap the icons back.
        Run("send Sound MuteSFX", "send Sound PlayMusic");
        Assert.Equal(1, PlayerPrefs.GetInt("SFX"));
        Assert.NotNull(Find("SFXOff"));
        Assert.Equal(0, PlayerPrefs.GetInt("Music"));
        Assert.NotNull(Find("MusicOn"));
        Assert.Null(Find("MusicOff"));
        Time.timeScale = 0f;
        // LoadMain reloads secondmenu, the second load line of this test, and sets the time scale
        // back to 1 from 0.
        Run("send Sound LoadMain");
        Assert.Equal(2, Said("scene loaded: secondmenu"));
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void ClickSoundPlaysOnlyWhileSFXIsOn()
    {
        // The click sound plays once with SFX on; after MuteSFX the count stays at 1, so the
        // second press is silent.
        Run("load secondmenu", "send Button CheckSound");
        Assert.Equal(1, Said("sound played: Button"));
        Run("send Sound MuteSFX", "send Button CheckSound");
        Assert.Equal(1, Said("sound played: Button"));
    }

    [Fact]
    public void LockedLevelsStayHiddenAndCannotBePressed()
    {
        // A Multiplier of 2 unlocks three levels, so Level3 shows and Level4 stays hidden.
        Store("Multiplier", 2f);
        Run("load airportlevels");
        Assert.NotNull(Find("Level3"));
        Assert.Null(Find("Level4"));
        // The send command reaches only shown objects, so the hidden button gives an error line
        // and the scene does not change.
        Run("send Level4 LoadAirport");
        Assert.Equal(1, Said("error: no active object named Level4"));
        Assert.Equal("airportlevels", Application.loadedLevelName);
    }

    [Fact]
    public void AirportLevelStoresItsTimesAndOpensLevel2()
    {
        // With Multiplier 1.5 the Level2 button stores 15 under timeRemainig, 17 under gameTime
        // and 2 under MultiplyFinish before level2 opens.
        Store("Multiplier", 1.5f);
        Run("load airportlevels", "send Level2 LoadAirport");
        Assert.Equal("level2", Application.loadedLevelName);
        Assert.Equal(15f, PlayerPrefs.GetFloat("timeRemainig"));
        Assert.Equal(17f, PlayerPrefs.GetFloat("gameTime"));
        Assert.Equal(2f, PlayerPrefs.GetFloat("MultiplyFinish"));
        // On arrival RequiredTime already reads 14.0 against the stored 15, while RemainingTime
        // reads the stored 17.
        Assert.Equal("14.0", Script<Text>("RequiredTime").text);
        Assert.Equal("17.0", Script<Text>("RemainingTime").text);
    }

    [Fact]
    public void Level1RunSpawnsScoresAndSpeedsUp()
    {
        Store("Multiplier", 1.5f);
        Run("load level1");
        // Taking the player out of play lets ten seconds of traffic run without any hazard
        // reaching it.
        Find("Player").SetActive(false);
        Run("wait 10");
        GameController game = Script<GameController>("GameController");
        Assert.Equal(1, Said("sound played: CarStart"));
        Assert.NotNull(Find("Multiplier2"));
        // The score is level time times 23.7 times the Multiplier, rounded; for example 10 seconds
        // at 1.5 gives 355.5, which Mathf.RoundToInt, through Math.Round's half-to-even rule,
        // makes 356.
        Assert.Equal(Mathf.RoundToInt(Time.timeSinceLevelLoad * 23.7f * 1.5f), game.score);
        // The same score shows with group separators and is stored both as RunningScore and as
        // Score1.
        Assert.Equal(game.score.ToString("n0"), Script<Text>("Score").text);
        Assert.Equal(game.score, PlayerPrefs.GetInt("RunningScore"));
        Assert.Equal(game.score, PlayerPrefs.GetInt("Score1"));
        Assert.True(Time.timeScale > 1f);
        // Within ten seconds both the first bike prefabs and the later Bike12 or Bike22 kinds have
        // spawned.
        string[] spawned = Lines("instantiated Bike");
        Assert.Contains(spawned, l => l.StartsWith("instantiated Bike1(") || l.StartsWith("instantiated Bike2("));
        Assert.Contains(spawned, l => l.StartsWith("instantiated Bike12(") || l.StartsWith("instantiated Bike22("));
    }

    [Fact]
    public void Level1PauseResumeRestartAndLeave()
    {
        // Pausing after one second sets the time scale to 0 and shows PauseMenu; a further wait
        // must leave the score where it was.
        Run("load level1", "wait 1", "send GameController PausedGame");
        GameController game = Script<GameController>("GameController");
        Assert.Equal(0f, Time.timeScale);
        Assert.NotNull(Find("PauseMenu"));
        int score = game.score;
        Run("wait 1");
        Assert.Equal(score, game.score);
        // Resuming restores the level's own gameSpeed rather than 1.
        Run("send GameController ResumedGame");
        Assert.Null(Find("PauseMenu"));
        Assert.Equal(game.gameSpeed, Time.timeScale);
        // OnApplicationPause, the message Unity sends when the app goes to the background, opens
        // the pause menu too.
        Run("send GameController OnApplicationPause");
        Assert.NotNull(Find("PauseMenu"));
        // RestartGame loads level1 a second time at normal speed.
        Run("send GameController RestartGame");
        Assert.Equal(2, Said("scene loaded: level1"));
        Assert.Equal(1f, Time.timeScale);
        // LoadMain passes through the Ad scene, which goes on to secondmenu.
        Run("send GameController LoadMain");
        Assert.Equal(1, Said("scene loaded: Ad"));
        Assert.Equal("secondmenu", Application.loadedLevelName);
        Run("load level1", "send GameController QuitGame");
        Assert.True(Engine.HasQuit);
    }

    [Fact]
    public void Level1CrashEndsTheRun()
    {
        Run("load level1", "wait 1");
        // With health at 0, one Bike1 on the player's row ends the run; the explosion's logged
        // position is checked to two decimals.
        Script<DestroyEnemy>("Player").playerHealth = 0;
        Meet(Script<GameController>("GameController").Bike1, -0.6f);
        Run("wait 2");
        Assert.Equal(1, Said("instantiated PlayerExplosion(Clone) at (-6.00, -0.45, 0.00)"));
        Assert.Null(Find("Player"));
        // The crash clears every enemy and the pause button, shows GameOverMenu with the run's
        // score copied to FinalScore, and stops time.
        Assert.Empty(GameObject.FindGameObjectsWithTag("Enemy"));
        Assert.Null(Find("PauseButton"));
        Assert.NotNull(Find("GameOverMenu"));
        Assert.Equal(Script<Text>("Score").text, Script<Text>("FinalScore").text);
        Assert.Equal(0f, Time.timeScale);
        // After game over the pause menu no longer opens.
        Run("send GameController OnApplicationPause");
        Assert.Null(Find("PauseMenu"));
    }

    [Fact]
    public void Level2TimersCountDownWhileLanesSpawn()
    {
        Level2(30f, 33f);
        Find("Player").SetActive(false);
        Run("wait 1");
        // From the stored 30 and 33, one second later RequiredTime reads 28.0 and RemainingTime
        // 32.0; as in the airport test, RequiredTime stands one below its stored value.
        Assert.Equal("28.0", Script<Text>("RequiredTime").text);
        Assert.Equal("32.0", Script<Text>("RemainingTime").text);
        // By ten seconds the speed has risen above 1 and both car lanes have spawned.
        Run("wait 9");
        Assert.True(Time.timeScale > 1f);
        Assert.NotEmpty(Lines("instantiated Car1(Clone)"));
        Assert.NotEmpty(Lines("instantiated Car2(Clone)"));
    }

    [Fact]
    public void CheckpointFreezesForTwoSecondsAndCostsTwo()
    {
        GameController2 game = Level2(30f, 33f);
        // Frames run until the player reaches the checkpoint, where time stops and the CheckPoint
        // object goes away.
        Until(() => game.AtCheck);
        Assert.Equal(0f, Time.timeScale);
        Assert.Null(Find("CheckPoint"));
        // A pause during the stop does not let it run out: three paused seconds later the stop
        // still holds.
        Run("send GameController PausedGame", "wait 3");
        Assert.True(game.AtCheck);
        // After resuming, 1.7 seconds are not enough and 2 are, so the stop lasts two unpaused
        // seconds; gameTime then goes from the stored 33 to 31 and the level speed returns.
        Run("send GameController ResumedGame", "wait 1.7");
        Assert.Equal(0f, Time.timeScale);
        Run("wait 0.3");
        Assert.False(game.AtCheck);
        Assert.Equal(game.gameSpeed, Time.timeScale);
        Assert.Equal(31f, game.gameTime);
        Assert.False(game.gameOver);
    }

    [Fact]
    public void Level2FinishRaisesTheMultiplierAndUnlocks()
    {
        // MultiplyFinish 1.5 is above the stored Multiplier of 1, so a finish should store it.
        Store("MultiplyFinish", 1.5f);
        Store("Multiplier", 1f);
        GameController2 game = Level2(10f, 13f);
        Find("Player").SetActive(false);
        // With 10 seconds required the run finishes by 9.1 seconds: both timers are blank, Seconds
        // is hidden and no enemies are left.
        Run("wait 9.1");
        Assert.True(game.finishGame);
        Assert.Equal("", Script<Text>("RequiredTime").text);
        Assert.Equal("", Script<Text>("RemainingTime").text);
        Assert.Null(Find("Seconds"));
        Assert.Empty(GameObject.FindGameObjectsWithTag("Enemy"));
        // The finish car and plane then spawn once each at the origin, Multiplier becomes 1.5, and
        // FinishMenu shows with time stopped.
        Run("wait 16");
        Assert.Equal(1, Said("instantiated FinishCar(Clone) at (0.00, 0.00, 0.00)"));
        Assert.Equal(1, Said("instantiated FinishPlane(Clone) at (0.00, 0.00, 0.00)"));
        Assert.Equal(1.5f, PlayerPrefs.GetFloat("Multiplier"));
        Assert.NotNull(Find("FinishMenu"));
        Assert.Equal(0f, Time.timeScale);
        // Back on the level list, a Multiplier of 1.5 opens two levels, so Level2 shows and Level3
        // does not.
        Run("send GameController LoadLevels");
        Assert.NotNull(Find("Level2"));
        Assert.Null(Find("Level3"));
    }

    [Fact]
    public void Level2MenusAndCrash()
    {
        GameController2 game = Level2(30f, 33f);
        Run("wait 1", "send GameController PausedGame");
        Assert.Equal(0f, Time.timeScale);
        Assert.NotNull(Find("PauseMenu"));
        string left = Script<Text>("RequiredTime").text;
        // While paused, thirty seconds pass without the display counting down or the level
        // finishing.
        Run("wait 30");
        Assert.Equal(left, Script<Text>("RequiredTime").text);
        Assert.False(game.finishGame);
        Run("send GameController ResumedGame");
        Assert.Null(Find("PauseMenu"));
        Assert.Equal(game.gameSpeed, Time.timeScale);
        Script<DestroyEnemy>("Player").playerHealth = 0;
        // A lane car now ends the run; unlike level 1, FinalScore shows the game over text instead
        // of a score.
        Meet(game.Lane1, -0.53f);
        Run("wait 2");
        Assert.Equal(1, Said("instantiated PlayerExplosion(Clone) at (-6.00, -0.53, 0.00)"));
        Assert.Null(Find("Player"));
        Assert.NotNull(Find("GameOverMenu"));
        Assert.Equal(GameOverText, Script<Text>("FinalScore").text);
        Run("send GameController OnApplicationPause");
        Assert.Null(Find("PauseMenu"));
        // The remaining menu messages restart level2, go to airportlevels, pass through Ad and
        // quit.
        Run("send GameController RestartGame");
        Assert.Equal(2, Said("scene loaded: level2"));
        Run("send GameController LoadLevels");
        Assert.Equal("airportlevels", Application.loadedLevelName);
        Run("load level2", "send GameController LoadMain");
        Assert.Equal(1, Said("scene loaded: Ad"));
        Run("load level2", "send GameController QuitGame");
        Assert.True(Engine.HasQuit);
    }

    [Fact]
    public void SwipeChangesLaneAndTapPlaysASound()
    {
        // One upward swipe moves the player up to y 1 within 0.2 seconds and plays the swipe sound
        // once.
        Run("load level1", "swipe up", "wait 0.2");
        Assert.Equal(1f, Find("Player").transform.position.y);
        Assert.Equal(1, Said("sound played: SwipeSound"));
        // Tapping the player plays the player's own sound.
        Run("send Player OnMouseDown");
        Assert.Equal(1, Said("sound played: Player"));
    }

    [Fact]
    public void HazardsHurtPowerUpsHealCheckpointsStop()
    {
        Run("load level1", "wait 0.1");
        GameController game = Script<GameController>("GameController");
        DestroyEnemy health = Script<DestroyEnemy>("Player");
        // A Bike2 on the player's row brings health down to 3, hides the fifth icon, plays the hit
        // sound and spawns one explosion.
        Meet(game.Bike2, -0.27f);
        Run("wait 0.1");
        Assert.Equal(3, health.playerHealth);
        Assert.Null(Find("Health5"));
        Assert.Equal(1, Said("sound played: HitSound"));
        Assert.Single(Lines("instantiated Explosion"));
        // A power-up raises health to 4, shows Health5 again and plays the health sound.
        Meet(game.powerUp1, -0.7f);
        Run("wait 0.1");
        Assert.Equal(4, health.playerHealth);
        Assert.NotNull(Find("Health5"));
        Assert.Equal(1, Said("sound played: HealthSound"));
        GameController2 game2 = Level2(30f, 33f);
        Run("wait 0.1");
        // Moving the checkpoint onto the player's row at x -6 triggers the stop at once.
        Find("CheckPoint").transform.position = new Vector3(-6f, -1f, 0f);
        Run("wait 0.1");
        Assert.True(game2.AtCheck);
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void HazardsMoveWithTimeScale()
    {
        Run("load level1", "wait 0.1");
        // A bike placed at x 10 moves about 5 units in one second at scale 1.
        GameObject bike = GameObject.Instantiate(Script<GameController>("GameController").Bike1, new Vector3(10f, 0.9f, 0f), Quaternion.identity);
        Run("wait 1");
        Assert.InRange(bike.transform.position.x, 4.9f, 5.1f);
        // Doubling the time scale covers the next 5 units in half a second, taking it to about 0;
        // once paused, it does not move at all.
        Time.timeScale = 2f;
        Run("wait 0.5");
        Assert.InRange(bike.transform.position.x, -0.1f, 0.1f);
        Run("send GameController PausedGame");
        float x = bike.transform.position.x;
        Run("wait 1");
        Assert.Equal(x, bike.transform.position.x);
    }

    [Fact]
    public void SceneryComesAtItsTimes()
    {
        Run("load level1");
        Find("Player").SetActive(false);
        // The first building spawns between 2.9 and 3.1 seconds, the first tree by 4.6 seconds and
        // the first bush after that, by 5.1.
        Run("wait 2.9");
        Assert.Empty(Lines("instantiated Building"));
        Run("wait 0.2");
        Assert.Single(Lines("instantiated Building"));
        Assert.Empty(Lines("instantiated Tree"));
        Run("wait 1.5");
        Assert.Single(Lines("instantiated Tree"));
        Assert.Empty(Lines("instantiated Bush"));
        Run("wait 0.5");
        Assert.Single(Lines("instantiated Bush"));
        // The road's texture scrolls at half a unit per second of game time.
        Assert.Equal(0.5f * Time.time, Script<Renderer>("Road").material.mainTextureOffset.x, 4);
        Matrix4x4 projection = Script<Camera>("MainCamera").projectionMatrix;
        // With Ortho's 2/(right-left) and 2/(top-bottom), 1/8.5 and 0.2 mean a view 17 units wide
        // and 10 high.
        Assert.Equal(1f / 8.5f, projection[0, 0], 4);
        Assert.Equal(0.2f, projection[1, 1], 4);
        // One-second frames, at most 600, run until night comes; night brings CarLights and
        // removes Day, and the next day removes both Night and CarLights.
        for (int i = 0; i < 600 && Find("Night") == null; i++) Engine.Frame(1f);
        Assert.NotNull(Find("CarLights"));
        Assert.Null(Find("Day"));
        for (int i = 0; i < 600 && Find("Day") == null; i++) Engine.Frame(1f);
        Assert.Null(Find("Night"));
        Assert.Null(Find("CarLights"));
        // While paused, five seconds spawn no more buildings.
        Run("send GameController PausedGame");
        int buildings = Lines("instantiated Building").Length;
        Run("wait 5");
        Assert.Equal(buildings, Lines("instantiated Building").Length);
    }

    /// <summary>
    /// Checks that exactly one variant is shown and that all of them are children of the given
    /// copy, not of some other object.
    /// </summary>
    static void One(GameObject owner, GameObject[] variants)
    {
        Assert.Single(variants, v => v.activeSelf);
        Assert.All(variants, v => Assert.Same(owner.transform, v.transform.parent));
    }

    [Fact]
    public void EachSpawnShowsOneVariantOfItsOwn()
    {
        Run("load secondmenu");
        // The menu's slogans show exactly one at a time.
        Assert.Single(Script<SloganChanger>("Slogans").slogan, s => s.activeSelf);
        Run("load level1");
        GameController game = Script<GameController>("GameController");
        // Copies of the four bike prefabs at (10, 5), away from the player's rows, each pick their
        // own variants.
        GameObject[] bikes = new[] { game.Bike1, game.Bike2, game.Bike12, game.Bike22 }.Select(p => GameObject.Instantiate(p, new Vector3(10f, 5f, 0f), Quaternion.identity)).ToArray();
        Run("wait 0.1");
        One(bikes[0], bikes[0].GetComponent<RidersChange>().riders);
        One(bikes[1], bikes[1].GetComponent<BicycleChange>().character);
        One(bikes[2], bikes[2].GetComponent<MaleCharacter>().body);
        One(bikes[2], bikes[2].GetComponent<MaleCharacter>().leg);
        One(bikes[3], bikes[3].GetComponent<FemaleCharacter>().body);
        One(bikes[3], bikes[3].GetComponent<FemaleCharacter>().leg);
        // The prefab itself keeps all riders hidden, so the choice is made on each copy only.
        Assert.DoesNotContain(game.Bike1.GetComponent<RidersChange>().riders, r => r.activeSelf);
        Run("load level2");
        // A level 2 lane copy shows one of its cars in the same way.
        GameObject car = GameObject.Instantiate(Script<GameController2>("GameController").Lane1, new Vector3(10f, 5f, 0f), Quaternion.identity);
        Run("wait 0.1");
        One(car, car.GetComponent<CarsChange>().cars);
    }

    [Fact]
    public void LoadersOpenTheLevelsInTheBackground()
    {
        // A loader scene loads once and within 0.1 seconds has opened its level; loadlevel2 does
        // the same for level2.
        Run("load loadlevel1", "wait 0.1");
        Assert.Equal(1, Said("scene loaded: loadlevel1"));
        Assert.Equal("level1", Application.loadedLevelName);
        Run("load loadlevel2", "wait 0.1");
        Assert.Equal("level2", Application.loadedLevelName);
    }
}
