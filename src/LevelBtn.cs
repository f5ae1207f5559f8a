using UnityEngine;

/// <summary>
/// Name : LevelBtn
/// Desc : Implementing the class level button that every level button has a setting for the
///        level before opening for the first time will be lock so it must open and unlock first.
/// </summary>
public class LevelBtn : MonoBehaviour 
{
    /// <summary>
    /// m_LevelName is a variable's string that will contain the name of the level.
    /// </summary>
    public string m_LevelName;
    /// <summary>
    /// m_SceneName is a variable's string that will contain the scene name that will be visited.
    /// </summary>
    public string m_SceneName;
    /// <summary>
    /// m_SpawnLocation is a variable's int that will contain the numberof level to spawn. to play
    /// </summary>
    public int m_SpawnLocation;
    /// <summary>
    /// m_LockPanel is a gameobject prefab of panel for lock
    /// </summary>
    public GameObject m_LockPanel;
    /// <summary>
    /// m_IsUnlocked is a variable to check wether the button can be unlocked or not.
    /// </summary>
    public bool m_IsUnlocked;

    // a variable to store an objct MainMenu for calling startLoading function for the object MainMenu
    private MainMenu m_Menu;

    void Start () 
    {
        // A MainMenu must be in the scene, because loadChapter calls it.
        m_Menu = FindObjectOfType<MainMenu>();

        // The level stays locked until UnlockLevel stores 1 under m_LevelName. A missing key reads
        // as 0 and shows the lock panel.
        if (GameManager.instance.GetLvlStatus(m_LevelName) == 0)
        {
            m_LockPanel.SetActive(true);
        }
        else
        {
            // m_IsUnlocked is only ever set to true, never back to false. A true set in the
            // Inspector stays even when the key is 0.
            m_IsUnlocked = true;
        }
	}

    /// <summary>
    /// Name : LoadChapter
    /// desc : then this function is the main function for the level button that will call the setscenetoload from object gamemanager and 
    ///        then call the Startloading function that at this function will run a coroutine to wait for the sound complete for playing the audio of music or sfx. 
    /// </summary>
    public void loadChapter()
    {

        // loadChapter does not check m_IsUnlocked itself.
        GameManager.instance.SetSceneToLoad(m_SceneName, m_SpawnLocation);
        m_Menu.startLoading();
    }
}
