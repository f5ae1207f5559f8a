/*
 * Unlocks a level, records the target scene and position on GameManager, may show an interstitial
 * ad, then loads the "Loading" scene asynchronously with activation held back and activates it 1.7
 * s later. A collider whose root is tagged "Player" starts this through OnTriggerEnter2D.
 */
using UnityEngine;
using System.Collections;

public class Gate : MonoBehaviour {
    public string SceneName;
    public string LevelName;
    public int Posisi;

    private AsyncOperation async;


    // Use this for initialization
    void Start() {
    }

    public void StartLevel() {
        GameManager.instance.UnlockLevel(LevelName);
        GameManager.instance.SetSceneToLoad(SceneName, Posisi);
        if (CheckJatoh.instance.adsLoaded) {
            UM_AdManager.ShowInterstitialAd();
        }
        // This must come before the delay coroutine: StartCoroutine runs load up to its first
        // yield at once, so async is set before ActivateScene reads it.
        StartLoading();
        StartCoroutine("ActivateSceneDelay");
    }

    /// <summary>
    /// The loaded scene waits until ActivateScene runs 1.7 s later.
    /// </summary>
    IEnumerator ActivateSceneDelay() {
        yield return new WaitForSeconds(1.7f);
        ActivateScene();
        yield return null;
    }

    public void StartLoading() {
        StartCoroutine("load");
    }

    IEnumerator load() {
        Debug.LogWarning("ASYNC LOAD STARTED - DO NOT EXIT PLAY MODE UNTIL SCENE LOADS... UNITY WILL CRASH");

        async = Application.LoadLevelAsync("Loading");
        async.allowSceneActivation = false;
        yield return async;
    }

    public void ActivateScene() {
        async.allowSceneActivation = true;
    }

    void OnTriggerEnter2D(Collider2D col) {
        if (col.transform.root.tag == "Player") {
            if (CheckJatoh.instance.adsLoaded) {
                UM_AdManager.ShowInterstitialAd();
            }
            StartLevel();
        }
    }


}
