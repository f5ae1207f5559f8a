/*
 * Reads the target scene and spawn index from GameManager at start, fires the BlackOut animator
 * trigger after 7 s and loads the target scene at 7.6 s, leaving the fade 0.6 s to play before the
 * switch.
 */
using UnityEngine;
using System.Collections;

public class LoadingManager : MonoBehaviour
{
    public Animator m_Anim;

    private string levelName;
    private int spawnLocation;

    private AsyncOperation async;

    // Use this for initialization
    void Start()
    {
        levelName = GameManager.instance.GetSceneToLoad();
        spawnLocation = GameManager.instance.GetSpawnPosition();
        // Invoke runs on scaled time, so with Time.timeScale at 0 neither call would ever fire.
        Invoke("BlackOut", 7.0f);
        Invoke("StartLevel", 7.60f);
    }

    // Update is called once per frame
    void Update()
    {

    }

    void BlackOut()
    {
        m_Anim.SetTrigger("BlackOut");


    }

    public void StartLevel()
    {
        Application.LoadLevel(levelName);
    }

    void StartLoading()
    {
        StartCoroutine("load");
    }

    IEnumerator load()
    {
        Debug.LogWarning("ASYNC LOAD STARTED - DO NOT EXIT PLAY MODE UNTIL SCENE LOADS... UNITY WILL CRASH");
        async = Application.LoadLevelAsync(levelName);
        // With activation held back, the loaded scene waits until ActivateScene sets this to true.
        async.allowSceneActivation = false;
        yield return async;
    }

    public void ActivateScene()
    {
        async.allowSceneActivation = true;
    }
}
