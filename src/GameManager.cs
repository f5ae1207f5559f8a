using UnityEngine;

/// <summary>
/// Name : GameManager
/// Desc : is a class that handles all input settings done in the menu
///        and manipulating some assets in accordance with the settings already applied.
///        because of the singleton class, a variable to store objects is needed so an object is always.
///        the object must be persistent in 1 maining , for example, the sound on / off
/// </summary>
public class GameManager
{
    #region Singleton
    private static GameManager _instance;
    /// <summary>
    /// Created on first access. It is a plain object rather than a component, so it lasts across
    /// scene loads for the life of the process.
    /// </summary>
    public static GameManager instance
    {
        get 
        {
            if (_instance == null)
            {
                _instance = new GameManager();
            }
            return _instance; 
        }
    }
    #endregion

    // SceneToLoad variable that stores the name of the scene or next level.
    private string m_SceneToLoad;

    // SpawnPosition variable that stores the location of the world location or level of the player.
    private int m_SpawnPosition;

    /// <summary>
    /// Both flags stay false until _Init runs, whatever PlayerPrefs holds.
    /// </summary>
    private bool m_SFXOn;

    private bool m_MusicOn;

    /// <summary>
    /// Initialize all the starting value in global variable m_SpawnPosition
    /// create PlayerPrefs to store game settings such as music and sfx start game
    /// it aims to successfully applying the use of PlayerPrefs in 1 the game.
    /// </summary>
    public void _Init()
    {
        // Spawn positions are 1-based. LevelManager subtracts 1 to index its spawn points, so 1
        // selects the first.
        m_SpawnPosition = 1;

        // A default of 1 makes a missing key read as on, so music and SFX start enabled when
        // nothing is saved.
        if(PlayerPrefs.GetInt("MusicStats",1) == 1)
        {
            m_MusicOn = true;
        }
        else
        {
            m_MusicOn = false;
        }

        if(PlayerPrefs.GetInt("SFXStats",1) == 1)
        {
            m_SFXOn = true;
        }
        else
        {
            m_SFXOn = false;
        }
    }

    /// <summary>
    /// check the "IsFirstTime" variable value in PlayerPrefs.
    /// </summary>
    /// <returns>0 if IsFirstTime has not been set, and the stored value otherwise</returns>
    public int GetFirstTime()
    {
        return PlayerPrefs.GetInt("IsFirstTime", 0);
    }

    /// <summary>
    /// setting the "IsFirstTime" variable value in PlayerPrefs to be "1" or "True".
    /// </summary>
    public void SetNotFirstTime()
    {
        PlayerPrefs.SetInt("IsFirstTime", 1);
    }

    /// <summary>
    /// Setting the level to load the next module defined name and also the spawn in the room.
    /// </summary>
    /// <param name="name"> and send the level name that you want to go. </param>
    /// <param name="spawn"> and send the level you want to go, because of 1 the scene there are also several levels that </param>
    public void SetSceneToLoad(string name,int spawn)
    {
        m_SceneToLoad = name;
        // spawn must be at least 1 and no larger than the target scene's spawn point count.
        m_SpawnPosition = spawn;
    }

    /// <summary>
    /// get name level/room is located in variable m_sceneToLoad
    /// </summary>
    /// <returns> Return Name of the level that want to open </returns>
    public string GetSceneToLoad()
    {
        return m_SceneToLoad;
    }

    /// <summary>
    /// get Level number to open.
    /// </summary>
    /// <returns> Return Level Number of the level that want to open.</returns>
    public int GetSpawnPosition()
    {
        return m_SpawnPosition;
    }


    /// <summary>
    /// The level name is itself the PlayerPrefs key, so it must not equal MusicStats, SFXStats or
    /// IsFirstTime.
    /// </summary>
    public void UnlockLevel(string _LvlName)
    {
        PlayerPrefs.SetInt(_LvlName, 1);
    }

    public int GetLvlStatus(string _lvlName)
    {
        // A missing key reads as 0, meaning locked.
        return PlayerPrefs.GetInt(_lvlName,0);
    }

    /// <summary>
    /// Check the music variable in PlayerPrefs.
    /// </summary>
    /// <returns>true if Music has set, and false otherwise.</returns>
    public bool GetMusicStats()
    {
        // Returns the cached flag, not a fresh PlayerPrefs read.
        return m_MusicOn;
    }
    
    /// <summary>
    /// Check the SFX variable in PlayerPrefs.
    /// </summary>
    /// <returns>true if SFX has set, and false otherwise.</returns>
    public bool GetSFXStats()
    {
        return m_SFXOn;
    }

    /// <summary>
    /// Toggle the music on the background how since at first the stats value not set then when it returns the value to be true then music will be ON.
    /// </summary>
    /// <param name="stats"> if true so music on , if false so music off.</param>
    public void SetMusicStats(bool stats)
    {
        // The cache and PlayerPrefs are updated together so that the getter and the next launch
        // agree.
        m_MusicOn = stats;

        if(stats)
        {
            PlayerPrefs.SetInt("MusicStats", 1);
        }
        else
        {
             PlayerPrefs.SetInt("MusicStats", 0);
        }
    }

    /// <summary>
    /// Toggle the SFX on the background at first the stats value not set then when it sends the return value is true then the SFX will be ON.
    /// </summary>
    /// <param name="stats"> if true so sfx on , if false so sfx off. </param>
    public void SetSFXStats(bool stats)
    {
        m_SFXOn = stats;

        if(stats)
        {
            PlayerPrefs.SetInt("SFXStats", 1);
        }
        else
        {
            PlayerPrefs.SetInt("SFXStats", 0);
        }
    }

}
