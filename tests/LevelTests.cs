/*
 * Plays Level1 through single frames and timed runs to check each hazard and zone script against
 * the player object: hiding with BW_pindahground.DiAtas, the hunter, rhino, crocodile, net,
 * falling cliffs, boundaries, gates, checkpoints, pause and restart, and the bird spawner. Each
 * test starts from the GameTest constructor's fresh Host and GameManager and usually opens the
 * level with Level. It then adds objects through the Obj, Body, Rhino, Croc and Cliff helpers
 * before moving time on. Results are read back from Animator bools, collider and rigidbody flags,
 * Time.timeScale, Host.Selected and the count of interstitials shown.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest
{
    /// <summary>
    /// Looks the menu animator up by name on every read, so it resolves against whatever scene is
    /// loaded at that moment.
    /// </summary>
    static Animator Menu { get { return Get<Animator>("InGameMenu"); } }
    static Button GameOverBtn { get { return Get<Button>("TeksBawah"); } }
    /// <summary>
    /// An absolute running total, so each expected value counts every interstitial shown since the
    /// test began (for example 1 after one death, 2 at the gate).
    /// </summary>
    static int Ads { get { return UM_AdManager.InterstitialsShown; } }

    /// <summary>
    /// A solid (non-trigger) 1×1 box with a Rigidbody2D, so it can enter trigger zones the way a
    /// moving object would; the tag lets tests pass the Barang or Pohon tags that these zone
    /// scripts react to.
    /// </summary>
    static GameObject Body(string name, float x, float y, string tag = "Untagged")
    {
        GameObject go = Obj(name, x, y, 1, 1, false);
        go.tag = tag;
        go.AddComponent<Rigidbody2D>();
        return go;
    }

    [Fact]
    public void LevelPlacesTheDeerAtTheStoredSpawnWithThatStagesObjects()
    {
        // Spawn 2 puts the player object at (30, 0.5, 0) with only Stage2 active, and the cursor
        // hidden and locked.
        PlayerController kancil = Level(2);
        Assert.Equal(new Vector3(30, 0.5f, 0), kancil.transform.position);
        Assert.False(Host.Find("Stage1").activeSelf);
        Assert.True(Host.Find("Stage2").activeSelf);
        Assert.False(Cursor.visible);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
    }

    [Fact]
    public void UpArrowHidesTheDeerBehindTheBushAndDownBringsItBack()
    {
        PlayerController kancil = Level();
        Collider2D body = kancil.GetComponent<Collider2D>();
        Semak semak = Get<Semak>("Semak");
        Move(semak, 30, 0.5f);
        GameObject log = Obj("Batang", 30, 60, 1, 1, false);
        // The log starts on layer 19; the up press must move it to 20 and the down press must
        // bring it back to 19.
        log.layer = 19;
        semak.DisabledCol = new[] { log };
        BW_pindahground arrow = Scenes.Blanks(Obj("Panah", 30, 0.5f).AddComponent<BW_pindahground>());
        arrow.gameObject.AddComponent<SpriteRenderer>();
        arrow.playerCollider = body;
        arrow.GroundCollider = Obj("TanahAtas", 30, 20).GetComponent<Collider2D>();
        arrow.DisableCollAtas = Obj("TanahBawah", 30, 30, 1, 1, false).GetComponent<Collider2D>();
        arrow.TebingJatohCollider = Obj("Tebing", 30, 40).GetComponent<Collider2D>();
        arrow.DisableCollPohon = Obj("Pohon", 30, 50).GetComponent<Collider2D>();
        // One frame with the bush moved onto the player at (30, 0.5) lets SemakKancil record the
        // overlap before any input is given.
        Host.Frame();
        Assert.True(kancil.GetComponent<SemakKancil>().lagiBersamaSemak);

        // Vertical at +1 acts as the up arrow; because the player is at the bush, it sets DiAtas
        // and swaps sprite, colliders, collision ignores, sorting layer and the log's layer
        // together.
        Host.SetAxis("Vertical", 1);
        Host.Frame();
        Assert.True(BW_pindahground.DiAtas);
        Assert.Same(arrow.SpritePanahNaik, arrow.GetComponent<SpriteRenderer>().sprite);
        Assert.False(arrow.GroundCollider.isTrigger);
        Assert.True(arrow.DisableCollAtas.isTrigger);
        Assert.True(Physics2D.GetIgnoreCollision(arrow.TebingJatohCollider, body) && Physics2D.GetIgnoreCollision(arrow.DisableCollPohon, body));
        Assert.Equal("Default", semak.pBody.sortingLayerName);
        Assert.True(log.GetComponent<Collider2D>().isTrigger);
        Assert.Equal(20, log.layer);

        // Vertical at −1 reverses every change, and the up-ground collider pair stops ignoring the
        // player body again.
        Host.SetAxis("Vertical", -1);
        Host.Frame();
        Assert.False(BW_pindahground.DiAtas);
        Assert.Same(arrow.SpritePanahDatar, arrow.GetComponent<SpriteRenderer>().sprite);
        Assert.False(Physics2D.GetIgnoreCollision(arrow.TebingJatohCollider, body));
        Assert.Equal("Player", semak.pEye.sortingLayerName);
        Assert.False(log.GetComponent<Collider2D>().isTrigger);
        Assert.Equal(19, log.layer);
    }

    [Fact]
    public void HunterPatrolsSpotsTheDeerAndShootsItWithTheGameOverMenu()
    {
        // Spawn 1 places the hunter's level layout; the player is moved to x = 5 so that it lies
        // where the hunter can see it.
        PlayerController kancil = Level(1);
        Move(kancil, 5, 0.5f);
        Pemburu hunter = Object.FindObjectOfType<Pemburu>();
        // Times add up: idle at 1.8 s, walking left at 3.3 s, spotted at 3.9 s, the Shoot bool at
        // 4.3 s, death at 5.3 s and the menu at 5.6 s.
        Host.Run(1.8f);
        Assert.True(hunter.lagiIdle);
        Host.Run(1.5f);
        Assert.True(hunter.lagiJalanKeKiri);
        Host.Run(0.6f);
        Assert.True(hunter.Spotted);
        Host.Run(0.4f);
        Assert.True(Fired(hunter, "Shoot"));
        // At 4.3 s the shot is already animated but the player is still enabled; it is disabled
        // only by the 5.3 s check.
        Assert.True(kancil.enabled);
        Host.Run(1);
        Assert.True(Fired(kancil, "Mati"));
        Assert.False(kancil.enabled);
        // Exactly one clip has been played, and it is mclip.
        Assert.Equal(hunter.mclip, Assert.Single(hunter.GetComponent<AudioSource>().played));
        Assert.True(Cursor.visible);
        Host.Run(0.3f);
        Assert.True(Menu.GetBool("KancilMati"));
        Assert.Same(GameOverBtn, Host.Selected);
    }

    [Fact]
    public void HunterSparesADeerHiddenBehindTheBushOrOneThatLeavesItsSightInTime()
    {
        PlayerController kancil = Level(1);
        Move(kancil, 5, 0.5f);
        Pemburu hunter = Object.FindObjectOfType<Pemburu>();
        // With DiAtas set, the hunter still spots the player by 4 s but must not shoot.
        BW_pindahground.DiAtas = true;
        Host.Run(4);
        Assert.True(hunter.Spotted);
        Host.Run(2);
        // Clearing DiAtas for one frame and then moving the player to x = −40, out of sight,
        // checks that the hunter still holds its fire over the next 2 s.
        BW_pindahground.DiAtas = false;
        Host.Frame();
        Move(kancil, -40, 0.5f);
        Host.Run(2);
        Assert.False(Fired(hunter, "Shoot"));
        Assert.True(kancil.enabled);
    }

    /// <summary>
    /// Builds a 2×1 trigger rhino at x on the player's row, with speed 10; both bush fields point
    /// to the same Semak, so hiding behind it counts as the second bush.
    /// </summary>
    static Badak Rhino(PlayerController kancil, float x)
    {
        Badak rhino = Obj("Badak", x, 0.5f, 2, 1).AddComponent<Badak>();
        rhino.gameObject.AddComponent<Animator>();
        rhino.speed = 10;
        rhino.scriptSemak1 = rhino.scriptSemak2 = Get<Semak>("Semak");
        rhino.cameras = Get<SmoothFollowCamera2D>("Main Camera");
        rhino.kancil = kancil.gameObject;
        rhino.menuAnim = Menu;
        rhino.Monyet = Scenes.Obj("Monyet").AddComponent<Animator>();
        rhino.GameOverFirstSelectedBtn = GameOverBtn;
        return rhino;
    }

    [Fact]
    public void RhinoRunsLeftAndKillsTheDeerUnlessItHidesBehindTheSecondBush()
    {
        PlayerController kancil = Level();
        // The first rhino runs while DiAtas is set; after 0.5 s the player must still be enabled.
        Rhino(kancil, 36).Runs();
        BW_pindahground.DiAtas = true;
        Host.Run(0.5f);
        Assert.True(kancil.enabled);
        BW_pindahground.DiAtas = false;
        // A second rhino with DiAtas cleared kills the player within 0.5 s and keeps y at 0.5, and
        // the game over then freezes time at timeScale 0.
        Badak rhino = Rhino(kancil, 36);
        rhino.Runs();
        Assert.True(Fired(rhino, "Lari"));
        Host.Run(0.5f);
        Assert.Equal(0.5f, rhino.transform.position.y);
        Assert.True(Menu.GetBool("KancilMati"));
        Assert.True(Fired(kancil, "Mati"));
        Assert.False(kancil.enabled);
        Assert.Same(GameOverBtn, Host.Selected);
        Assert.True(Fired(GameOverBtn, "Highlighted"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void RhinoHittingTheHunterFreesTheMonkeyInSlowMotionAndKnocksTheHunterOver()
    {
        PlayerController kancil = Level();
        // A rhino started at x = 20 reaches the hunter within 0.6 s.
        Badak rhino = Rhino(kancil, 20);
        Pemburu hunter = Object.FindObjectOfType<Pemburu>();
        rhino.Runs();
        Host.Run(0.6f);
        Assert.True(rhino.Monyet.GetBool("Bebas"));
        // Slow motion at 0.3 with the camera on the rhino lasts until 5.0 s in total; by 8.8 s the
        // hunter's animator is off, its body is fully frozen and the rhino has stopped.
        Assert.Equal(0.3f, Time.timeScale);
        Assert.Same(rhino.transform, rhino.cameras.target);
        Assert.True(Fired(hunter, "MentalKanan"));
        Assert.False(hunter.GetComponent<Collider2D>().enabled);
        Host.Run(4.4f);
        Assert.Equal(1, Time.timeScale);
        Assert.Same(kancil.transform, rhino.cameras.target);
        Assert.True(hunter.GetComponent<Animator>().enabled);
        Host.Run(3.8f);
        Assert.False(hunter.GetComponent<Animator>().enabled);
        Assert.Equal(RigidbodyConstraints2D.FreezeAll, hunter.GetComponent<Rigidbody2D>().constraints);
        Assert.False(rhino.isRun);
    }

    /// <summary>
    /// Builds a 2×1 trigger crocodile at (x, y) with buayaDepan set and the game over menu wired.
    /// </summary>
    static Buaya Croc(PlayerController kancil, float x, float y)
    {
        Buaya croc = Obj("Buaya", x, y, 2, 1).AddComponent<Buaya>();
        croc.gameObject.AddComponent<Animator>();
        croc.player = kancil.gameObject;
        croc.buayaDepan = true;
        croc.menuAnim = Menu;
        croc.GameOverFirstSelectedBtn = GameOverBtn;
        return croc;
    }

    [Fact]
    public void HighCrocodilePouncesWithinReachAndKillsTheDeerItTouchesOnce()
    {
        PlayerController kancil = Level();
        // The player at (34, 13): the croc 4 above at (34, 17) pounces, one 40 to the right does
        // not, and one below at y = 10 does not.
        Move(kancil, 34, 13);
        Buaya croc = Croc(kancil, 34, 17);
        Buaya far = Croc(kancil, 74, 17);
        Buaya low = Croc(kancil, 34, 10);
        Host.Frame();
        Assert.True(Fired(croc, "Terkam"));
        Assert.False(Fired(far, "Terkam"));
        Assert.False(Fired(low, "Terkam"));
        // GroundCheck[0] gets a small trigger box, so moving the player into the croc's box
        // registers the touch.
        Scenes.Box(kancil.GroundCheck[0].gameObject, 0.2f, 0.2f, true);
        Move(kancil, 34, 17);
        Host.Frame();
        Assert.True(Fired(kancil, "Mati"));
        Assert.False(kancil.enabled);
        Assert.Equal(1, Ads);
        Assert.True(Cursor.visible);
        Host.Run(0.3f);
        Assert.True(Menu.GetBool("KancilMati"));
        Assert.Same(GameOverBtn, Host.Selected);
    }

    [Fact]
    public void NetCatchesOnlyTheFirstThingLiftsTheDeerAndEndsTheGame()
    {
        PlayerController kancil = Level();
        // The net sits 1.4 to the right of the player at spawn 2 and catches it on the first
        // frame, parenting the player to the net and showing an ad.
        Jaring net = Obj("Jaring", 31.4f, 0.5f, 1, 1, false).AddComponent<Jaring>();
        net.cameraa = Get<SmoothFollowCamera2D>("Main Camera");
        net.anim = Menu;
        net.GameOverFirstSelectedBtn = GameOverBtn;
        Host.Frame();
        Assert.False(kancil.enabled);
        Assert.Equal(1, Ads);
        Assert.Same(net.transform, kancil.transform.parent);
        // A crate placed on the net afterwards must stay unparented, because only the first thing
        // is caught.
        GameObject crate = Body("Peti", 31.4f, 0.5f);
        Host.Run(0.3f);
        Assert.Null(crate.transform.parent);
        Assert.Null(net.cameraa.target);
        // The player goes inactive by 0.6 s and the menu by 1.4 s, and by then the net has risen
        // above y = 1.
        Host.Run(0.3f);
        Assert.False(kancil.gameObject.activeSelf);
        Host.Run(0.8f);
        Assert.True(Menu.GetBool("KancilMati"));
        Assert.True(Fired(GameOverBtn, "Highlighted"));
        Assert.True(net.transform.position.y > 1);
    }

    /// <summary>
    /// Cliff and neighbour start kinematic; the neighbour sits 50 to the right, away from the
    /// player.
    /// </summary>
    static jatoh Cliff(float x, float y)
    {
        GameObject cliff = Body("Tebing", x, y), next = Body("TebingSebelah", x + 50, y);
        cliff.GetComponent<Rigidbody2D>().isKinematic = next.GetComponent<Rigidbody2D>().isKinematic = true;
        jatoh falls = cliff.AddComponent<jatoh>();
        falls.tebingSebelah = next;
        return falls;
    }

    [Fact]
    public void CliffShakesTenTimesUnderTheDeerThenFallsWithItsNeighbour()
    {
        Level();
        // The cliff at (30, 0) lies under the player at (30, 0.5).
        jatoh cliff = Cliff(30, 0);
        GameObject next = cliff.tebingSebelah;
        Host.Frame();
        Host.Run(0.2f);
        // After 0.2 s the cliff tilts to z = 1 and the neighbour to 359, that is −1, in the
        // opposite direction.
        Assert.Equal(1, cliff.transform.eulerAngles.z, 3);
        Assert.Equal(359, next.transform.eulerAngles.z, 3);
        Host.Run(1.8f);
        // By 2.0 s both have become triggers, and only the cliff is dynamic; the neighbour follows
        // within another 0.2 s.
        Assert.Equal(359, cliff.transform.eulerAngles.z, 2);
        Assert.True(cliff.GetComponent<Collider2D>().isTrigger && next.GetComponent<Collider2D>().isTrigger);
        Assert.False(cliff.GetComponent<Rigidbody2D>().isKinematic);
        Assert.True(next.GetComponent<Rigidbody2D>().isKinematic);
        Host.Run(0.2f);
        Assert.False(next.GetComponent<Rigidbody2D>().isKinematic);
    }

    [Fact]
    public void ACrateShakesTheCliffOnlyWhenTheDeerIsNotOnUpperGround()
    {
        Level();
        BW_pindahground.DiAtas = true;
        // With DiAtas set, a Barang crate on the cliff leaves it at z = 0; the second cliff,
        // placed with DiAtas cleared, tilts to 1.
        jatoh high = Cliff(60, 5);
        Body("Peti", 60, 5.5f, "Barang");
        Host.Run(0.3f);
        Assert.Equal(0, high.transform.eulerAngles.z);
        BW_pindahground.DiAtas = false;
        jatoh low = Cliff(70, 5);
        Body("Peti", 70, 5.5f, "Barang");
        Host.Run(0.3f);
        Assert.Equal(1, low.transform.eulerAngles.z, 3);
    }

    [Fact]
    public void FallZoneLoadsTheAdShowsItAndReloadsTheLevel()
    {
        PlayerController kancil = Level();
        // Level already preloads the ad in the CheckJatoh instance.
        Assert.True(CheckJatoh.instance.adsLoaded);
        // Dropping the player to y = −20 shows the ad on the next frame; the frame after that
        // reloads Level1, so the old player reads as destroyed.
        Move(kancil, 40, -20);
        Host.Frame();
        Assert.Equal(1, Ads);
        Host.Frame();
        Assert.True(kancil == null);
        Assert.Equal("Level1", Application.loadedLevelName);
    }

    [Fact]
    public void AnimalsAppearAfterASecondHayPassesUpperGroundAndAnythingStayingReloads()
    {
        PlayerController kancil = Level();
        // A 2×2 zone at (60, 20) with one inactive animal and one hay body.
        binatang zone = Obj("Binatang", 60, 20, 2, 2).AddComponent<binatang>();
        GameObject animal = Scenes.Obj("Rusa", 60, 30);
        animal.SetActive(false);
        GameObject hay = Obj("Jerami", 70, 30, 1, 1, false);
        zone.BiNaTang = new[] { animal };
        zone.jerami = new[] { hay };
        zone.groundAtas = Obj("TanahAtas", 70, 40, 1, 1, false);
        // The animal is still hidden at 0.9 s and shown by 1.1 s, and the hay then ignores
        // collisions with the up ground.
        Host.Run(0.9f);
        Assert.False(animal.activeSelf);
        Host.Run(0.2f);
        Assert.True(animal.activeSelf);
        Assert.True(Physics2D.GetIgnoreCollision(hay.GetComponent<Collider2D>(), zone.groundAtas.GetComponent<Collider2D>()));
        // Any body placed in the zone reloads the level within 0.04 s.
        Body("Jerami2", 60, 20);
        Host.Run(0.04f);
        Assert.True(kancil == null);
    }

    [Fact]
    public void ACrateOrTheDeerCrossingABoundaryStopsTheDeerAndShowsGameOver()
    {
        PlayerController kancil = Level();
        Bates bates = Scenes.Blanks(Obj("Bates", 50, 0.5f).AddComponent<Bates>());
        Bates2 bates2 = Scenes.Blanks(Obj("Bates2", 60, 0.5f).AddComponent<Bates2>());
        // Bates at x = 50 and Bates2 at x = 60 share the in-game menu animator.
        bates.inGameAnim = bates2.inGameAnim = Menu;
        // A Barang crate crossing Bates, not the player, swaps TeksBawah's sprite and stops the
        // player.
        Body("Peti", 50, 0.5f, "Barang");
        Host.Frame();
        Image second = Get<Image>("TeksBawah");
        Assert.Same(bates.gantiSprite, second.sprite);
        Assert.False(kancil.enabled);
        Host.Run(0.3f);
        Assert.True(Menu.GetBool("KancilMati"));

        // Re-enabling the player and moving it onto Bates2 checks the second boundary's own
        // sprite.
        kancil.enabled = true;
        Move(kancil, 60, 0.5f);
        Host.Frame();
        Assert.Same(bates2.gantiSprite, second.sprite);
        Assert.False(kancil.enabled);
    }

    [Fact]
    public void TreeArrivingFreesTheBuffaloOpensTheGateAndPansTheCameraForThreeSeconds()
    {
        PlayerController kancil = Level();
        DeteksiPohon detector = Obj("DeteksiPohon", 50, 0.5f).AddComponent<DeteksiPohon>();
        detector.Kerbau = Scenes.Obj("Kerbau").AddComponent<Animator>();
        detector.NahanGate = Scenes.Obj("NahanGate");
        detector.camera1 = Get<SmoothFollowCamera2D>("Main Camera");
        detector.kancil = kancil.gameObject;
        // A body tagged Pohon at the detector is made kinematic, frees the buffalo, hides the gate
        // and points the camera at the detector.
        GameObject tree = Body("Pohon", 50, 0.5f, "Pohon");
        Host.Frame();
        Assert.True(tree.GetComponent<Rigidbody2D>().isKinematic);
        Assert.True(detector.Kerbau.GetBool("KerbauBebas"));
        Assert.False(detector.NahanGate.activeSelf);
        Assert.Same(detector.transform, detector.camera1.target);
        // After 3 s the camera returns to the player with smoothTime 0.015.
        Host.Run(3);
        Assert.Same(kancil.transform, detector.camera1.target);
        Assert.Equal(0.015f, detector.camera1.smoothTime);
    }

    [Fact]
    public void GateUnlocksItsLevelStoresTheTargetAndOpensLoading()
    {
        PlayerController kancil = Level(1);
        // From spawn 1, walking to x = 40 reaches the gate, which unlocks The River, stores Level1
        // spawn 2 and takes the ad count to 2.
        Move(kancil, 40, 0.5f);
        Host.Frame();
        Assert.Equal(1, GameManager.instance.GetLvlStatus("The River"));
        Assert.Equal(("Level1", 2), (GameManager.instance.GetSceneToLoad(), GameManager.instance.GetSpawnPosition()));
        Assert.Equal(2, Ads);
        // Loading opens between 1.68 s and 1.72 s.
        Host.Run(1.68f);
        Assert.Equal("Level1", Application.loadedLevelName);
        Host.Run(0.04f);
        Assert.Equal("Loading", Application.loadedLevelName);
    }

    [Fact]
    public void CheckpointUnlocksTheNextStageMovesTheSpawnAndTheEndZoneOpensTheEnding()
    {
        // The Ending scene is registered with an empty builder so that EndGame has something to
        // load.
        Host.AddScene("Ending", () => { });
        PlayerController kancil = Level(1);
        SpawnManager checkpoint = Obj("Checkpoint", 20, 0.5f).AddComponent<SpawnManager>();
        checkpoint.NextStage = "The River";
        checkpoint.Posisi = 2;
        Obj("EndZone", 25, 0.5f).AddComponent<EndGame>().EndSceneName = "Ending";
        // The checkpoint at x = 20 unlocks The River and stores spawn 2; the end zone at x = 25
        // then opens Ending within 0.04 s.
        Move(kancil, 20, 0.5f);
        Host.Frame();
        Assert.Equal(1, GameManager.instance.GetLvlStatus("The River"));
        Assert.Equal(("Level1", 2), (GameManager.instance.GetSceneToLoad(), GameManager.instance.GetSpawnPosition()));
        Move(kancil, 25, 0.5f);
        Host.Run(0.04f);
        Assert.Equal("Ending", Application.loadedLevelName);
    }

    [Fact]
    public void PauseStopsTimeShowsTheMenuAndPausingAgainResumes()
    {
        Level();
        LevelLoads loads = Get<LevelLoads>("InGameMenu");
        // The top text sprite is saved so the test can check that resuming restores it after
        // pausing.
        Sprite top = loads.teksAtasGameObject.sprite = new Sprite();
        // Pause freezes time, shows the pause and resume sprites and selects the game over button.
        Host.Press("Pause");
        Host.Frame();
        Assert.Equal(0, Time.timeScale);
        Assert.Same(loads.pauseImage, loads.teksAtasGameObject.sprite);
        Assert.Same(loads.resumeImage, loads.teksBawahGameObject.sprite);
        Assert.True(Menu.GetBool("KancilMati"));
        Assert.Same(GameOverBtn, Host.Selected);
        Assert.True(loads.restart.activeSelf && Cursor.visible);
        // Pressing Pause again resumes at timeScale 1, while restart stays active until 1 s has
        // passed.
        Host.Press("Pause");
        Host.Frame();
        Assert.Equal(1, Time.timeScale);
        Assert.True(Menu.GetBool("GakMati"));
        Assert.True(loads.restart.activeSelf);
        Host.Run(1);
        Assert.False(loads.restart.activeSelf);
        Assert.Same(top, loads.teksAtasGameObject.sprite);
    }

    [Fact]
    public void RestartResumesWhilePausedElseReloadsAndStartLevelLoadsTheScene()
    {
        PlayerController kancil = Level();
        Host.Press("Pause");
        Host.Frame();
        // While paused, restartLevel only resumes, and the player survives.
        Get<LevelLoads>("InGameMenu").restartLevel();
        Host.Frame();
        Assert.Equal(1, Time.timeScale);
        Assert.True(kancil != null);
        // When not paused, restartLevel reloads the scene; restartLevel2 always reloads, so the
        // newly found player is destroyed as well.
        Get<LevelLoads>("InGameMenu").restartLevel();
        Host.Frame();
        Assert.True(kancil == null);
        kancil = Object.FindObjectOfType<PlayerController>();
        Get<LevelLoads>("InGameMenu").restartLevel2();
        Host.Frame();
        Assert.True(kancil == null);
        Get<LevelLoads>("InGameMenu").StartLevel("Loading");
        Host.Frame();
        Assert.Equal("Loading", Application.loadedLevelName);
    }

    [Fact]
    public void SpawnerSendsABirdLeftEverySpawnTimeAndPlaysTheRain()
    {
        // No level is opened here; the spawner works on its own with a single prefab.
        GameObject prefab = Host.Prefab("Burung");
        prefab.AddComponent<Rigidbody2D>();
        prefab.AddComponent<Bird>();
        BirdSpawner spawner = Scenes.Obj("BirdSpawner", 10, 5).AddComponent<BirdSpawner>();
        spawner.enemies = new[] { prefab };
        // The rain particle system is a child of the spawner.
        ParticleSystem rain = Scenes.Obj("Hujan", 0, 0, spawner.gameObject).AddComponent<ParticleSystem>();
        // No bird at 3 s, one by 3.04 s moving left at between 4 and 12 units per second, and the
        // rain playing.
        Host.Run(3);
        Assert.Null(Object.FindObjectOfType<Bird>());
        Host.Run(0.04f);
        Bird bird = Object.FindObjectOfType<Bird>();
        Assert.InRange(bird.GetComponent<Rigidbody2D>().velocity.x, -12, -4);
        Assert.True(bird.transform.position.x < 10);
        Assert.True(rain.isPlaying);
        // After that bird is destroyed, none is present at 7.94 s and a new one appears by 8.04 s.
        Object.Destroy(bird.gameObject);
        Host.Run(4.9f);
        Assert.Null(Object.FindObjectOfType<Bird>());
        Host.Run(0.1f);
        Assert.NotNull(Object.FindObjectOfType<Bird>());
    }

    [Fact]
    public void SmallScriptsFireTheirTriggerOnceAndLogWhatTheySee()
    {
        PlayerController kancil = Level();
        levelController control = Scenes.Obj("LevelController").AddComponent<levelController>();
        control.Kancil = kancil.GetComponent<Animator>();
        // With isDie set, levelController fires Mati on the player's animator and then clears the
        // flag.
        control.isDie = true;
        Scenes.Obj("Ranting", 20, 0.5f).AddComponent<Ranting>();
        // A TendaBiru trigger at the player's position logs the name of what entered it.
        Obj("TendaBiru", 30, 0.5f).AddComponent<TendaBiru>();
        Host.Frame();
        Assert.True(Fired(kancil, "Mati"));
        Assert.False(control.isDie);
        Assert.Contains("Yang Masuk : Kancil", Host.Log);
        // The ray from (20, 0.5) toward the deer at (30, 0.5) meets its box at x = 29.
        Assert.Contains(Host.Log, line => float.TryParse(line, out float fraction) && System.Math.Abs(fraction - 0.9f) < 1e-4f);
    }
}
