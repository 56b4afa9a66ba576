/*
 * Builds each scene in code, as the scene would hold it: the objects with the game's scripts and
 * their public fields. Art and prefabs are blank placeholder objects.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Each key is a scene name as Engine.Load looks it up, matched case-sensitively. Engine.Load
    /// clears the old scene and then calls the builder, so a name not registered here makes that
    /// lookup throw KeyNotFoundException. The leaderboard scene holds only a MenuController.
    /// </summary>
    public static void Register()
    {
        Engine.Scenes["MainMenu"] = MainMenu;
        Engine.Scenes["secondmenu"] = SecondMenu;
        Engine.Scenes["chooselevel"] = () => { Menu(); Make("LevelChooser").AddComponent<LevelChooser>(); };
        Engine.Scenes["leaderboard"] = () => Menu();
        Engine.Scenes["Ad"] = () => Make("Ad").AddComponent<AdmobAds2>();
        Engine.Scenes["airportlevels"] = AirportLevels;
        Engine.Scenes["level1"] = () => Level(false);
        Engine.Scenes["level2"] = () => Level(true);
        Engine.Scenes["loadlevel1"] = () => Make("Loader").AddComponent<loadlevel1>();
        Engine.Scenes["loadlevel2"] = () => Make("Loader").AddComponent<loadlevel2>();
    }

    /// <summary>
    /// Objects join the scene through the GameObject constructor. Setting the parent adds the
    /// object to the parent's children, so Tree, Prefab and Instantiate carry it along. An inactive
    /// child stays hidden even when its parent is active.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        var o = new GameObject(name);
        if (parent != null) o.transform.parent = parent.transform;
        o.SetActive(active);
        return o;
    }

    // NAME1 to NAMEcount.
    static GameObject[] Row(string name, int count, GameObject parent = null, bool active = true)
    {
        var row = new GameObject[count];
        // Index i holds the name numbered i + 1: Row("Slogan", 13) gives Slogan1 at index 0 up to
        // Slogan13 at index 12.
        for (int i = 0; i < count; i++) row[i] = Make(name + (i + 1), parent, active);
        return row;
    }

    static GameObject[] Prefabs(string name, int count)
    {
        // Prefab takes each object out of the scene list, so these never update or collide
        // themselves; only clones made by Instantiate do.
        return Array.ConvertAll(Row(name, count), o => o.Prefab());
    }

    // Sets the numbered fields NAME1 to NAMEcount to blank prefabs.
    static void Numbered(MonoBehaviour script, string field, string name, int count)
    {
        GameObject[] prefabs = Prefabs(name, count);
        // GetField finds only a public instance field, and a missing one returns null and makes
        // SetValue throw. For example, Numbered(background, "T", "Tree", 9) sets T1 to Tree1 up to
        // T9 to Tree9.
        for (int i = 0; i < count; i++) script.GetType().GetField(field + (i + 1)).SetValue(script, prefabs[i]);
    }

    static AudioSource Sound(string name)
    {
        return Make(name).AddComponent<AudioSource>();
    }

    static Text Label(string name)
    {
        return Make(name).AddComponent<Text>();
    }

    static MenuController Menu()
    {
        return Make("Menu").AddComponent<MenuController>();
    }

    static void MainMenu()
    {
        GameObject music = Make("Music");
        // BackgroundMusic is given the AudioSource on its own object.
        music.AddComponent<BackgroundMusic>().backMusic = music.AddComponent<AudioSource>();
        Make("Banner").AddComponent<AdmobAds>();
        Menu();
    }

    static void SecondMenu()
    {
        Menu();
        SoundControl sound = Make("Sound").AddComponent<SoundControl>();
        sound.SFXButtonEnabled = Make("SFXOn");
        sound.SFXButtonDisabled = Make("SFXOff");
        sound.MusicButtonEnabled = Make("MusicOn");
        sound.MusicButtonDisabled = Make("MusicOff");
        GameObject slogans = Make("Slogans");
        // The thirteen slogans are children of Slogans and start hidden.
        slogans.AddComponent<SloganChanger>().slogan = Row("Slogan", 13, slogans, false);
        GameObject button = Make("Button");
        button.AddComponent<SFXControl>();
        button.AddComponent<AudioSource>();
    }

    // Level N lasts 5 + 5N seconds; the player's time is 1 to 3 seconds longer.
    static void AirportLevels()
    {
        Menu();
        GameObject levels = Make("Levels");
        GameObject[] buttons = Row("Level", 10, levels, false);
        for (int i = 0; i < 10; i++)
        {
            AirportLevels level = buttons[i].AddComponent<AirportLevels>();
            level.levelTime = 10f + 5f * i;
            // Worked: the first button (i = 0) gets levelTime 10, playerTime 13 and multiplyFinish
            // 1.5; the tenth (i = 9) gets 55, 55 + 3 - 0 = 58 and 6.
            level.playerTime = level.levelTime + 3f - i % 3;
            level.multiplyFinish = 1.5f + 0.5f * i;
        }
        // OpenLevels gets the same array, in which index 0 is Level1.
        levels.AddComponent<OpenLevels>().levels = buttons;
    }

    // A hazard or pick-up: it moves along the road and meets the player's box in its lane.
    static GameObject Mover(string name, string tag, float offset = 0f)
    {
        GameObject o = Make(name);
        o.tag = tag;
        // The Rigidbody2D lets Engine.Frame move the object by its velocity, and the Collider2D
        // puts it into the trigger checks.
        o.AddComponent<EnemyMover>().speed = -5f;
        o.AddComponent<Rigidbody2D>();
        Collider2D box = o.AddComponent<Collider2D>();
        // The box is 1 by 0.8, against the player's 1 by 0.6; a non-zero offset is given only to
        // the power-ups of the airport level.
        box.size = new Vector2(1f, 0.8f);
        box.offset = new Vector2(0f, offset);
        return o;
    }

    static GameObject Character<T>(string name) where T : MonoBehaviour, new()
    {
        GameObject o = Mover(name, "Enemy");
        // dynamic binds body and leg at run time, so T must have public fields of those names that
        // take a GameObject array, or the assignment throws RuntimeBinderException.
        dynamic looks = o.AddComponent<T>();
        looks.body = Row("Body", 3, o, false);
        looks.leg = Row("Leg", 3, o, false);
        // Prefab is called after the Body and Leg children are added, so they leave the scene with
        // the character.
        return o.Prefab();
    }

    static void Level(bool airport)
    {
        // Four lane heights from highest to lowest. The player starts on the second: y -0.53 in
        // the airport level and -0.45 otherwise.
        float[] lanes = airport ? new[] { 0.83f, -0.53f, -1.6f, -2.8f } : new[] { 1f, -0.45f, -1.45f, -2.85f };
        GameObject controller = Make("GameController");
        controller.AddComponent<AudioSource>();

        GameObject playerObject = Make("Player");
        playerObject.transform.position = new Vector3(-6f, lanes[1], 0f);
        PlayerController player = playerObject.AddComponent<PlayerController>();
        // Each lane becomes a stop at the player's x of -6, in the same order as lanes.
        player.movePositions = Array.ConvertAll(lanes, y => new Vector3(-6f, y, 0f));
        player.speed = 0.1f;
        player.carSwipeSound = Sound("SwipeSound");
        playerObject.AddComponent<AudioSource>();
        playerObject.AddComponent<Collider2D>().size = new Vector2(1f, 0.6f);
        DestroyEnemy health = playerObject.AddComponent<DestroyEnemy>();
        health.playerHealth = 4;
        // Health1 to Health5 stay in the scene and active, while the four explosions are prefabs.
        health.healthArray = Row("Health", 5);
        health.explosions = Prefabs("Explosion", 4);
        health.healthSpawn = Sound("HealthSound");
        health.hitSound = Sound("HitSound");

        // Exactly one of these two is set below and the other stays null. The health, background,
        // bushes and day-night scripts each receive both.
        GameController game1 = null;
        GameController2 game2 = null;
        // The fields both controllers have, with the same names.
        dynamic game;
        if (airport)
        {
            game = game2 = controller.AddComponent<GameController2>();
            GameObject[] lanePrefabs = new GameObject[2];
            // Each lane prefab is built in the scene with its nine hidden Car children and only
            // then taken out by Prefab, so the children go with it.
            for (int i = 0; i < 2; i++)
            {
                lanePrefabs[i] = Mover("Car" + (i + 1), "Enemy");
                lanePrefabs[i].AddComponent<CarsChange>().cars = Row("Car", 9, lanePrefabs[i], false);
                lanePrefabs[i].Prefab();
            }
            game2.Lane1 = lanePrefabs[0];
            game2.Lane2 = lanePrefabs[1];
            game2.playerFinish = Make("FinishCar").Prefab();
            game2.finishAirplane = Make("FinishPlane").Prefab();
            game2.requiredTimeText = Label("RequiredTime");
            game2.remainingTimeText = Label("RemainingTime");
            game2.secondsImage = Make("Seconds");
            // The finish menu starts hidden.
            game2.finishMenu = Make("FinishMenu", null, false);
            // A checkpoint gate across all four lanes, reaching the player about 3 s in.
            GameObject check = Mover("CheckPoint", "CheckPoint");
            // The gate's box is 10 high, far more than the 3.85 between the highest lane, 1, and
            // the lowest, -2.85.
            check.transform.position = new Vector3(10f, -1f, 0f);
            check.GetComponent<Collider2D>().size = new Vector2(1f, 10f);
        }
        else
        {
            game = game1 = controller.AddComponent<GameController>();
            GameObject bike1 = Mover("Bike1", "Enemy"), bike2 = Mover("Bike2", "Enemy");
            bike1.AddComponent<RidersChange>().riders = Row("Rider", 4, bike1, false);
            bike2.AddComponent<BicycleChange>().character = Row("Bicycle", 2, bike2, false);
            game1.Bike1 = bike1.Prefab();
            game1.Bike2 = bike2.Prefab();
            game1.Bike12 = Character<MaleCharacter>("Bike12");
            game1.Bike22 = Character<FemaleCharacter>("Bike22");
            game1.scoreText = Label("Score");
            game1.FBLevel = Make("FBLevel");
            game1.FBLevel.AddComponent<FBLevel1>();
            game1.multiplier = Row("Multiplier", 11, null, false);
        }
        // Power-up boxes are raised by 0.75 only in the airport level.
        game.powerUp1 = Mover("PowerUp1", "Powerup", airport ? 0.75f : 0f).Prefab();
        game.powerUp2 = Mover("PowerUp2", "Powerup", airport ? 0.75f : 0f).Prefab();
        // These are set through dynamic, so each name must exist on whichever controller was
        // added, or the assignment throws RuntimeBinderException. The two lanes differ only in
        // their start values, 1 against 1.5.
        game.bikeUpperLaneCount = game.bikeBottomLaneCount = 3;
        game.spawnBikeUpperLaneWait = game.spawnBikeBottomLaneWait = 1f;
        game.spawnBikeUpperLaneStart = 1f;
        game.spawnBikeBottomLaneStart = 1.5f;
        game.spawnBikeUpperLaneWaveWait = game.spawnBikeBottomLaneWaveWait = 2f;
        game.playerExplosion = Make("PlayerExplosion").Prefab();
        game.player = player;
        game.playerObject = playerObject;
        // gameOverScore takes the label's object, not the Text itself.
        game.gameOverScore = Label("FinalScore").gameObject;
        game.pauseMenu = Make("PauseMenu");
        game.pauseButton = Make("PauseButton");
        game.gameOverMenu = Make("GameOverMenu");
        game.carStartingSound = Sound("CarStart");
        health.gameController = game1;
        health.gameController2 = game2;

        BackgroundSpawner background = Make("Background").AddComponent<BackgroundSpawner>();
        // This sets building1 to building16, T1 to T9 and later B1 to B5, so each spawner must
        // declare those public fields.
        Numbered(background, "building", "Building", 16);
        Numbered(background, "T", "Tree", 9);
        background.gameController = game1;
        background.gameController2 = game2;
        BushesSpawner bushes = Make("Bushes").AddComponent<BushesSpawner>();
        Numbered(bushes, "B", "Bush", 5);
        bushes.gameController = game1;
        bushes.gameController2 = game2;
        DayOrNight day = Make("DayNight").AddComponent<DayOrNight>();
        day.dayTime = Make("Day");
        day.nightTime = Make("Night");
        day.carLights = Make("CarLights");
        day.gameController = game1;
        day.gameController2 = game2;
        GameObject road = Make("Road");
        road.AddComponent<Renderer>();
        road.AddComponent<RoadMover>().xspeed = 0.5f;
        GameObject camera = Make("MainCamera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.AddComponent<CameraScript>();
    }
}
