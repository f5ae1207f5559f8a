using UnityEngine;

/// <summary>
/// Name : SceneObjStart
/// Desc : one root object per spawn position of the level; LevelManager activates the one the
///        player spawns at and the others are hidden.
/// </summary>
public class SceneObjStart : MonoBehaviour
{
    /// <summary>
    /// the objects of each spawn position, index 0 for spawn position 1.
    /// </summary>
    public GameObject[] m_SpawnObjs;

    public void setActive(int index)
    {
        for (int i = 0; i < m_SpawnObjs.Length; i++)
        {
            m_SpawnObjs[i].SetActive(i == index);
        }
    }
}
