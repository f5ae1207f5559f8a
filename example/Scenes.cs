using System.Reflection;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

/// <summary>
/// The game's scenes laid out in code the way their scene files would hold them: objects,
/// components and fields, with blank sprites, clips and textures.
/// </summary>
public static class Scenes
{
    /// <summary>Where MoreGames fetches the promo document; the start points it at the promo server.</summary>
    public static string PromoUrl;

    public static void Register()
    {
        Host.AddScene("Splash", Splash);
        Host.AddScene("MainMenu", MainMenu);
        Host.AddScene("Loading", Loading);
        Host.AddScene("Level1", Level1);
    }

    /// <summary>An object at x, y (from its parent when it has one).</summary>
    public static GameObject Obj(string name, float x = 0, float y = 0, GameObject parent = null)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform);
        go.transform.position = (parent == null ? new Vector3(0, 0, 0) : parent.transform.position) + new Vector3(x, y, 0);
        return go;
    }

    public static Collider2D Box(GameObject go, float width, float height, bool trigger = false)
    {
        var box = go.AddComponent<Collider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
        return box;
    }

    /// <summary>A button with its image and animator.</summary>
    public static Button Btn(string name, GameObject parent = null)
    {
        GameObject go = Obj(name, 0, 0, parent);
        go.AddComponent<Image>();
        go.AddComponent<Animator>();
        return go.AddComponent<Button>();
    }

    /// <summary>Gives every unset public Sprite, AudioClip and Texture field a blank one named after the field.</summary>
    public static T Blanks<T>(T target)
    {
        foreach (FieldInfo f in target.GetType().GetFields())
            if (f.GetValue(target) == null)
            {
                if (f.FieldType == typeof(Sprite)) f.SetValue(target, new Sprite { name = f.Name });
                if (f.FieldType == typeof(AudioClip)) f.SetValue(target, new AudioClip { name = f.Name });
                if (f.FieldType == typeof(Texture)) f.SetValue(target, new Texture { name = f.Name });
            }
        return target;
    }

    static void Splash()
    {
        LoadScene splash = Obj("Splash").AddComponent<LoadScene>();
        splash.NamaScene = "MainMenu";
        splash.Delay = 2f;
    }

    static void MainMenu()
    {
        GameObject canvas = Obj("Canvas");
        MainMenu menu = canvas.AddComponent<MainMenu>();
        menu.FirstOpen = Panel("FirstOpen", canvas);
        menu.ContinuePanel = Panel("ContinuePanel", canvas);
        GameObject mainScreen = Obj("MainScreen", 0, 0, canvas);
        mainScreen.SetActive(false);
        menu.m_Navi = canvas.AddComponent<UINavigation>();
        menu.m_Navi.m_Screens = new[] { mainScreen };
        canvas.AddComponent<Animator>();

        MenuSoundManager sound = Blanks(Obj("SoundManager").AddComponent<MenuSoundManager>());
        sound.m_Mixer = new AudioMixer();
        sound.m_Music = sound.gameObject.AddComponent<AudioSource>();
        sound.m_SFX = Obj("SFX", 0, 0, sound.gameObject).AddComponent<AudioSource>();
        sound.m_MusicBtn = Btn("MusicBtn", mainScreen);
        sound.m_SFXBtn = Btn("SFXBtn", mainScreen);

        GameObject select = Obj("LevelSelect", 0, 0, canvas);
        ScrollBarIncrementer scroll = select.AddComponent<ScrollBarIncrementer>();
        scroll.scrollBar = Obj("Scrollbar", 0, 0, select).AddComponent<Scrollbar>();
        scroll.SelectedItem = new[] { Level("The Burning Forest", 1, select), Level("The River", 2, select) };
        scroll.ScrollPosition = new[] { new ScrollRange { Begin = 0, End = 0.49f }, new ScrollRange { Begin = 0.5f, End = 1 } };
        select.AddComponent<LevelSelect>().m_PlayBtn = Btn("PlayBtn", select);

        GameObject more = Obj("MoreGames", 0, 0, canvas);
        MoreGames moreGames = Blanks(more.AddComponent<MoreGames>());
        moreGames.rawImage = Obj("PromoImage", 0, 0, more);
        moreGames.rawImage.AddComponent<RawImage>().texture = new Texture { name = "defaultTexture" };
        if (PromoUrl != null) moreGames.url = PromoUrl;
        more.SetActive(false);
    }

    static UiItem Panel(string name, GameObject parent)
    {
        GameObject root = Obj(name, 0, 0, parent);
        root.SetActive(false);
        return new UiItem { RootObj = root, FirstSelect = Btn(name + "Btn", root) };
    }

    /// <summary>A level button of Level1 for that spawn position, with its lock panel.</summary>
    static GameObject Level(string levelName, int spawn, GameObject parent)
    {
        LevelBtn btn = Btn(levelName, parent).gameObject.AddComponent<LevelBtn>();
        btn.m_LevelName = levelName;
        btn.m_SceneName = "Level1";
        btn.m_SpawnLocation = spawn;
        btn.m_LockPanel = Obj(levelName + " Lock", 0, 0, btn.gameObject);
        btn.m_LockPanel.SetActive(false);
        return btn.gameObject;
    }

    static void Loading()
    {
        GameObject ui = Obj("LoadingUI");
        Animator anim = ui.AddComponent<Animator>();
        ui.AddComponent<LoadingManager>().m_Anim = anim;
        GameObject fade = Obj("Fade");
        fade.AddComponent<Loading>().im = fade.AddComponent<Image>();
        IdleKancil idle = Obj("IdleKancil", 0, 0, ui).AddComponent<IdleKancil>();
        idle.LoadingAnim = anim;
        idle.idle = true;
    }

    /// <summary>
    /// The first level: ground, the deer (placed by LevelManager), a bush behind the spawn, a
    /// hunter patrolling ahead, a gate at the end, a fall zone, the camera and the in-game menu.
    /// </summary>
    static void Level1()
    {
        GameObject ground = Obj("Ground", 40, -1);
        ground.layer = LayerMask.NameToLayer("Platform");
        Box(ground, 200, 1);

        Semak semak = Obj("Semak", -8, 0.5f).AddComponent<Semak>();
        Box(semak.gameObject, 3, 2, true);
        semak.DisabledCol = new GameObject[0];
        GameObject kancil = Kancil(semak);

        GameObject manager = Obj("LevelManager");
        LevelManager level = manager.AddComponent<LevelManager>();
        level.KancilPrefab = kancil;
        level.SpawnPosition = new[] { Obj("Spawn1", 0, 0.5f).transform, Obj("Spawn2", 30, 0.5f).transform };
        manager.AddComponent<SceneObjStart>().m_SpawnObjs = new[] { Obj("Stage1"), Obj("Stage2") };

        GameObject fall = Obj("FallZone", 40, -20);
        Box(fall, 200, 2, true);
        fall.AddComponent<CheckJatoh>();

        GameObject ui = Obj("InGameMenu");
        Animator menuAnim = ui.AddComponent<Animator>();
        LevelLoads loads = Blanks(ui.AddComponent<LevelLoads>());
        loads.teksAtasGameObject = Obj("TeksAtas", 0, 0, ui).AddComponent<Image>();
        loads.teksBawahGameObject = Btn("TeksBawah", ui).GetComponent<Image>();
        loads.restart = Obj("Restart", 0, 0, ui);
        loads.restart.SetActive(false);
        TembakListener listener = kancil.GetComponent<TembakListener>();
        listener.menuAnim = menuAnim;
        listener.GameOverFirstBtn = loads.teksBawahGameObject.GetComponent<Button>();

        GameObject cam = Obj("Main Camera");
        cam.transform.position = new Vector3(0, 0, -10);
        cam.AddComponent<SmoothFollowCamera2D>().target = kancil.transform;

        Hunter(12, semak);
        Box(Obj("BatasKiri", 8, 0.5f), 0.5f, 2, true);
        Box(Obj("BatasKanan", 16, 0.5f), 0.5f, 2, true);

        Gate gate = Obj("Gate", 40, 0.5f).AddComponent<Gate>();
        Box(gate.gameObject, 1, 3, true);
        gate.SceneName = "Level1";
        gate.LevelName = "The River";
        gate.Posisi = 2;
    }

    /// <summary>
    /// The deer, inactive until LevelManager places it: body parts the bush re-sorts, five foot
    /// checks, a crate check ahead, on the Player layer.
    /// </summary>
    public static GameObject Kancil(Semak semak)
    {
        GameObject kancil = Obj("Kancil", 0, 0.5f);
        kancil.tag = "Player";
        kancil.layer = LayerMask.NameToLayer("Player");
        kancil.SetActive(false);
        Box(kancil, 2, 1);
        kancil.AddComponent<Rigidbody2D>();
        kancil.AddComponent<Animator>();
        kancil.AddComponent<AudioSource>();
        kancil.AddComponent<SemakKancil>();
        PlayerController control = Blanks(kancil.AddComponent<PlayerController>());
        control.Speed = 3;
        control.platformLayer = 1 << LayerMask.NameToLayer("Platform");
        control.barangLayer = 1 << LayerMask.NameToLayer("Barang");
        control.GroundCheck = new Transform[5];
        for (int i = 0; i < 5; i++)
            control.GroundCheck[i] = Obj("GroundCheck", -0.8f + 0.4f * i, -0.5f, kancil).transform;
        control.BarangCheck = Obj("BarangCheck", 1.1f, 0, kancil).transform;
        kancil.AddComponent<TembakListener>();
        foreach (FieldInfo f in typeof(Semak).GetFields())
            if (f.FieldType == typeof(SpriteRenderer))
            {
                var part = Obj(f.Name, 0, 0, kancil).AddComponent<SpriteRenderer>();
                part.sortingLayerName = "Player";
                f.SetValue(semak, part);
            }
        return kancil;
    }

    /// <summary>A hunter at x, looking 8 units ahead, who patrols between BatasKiri and BatasKanan.</summary>
    public static Pemburu Hunter(float x, Semak semak)
    {
        GameObject go = Obj("Pemburu", x, 0.5f);
        Box(go, 1, 2);
        go.AddComponent<Rigidbody2D>();
        go.AddComponent<Animator>();
        go.AddComponent<AudioSource>();
        Pemburu hunter = Blanks(go.AddComponent<Pemburu>());
        hunter.Speed = 2;
        hunter.semak = semak;
        hunter.SightStarted = Obj("SightStarted", 0, 0.2f, go).transform;
        hunter.SightEnded = Obj("SightEnded", -8, 0.2f, go).transform;
        hunter.SpotAnim = Obj("SpotMark", 0, 1.5f, go).AddComponent<Animator>();
        return hunter;
    }
}
