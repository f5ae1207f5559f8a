/*
 * Initialises the ad manager and, after Delay seconds, loads the scene named NamaScene; pressing Z
 * and P in the same frame clears every PlayerPrefs key.
 */
using UnityEngine;
using System.Collections;

public class LoadScene : MonoBehaviour
{
    public string NamaScene;
    public float Delay;
    // Use this for initialization
    void Start()
    {
        UM_AdManager.Init();
        StartCoroutine("LoadSceneDelay");
    }

    // Update is called once per frame
    void Update()
    {
        // GetKeyDown is true only in the frame a key goes down, so both keys must go down in that
        // same frame.
        if (Input.GetKeyDown(KeyCode.Z) && Input.GetKeyDown(KeyCode.P))
        {
            Debug.Log("Playerpref Kedelete");
            PlayerPrefs.DeleteAll();
        }
    }

    void StartMenu()
    {
        Application.LoadLevel("MainMenu");
    }

    IEnumerator LoadSceneDelay()
    {
        yield return new WaitForSeconds(Delay);
        Application.LoadLevel(NamaScene);
    }
}
