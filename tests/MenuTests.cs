/*
 * Checks the menu-side scenes (Splash, MainMenu, level select and Loading) together with
 * GameManager's saved flags, the menu sound manager and the MoreGames promo fetch. Tests open
 * scenes with Host.Load and move time with frames and timed runs. They read the outcome from
 * GameManager, PlayerPrefs, Animator bools, the mixer and Host.Selected. Calling NewGameManager
 * between loads acts like a later launch: the saved data is kept, but a new manager is made.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    /// <summary>
    /// Reads GameManager.instance on every access, so after NewGameManager it returns the new
    /// instance.
    /// </summary>
    static GameManager Game { get { return GameManager.instance; } }

    [Fact]
    public void SplashInitsAdsAndOpensItsSceneAfterDelay()
    {
        // The target scene is registered empty so that the splash can load it; the splash stays
        // until 1.9 s, has switched by 2.1 s, and has started ads by then.
        Host.AddScene("MainMenu_Korea", () => { });
        Host.Load("Splash");
        Object.FindObjectOfType<LoadScene>().NamaScene = "MainMenu_Korea";
        Host.Run(1.9f);
        Assert.True(UM_AdManager.IsInited);
        Assert.Equal("Splash", Application.loadedLevelName);
        Host.Run(0.2f);
        Assert.Equal("MainMenu_Korea", Application.loadedLevelName);
    }

    [Fact]
    public void SplashClearsSavedKeysOnlyWithZAndPInOneFrame()
    {
        Host.Load("Splash");
        Game.UnlockLevel("The River");
        // Z alone clears nothing; Z and P held in the same frame reset the level status to 0.
        Host.Keys(KeyCode.Z);
        Host.Frame();
        Assert.Equal(1, Game.GetLvlStatus("The River"));
        Host.Keys(KeyCode.Z, KeyCode.P);
        Host.Frame();
        Assert.Equal(0, Game.GetLvlStatus("The River"));
    }

    [Fact]
    public void MainMenuShowsFirstOpenOnFirstLaunchAndContinueLater()
    {
        // The first launch shows FirstOpen, selects its first button, unlocks The Burning Forest
        // and records first time as 1.
        Host.Load("MainMenu");
        MainMenu menu = Object.FindObjectOfType<MainMenu>();
        Assert.True(menu.FirstOpen.RootObj.activeSelf);
        Assert.Same(menu.FirstOpen.FirstSelect, Host.Selected);
        Assert.Equal(1, Game.GetLvlStatus("The Burning Forest"));
        Assert.Equal(1, Game.GetFirstTime());

        // On the next launch FirstOpen is hidden, and the main screen and the continue panel are
        // shown with their first button selected.
        NewGameManager();
        Host.Load("MainMenu");
        menu = Object.FindObjectOfType<MainMenu>();
        Assert.False(menu.FirstOpen.RootObj.activeSelf);
        Assert.True(Host.Find("MainScreen").activeSelf);
        Assert.True(menu.ContinuePanel.RootObj.activeSelf);
        Assert.Same(menu.ContinuePanel.FirstSelect, Host.Selected);
        menu.ExitGame();
        Assert.True(Host.Quitting);
    }

    [Fact]
    public void GameManager_KeepsLevelLocksSoundFlagsAndFirstLaunch()
    {
        // A fresh manager reports The River as locked (0) and music as off until _Init runs.
        Assert.Equal(0, Game.GetLvlStatus("The River"));
        Game.UnlockLevel("The River");
        Assert.Equal(1, Game.GetLvlStatus("The River"));

        Assert.False(Game.GetMusicStats());
        // On first _Init both sound flags become on; music set off survives a new manager.
        Game._Init();
        Assert.True(Game.GetMusicStats() && Game.GetSFXStats());
        Game.SetMusicStats(false);
        Game.SetSceneToLoad("Level1", 3);
        NewGameManager();
        Game._Init();
        Assert.False(Game.GetMusicStats());
        Assert.True(Game.GetSFXStats());
        // The spawn position reads 1 again although 3 was set before the new manager.
        Assert.Equal(1, Game.GetSpawnPosition());

        Assert.Equal(0, Game.GetFirstTime());
        Game.SetNotFirstTime();
        Assert.Equal(1, Game.GetFirstTime());
    }

    [Fact]
    public void StartLevelStoresTargetAndOpensLoadingAfterBlackOut()
    {
        Host.Load("MainMenu");
        Host.Frame();
        MainMenu menu = Object.FindObjectOfType<MainMenu>();
        // SetSceneToLad and SetSpawnPosition feed GameManager, and StartLevel fires BlackOut;
        // Loading opens between 1.68 s and 1.74 s.
        menu.SetSceneToLad("Level1");
        menu.SetSpawnPosition(2);
        menu.StartLevel();
        Assert.Equal("Level1", Game.GetSceneToLoad());
        Assert.Equal(2, Game.GetSpawnPosition());
        Assert.True(Fired(menu, "BlackOut"));
        Host.Run(1.68f);
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Host.Run(0.06f);
        Assert.Equal("Loading", Application.loadedLevelName);
    }

    [Fact]
    public void LevelSelectPlaysOnlyUnlockedLevelsAndLoadsTheChosenOne()
    {
        Host.Load("MainMenu");
        Host.Frame();
        // The River's lock is shown and The Burning Forest's is hidden, so only that level counts
        // as unlocked.
        Assert.True(Host.Find("The River Lock").activeSelf);
        Assert.False(Host.Find("The Burning Forest Lock").activeSelf);
        Scrollbar scroll = Get<Scrollbar>("Scrollbar");
        Button play = Get<Button>("PlayBtn");
        // A scroll value of 0.7 disables Play and 0.2 enables it again.
        scroll.value = 0.7f;
        Host.Frame();
        Assert.False(play.interactable);
        scroll.value = 0.2f;
        Host.Frame();
        Assert.True(play.interactable);

        // Selecting stores Level1 with spawn 1 and opens Loading by 1.74 s.
        Get<LevelSelect>("LevelSelect").SelectLevel();
        Assert.Equal("Level1", Game.GetSceneToLoad());
        Assert.Equal(1, Game.GetSpawnPosition());
        Host.Run(1.74f);
        Assert.Equal("Loading", Application.loadedLevelName);
    }

    [Fact]
    public void LoadingFadesThenOpensTheStoredLevelAtTheStoredSpawn()
    {
        Game.SetSceneToLoad("Level1", 2);
        Host.Load("Loading");
        // The fade is set to 0 first, so reading 1 after one frame shows that Loading faded it
        // back in.
        Get<Image>("Fade").alpha = 0;
        Host.Frame();
        Animator anim = Get<Animator>("LoadingUI");
        Assert.True(anim.GetBool("idel"));
        Assert.False(Get<IdleKancil>("IdleKancil").idle);
        Assert.Equal(1, Get<Image>("Fade").alpha);
        // BlackOut is set between 6.9 s and 7.1 s; Level1 opens between 7.5 s and 7.7 s at x = 30,
        // the position of spawn 2.
        Host.Run(6.9f);
        Assert.False(anim.GetBool("BlackOut"));
        Host.Run(0.2f);
        Assert.True(anim.GetBool("BlackOut"));
        Host.Run(0.4f);
        Assert.Equal("Loading", Application.loadedLevelName);
        Host.Run(0.2f);
        Assert.Equal("Level1", Application.loadedLevelName);
        Assert.Equal(30, Object.FindObjectOfType<PlayerController>().transform.position.x);
        Assert.NotNull(Host.Find("Fade"));
    }

    [Fact]
    public void SoundFlagsSetMixerAndButtonsTogglesSaveAndManagerLivesThroughLoading()
    {
        Game.SetMusicStats(false);
        Host.Load("MainMenu");
        Host.Frame();
        MenuSoundManager sound = Object.FindObjectOfType<MenuSoundManager>();
        float music, sfx;
        sound.m_Mixer.GetFloat("MusicVolume", out music);
        sound.m_Mixer.GetFloat("SFXVolume", out sfx);
        // With music saved off, MusicVolume is −80 and SFXVolume is 1, and the music button shows
        // its off sprites.
        Assert.Equal((-80f, 1f), (music, sfx));
        Assert.Same(sound.m_OffNormalSprite, sound.m_MusicBtn.GetComponent<Image>().sprite);
        Assert.Same(sound.m_OffPressedSprite, sound.m_MusicBtn.spriteState.pressedSprite);
        Assert.Same(sound.m_OnHighlightedSprite, sound.m_SFXBtn.spriteState.highlightedSprite);

        // Each toggle flips its mixer value between 1 and −80, saves 1 or 0 in PlayerPrefs and
        // swaps the button's normal sprite.
        sound.ToggleMusic();
        sound.ToggleSFX();
        sound.m_Mixer.GetFloat("MusicVolume", out music);
        sound.m_Mixer.GetFloat("SFXVolume", out sfx);
        Assert.Equal((1f, -80f), (music, sfx));
        Assert.Equal((1, 0), (PlayerPrefs.GetInt("MusicStats", -1), PlayerPrefs.GetInt("SFXStats", -1)));
        Assert.Same(sound.m_OnNormalSprite, sound.m_MusicBtn.GetComponent<Image>().sprite);
        Assert.Same(sound.m_OffNormalSprite, sound.m_SFXBtn.GetComponent<Image>().sprite);

        // The three clips are played in order on m_SFX.
        sound.PlayGoodSound();
        sound.PlayBadSound();
        sound.PlayChangeSound();
        Assert.Equal(new[] { sound.m_GoodClip, sound.m_BadClip, sound.m_ChangeClip }, sound.m_SFX.played);

        // A menu scene opened again brings its own manager, and only that one stays.
        Application.LoadLevel("MainMenu");
        Host.Run(0.1f);
        Assert.True(sound == null);
        sound = Object.FindObjectOfType<MenuSoundManager>();
        Assert.NotNull(sound);

        // Loading keeps the manager; opening Level1 removes it.
        Game.SetSceneToLoad("Level1", 2);
        Application.LoadLevel("Loading");
        Host.Run(0.1f);
        Assert.True(sound != null);
        Application.LoadLevel("Level1");
        Host.Frame();
        Assert.True(sound == null);
    }

    [Fact]
    public void MoreGamesShowsThePromoPictureAndFetchesItOnce()
    {
        // The promo server counts its requests; one fetch makes 2, and showing the panel again
        // makes none.
        using (var promo = new PromoServer())
        {
            Scenes.PromoUrl = promo.Url;
            Host.Load("MainMenu");
            MoreGames more = Get<MoreGames>("MoreGames");
            RawImage picture = more.rawImage.GetComponent<RawImage>();
            more.GetMoreGames();
            Assert.True(more.gameObject.activeSelf);
            Assert.True(Host.RunUntil(() => picture.texture.data != null));
            Assert.Equal(2, promo.Requests);
            // Hiding the panel keeps the texture that was fetched.
            more.hideMyObject();
            Assert.False(more.gameObject.activeSelf);
            Assert.NotNull(picture.texture.data);
            more.GetMoreGames();
            Host.Run(0.2f);
            Assert.Equal(2, promo.Requests);
        }
    }

    [Fact]
    public void FailedFetchShowsTheErrorTextureUntilHidden()
    {
        using (var promo = new PromoServer())
        {
            // A missing path shows errorTexture; hiding the panel then restores the texture named
            // defaultTexture.
            Scenes.PromoUrl = promo.Url + "missing/";
            Host.Load("MainMenu");
            MoreGames more = Get<MoreGames>("MoreGames");
            RawImage picture = more.rawImage.GetComponent<RawImage>();
            more.GetMoreGames();
            Assert.True(Host.RunUntil(() => picture.texture == more.errorTexture));
            more.hideMyObject();
            Assert.Equal("defaultTexture", picture.texture.name);
        }
    }

    [Fact]
    public void DeleteAllClearsOnStartOrWithTheCheatKeys()
    {
        Game.UnlockLevel("The River");
        Scenes.Obj("Cheat").AddComponent<DeleteAll>().CheatDeleteKeyZVM = true;
        // With the cheat flag, Z and V alone clear nothing; Z, V and M together reset the levels.
        Host.Keys(KeyCode.Z, KeyCode.V);
        Host.Frame();
        Assert.Equal(1, Game.GetLvlStatus("The River"));
        Host.Keys(KeyCode.Z, KeyCode.V, KeyCode.M);
        Host.Frame();
        Assert.Equal(0, Game.GetLvlStatus("The River"));

        Game.UnlockLevel("The River");
        // Delete_All clears the saved keys on the next frame without any key press.
        Scenes.Obj("Clear").AddComponent<DeleteAll>().Delete_All = true;
        Host.Frame();
        Assert.Equal(0, Game.GetLvlStatus("The River"));
    }
}
