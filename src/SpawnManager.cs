using UnityEngine;

public class SpawnManager : MonoBehaviour
{

    public string NextStage;
    public int Posisi;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            GameManager.instance.UnlockLevel(NextStage);
            // Only the spawn index changes; the stored scene name is kept.
            GameManager.instance.SetSceneToLoad(GameManager.instance.GetSceneToLoad(), Posisi);
        }
    }

}
