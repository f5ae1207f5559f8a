using UnityEngine;

/// <summary>
/// Name : LevelManager
/// Desc : which is a class that will control the arrangement when a new level will be loaded.
///        this class is for spawning new player objectbased on the spawn location, and 
///        automatically did what should happen only on the level (but just the setting of spawn location).
/// </summary>
public class LevelManager : MonoBehaviour
{
    /// <summary>
    /// variable to store the object/gameobject player.
    /// </summary>
    public GameObject KancilPrefab;

    /// <summary>
    /// The variable stores an array of locations that will be used as the spawn point for player.
    /// </summary>
    public Transform[] SpawnPosition;

    /// <summary>
    /// a private variable of class SceneObjectstart for binding the stating height.
    /// </summary>
    private SceneObjStart m_Objs;

    

    /// <summary>
    /// load the scene object at the first time having the reference to the object SceneObjStart 
    /// and automatically hides the mouse/cursor to the user and set it visible to false.
    /// there was also additional code to spawn based on the arrangement of the location of the player.
    /// </summary>
    void Awake()
    {
        m_Objs = GetComponent<SceneObjStart>();
        // The cursor is hidden and locked to the window centre for the whole level.
        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;
        
        if (m_Objs != null)
        {
            m_Objs.setActive(GameManager.instance.GetSpawnPosition() - 1);
        }

        
        // Spawn position 1 picks SpawnPosition[0]. Values below 1 or above the array length throw.
        KancilPrefab.transform.position = SpawnPosition[GameManager.instance.GetSpawnPosition() - 1].position;
        // The player is positioned before activation, so it first appears at the spawn point.
        KancilPrefab.SetActive(true);
        
    }



    // Update is called once per frame
    void Update()
    {

    }
}
