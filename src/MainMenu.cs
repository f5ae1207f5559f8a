/*
 * Drives the main menu. On first launch it shows the first-open panel, unlocks the first level and
 * marks the game as opened; otherwise it shows the continue panel. Starting a level stores the
 * chosen scene and spawn index in GameManager, plays the BlackOut animation, loads the Loading
 * scene asynchronously with activation held, and activates it 1.7 s later.
 */
using UnityEngine;
using System.Collections;

public class MainMenu : MonoBehaviour
{
    public GameObject LoadingUI;
    public Transform parent;

    public UiItem FirstOpen;

    public UiItem ContinuePanel;

    public UINavigation m_Navi;

    private string levelName;
    private int spawnLocation;

    private AsyncOperation async;

    void Awake()
    {
        Cursor.visible = true;
        Cursor.lockState = CursorLockMode.None;
        if (GameManager.instance.GetFirstTime() == 0)
        {
            FirstOpen.RootObj.SetActive(true);
            FirstOpen.FirstSelect.Select();

            GameManager.instance.UnlockLevel("The Burning Forest");
            GameManager.instance.SetNotFirstTime();
        }
        else
        {
            m_Navi.SetActiveScreen(Screen_MenuState.MAIN_MENU);
            ContinuePanel.RootObj.SetActive(true);
            ContinuePanel.FirstSelect.Select();
        }
    }

    // Use this for initialization
    void Start()
    {
        // ActivateSceneDelay waits on scaled time, so at a time scale of 0 the loaded scene would
        // never activate.
        Time.timeScale = 1;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void SetSceneToLad(string lvlName)
    {
        levelName = lvlName;
    }

    public void SetSpawnPosition(int _id)
    {
        spawnLocation = _id;
    }

    public void StartLevel()
    {
        // SetSceneToLad and SetSpawnPosition must be called before this; otherwise levelName is
        // null and spawnLocation is 0.
        GameManager.instance.SetSceneToLoad(levelName, spawnLocation);
        m_Navi.PlayAnimation("BlackOut");
        StartLoading();
        StartCoroutine("ActivateSceneDelay");
    }

    /// <summary>
    /// Same sequence as StartLevel but stores no new target, so GameManager keeps whatever scene
    /// and spawn it already holds.
    /// </summary>
    public void startLoading()
    {
        m_Navi.PlayAnimation("BlackOut");
        StartLoading();
        StartCoroutine("ActivateSceneDelay");
    }

    IEnumerator ActivateSceneDelay()
    {
        yield return new WaitForSeconds(1.7f);
        ActivateScene();
        yield return null;
    }

    void StartLoading()
    {
        StartCoroutine("load");
    }

    IEnumerator load()
    {
        Debug.LogWarning("ASYNC LOAD STARTED - DO NOT EXIT PLAY MODE UNTIL SCENE LOADS... UNITY WILL CRASH");
        // Only the Loading scene is loaded here; the chosen level travels through GameManager
        // instead.
        async = Application.LoadLevelAsync("Loading");
        async.allowSceneActivation = false;
        yield return async;
    }

    public void ActivateScene()
    {
        async.allowSceneActivation = true;
    }

    public void ExitGame()
    {
        Application.Quit();
    }
}
