/*
 * Keeps the menu's music and sound-effect settings in step with GameManager. At start it applies
 * the stored on/off states to the mixer's MusicVolume and SFXVolume parameters and to the two
 * toggle buttons' sprites, and each toggle flips the stored state, the mixer and the sprites
 * together. One instance is kept alive across scene loads through the static s_Kept while a menu
 * or Loading scene is active. It also plays the good, bad and change clips as one-shots on the SFX
 * source.
 */
using UnityEngine;

using UnityEngine.Audio;
using UnityEngine.UI;

public class MenuSoundManager : MonoBehaviour
{
    #region ------------------------------------------------- Variable

    public AudioMixer m_Mixer;

    public AudioSource m_Music;
    public AudioSource m_SFX;

    public AudioClip m_GoodClip;
    public AudioClip m_BadClip;
    public AudioClip m_ChangeClip;

    public Button m_MusicBtn;
    public Button m_SFXBtn;

    public Sprite m_OnNormalSprite;
    public Sprite m_OffNormalSprite;

    public Sprite m_OnHighlightedSprite;
    public Sprite m_OffHighlightedSprite;

    public Sprite m_OnPressedSprite;
    public Sprite m_OffPressedSprite;

    static MenuSoundManager s_Kept;

    #endregion

    #region ------------------------------------------------ Unity Callbacks

    void Awake()
    {
        // Called in Awake, ahead of the GameManager reads that Start makes through Init.
        GameManager.instance._Init();
    }

    void Start()
    {
        // Kept across loads; Update destroys it once a scene other than the menus or Loading is
        // active. A menu scene opened while one is kept brings its own, wired to its buttons, so
        // the kept one goes.
        if (s_Kept != null && s_Kept != this)
        {
            Destroy(s_Kept.gameObject);
        }
        s_Kept = this;
        // Applied to the whole GameObject, so its AudioSources keep playing through the Loading
        // scene.
        DontDestroyOnLoad(this.gameObject);
        Init();
    }

    public void Init()
    {
        //Music Button Init
        if (GameManager.instance.GetMusicStats())
        {
            SetMusicOn();
            m_MusicBtn.GetComponent<Image>().sprite = m_OnNormalSprite;
            // SpriteState is a struct returned by value, so it is built whole and assigned back;
            // the Image sprite set above acts as the normal state, which a sprite swap does not
            // keep in SpriteState.
            SpriteState st = new SpriteState();
            st.highlightedSprite = m_OnHighlightedSprite;
            st.pressedSprite = m_OnPressedSprite;
            st.disabledSprite = m_OnNormalSprite;
            m_MusicBtn.spriteState = st;


        }
        else
        {
            SetMusicOff();
            m_MusicBtn.GetComponent<Image>().sprite = m_OffNormalSprite;
            SpriteState st = new SpriteState();
            st.highlightedSprite = m_OffHighlightedSprite;
            st.pressedSprite = m_OffPressedSprite;
            st.disabledSprite = m_OffNormalSprite;
            m_MusicBtn.spriteState = st;
        }

        //SFX Button Init
        if (GameManager.instance.GetSFXStats())
        {
            SetSFXOn();

            m_SFXBtn.GetComponent<Image>().sprite = m_OnNormalSprite;
            SpriteState st = new SpriteState();
            st.highlightedSprite = m_OnHighlightedSprite;
            st.pressedSprite = m_OnPressedSprite;
            st.disabledSprite = m_OnNormalSprite;
            m_SFXBtn.spriteState = st;
        }
        else
        {
            SetSFXOff();
            m_SFXBtn.GetComponent<Image>().sprite = m_OffNormalSprite;
            SpriteState st = new SpriteState();
            st.highlightedSprite = m_OffHighlightedSprite;
            st.pressedSprite = m_OffPressedSprite;
            st.disabledSprite = m_OffNormalSprite;
            m_SFXBtn.spriteState = st;
        }
    }

    void Update()
    {
		// Checked every frame, so the object goes in the first frame after a load into any other
		// scene; names are compared exactly, so a renamed menu scene would also destroy it.
		if (Application.loadedLevelName != "MainMenu" && Application.loadedLevelName != "MainMenu_Jepang" && Application.loadedLevelName != "MainMenu_Korea" && Application.loadedLevelName != "Loading")
        {
            Destroy(this.gameObject);
        }
    }

    #endregion

    #region ------------------------------------------------- Public Function

    public void PlayGoodSound()
    {
        // PlayOneShot plays over any clip already sounding on m_SFX rather than replacing it, so
        // rapid menu moves can stack sounds.
        m_SFX.PlayOneShot(m_GoodClip);
    }

    public void PlayBadSound()
    {
        m_SFX.PlayOneShot(m_BadClip);
    }

    public void PlayChangeSound()
    {
        m_SFX.PlayOneShot(m_ChangeClip);
    }

    public void ToggleMusic()
    {
        // The stored state, not the button's look, decides the direction: on becomes off and off
        // becomes on, and the new value is saved through SetMusicStats right after the mixer is
        // changed.
        if (GameManager.instance.GetMusicStats())
        {
            SetMusicOff();
            GameManager.instance.SetMusicStats(false);

            m_MusicBtn.GetComponent<Image>().sprite = m_OffNormalSprite;
            SpriteState st = new SpriteState();
            st.highlightedSprite = m_OffHighlightedSprite;
            st.pressedSprite = m_OffPressedSprite;
            st.disabledSprite = m_OffNormalSprite;
            m_MusicBtn.spriteState = st;

        }
        else
        {
            SetMusicOn();
            GameManager.instance.SetMusicStats(true);

            m_MusicBtn.GetComponent<Image>().sprite = m_OnNormalSprite;
            SpriteState st = new SpriteState();
            st.highlightedSprite = m_OnHighlightedSprite;
            st.pressedSprite = m_OnPressedSprite;
            st.disabledSprite = m_OnNormalSprite;
            m_MusicBtn.spriteState = st;
        }
    }

    public void ToggleSFX()
    {
        // Logs the state before it is flipped.
        Debug.Log("SFX " + GameManager.instance.GetSFXStats());
        if (GameManager.instance.GetSFXStats())
        {
            SetSFXOff();
            GameManager.instance.SetSFXStats(false);

            m_SFXBtn.GetComponent<Image>().sprite = m_OffNormalSprite;
            SpriteState st = new SpriteState();
            st.highlightedSprite = m_OffHighlightedSprite;
            st.pressedSprite = m_OffPressedSprite;
            st.disabledSprite = m_OffNormalSprite;
            m_SFXBtn.spriteState = st;
        }
        else
        {
            SetSFXOn();
            GameManager.instance.SetSFXStats(true);

            m_SFXBtn.GetComponent<Image>().sprite = m_OnNormalSprite;
            SpriteState st = new SpriteState();
            st.highlightedSprite = m_OnHighlightedSprite;
            st.pressedSprite = m_OnPressedSprite;
            st.disabledSprite = m_OnNormalSprite;
            m_SFXBtn.spriteState = st;
        }
    }
    #endregion

    #region ------------------------------------------------ Private Function

    void SetMusicOn()
    {
        // Exposed mixer volume parameters are in decibels, so 1 here means about one decibel above
        // unity gain, not full scale, while -80 in SetMusicOff is the mixer's lowest level and
        // silent in practice.
        m_Mixer.SetFloat("MusicVolume", 1);
    }

    void SetMusicOff()
    {
        m_Mixer.SetFloat("MusicVolume", -80);

    }

    void SetSFXOn()
    {
        // Same decibel values as the music pair, on the SFXVolume parameter.
        m_Mixer.SetFloat("SFXVolume", 1);

    }

    void SetSFXOff()
    {
        m_Mixer.SetFloat("SFXVolume", -80);

    }

    #endregion


}
