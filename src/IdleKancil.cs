using UnityEngine;

public class IdleKancil : MonoBehaviour
{
    public Animator LoadingAnim;
    public bool idle;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // One-shot: fires the trigger once each time the flag is set.
        if (idle)
        {
            LoadingAnim.SetTrigger("idel");
            idle = false;
        }
    }
}
