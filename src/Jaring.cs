/*
 * On its first collision the net parents the hit object under itself, hides it after 0.6 s and
 * rises at 90 units per second for about 5 s (roughly 450 units), then frees the cursor. If the
 * hit object is the player, its PlayerController is disabled and an ad may show. The camera also
 * stops following, and a second later the game-over animation fires and its first button is
 * selected.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Jaring : MonoBehaviour {
	private bool udahNarik;
    public SmoothFollowCamera2D cameraa;
	public Animator anim;
    public Button GameOverFirstSelectedBtn;
	private Transform tr;

    IEnumerator tarik()
    {
        yield return new WaitForSeconds(0.3f);
        float time = 0;
        if (tr.tag == "Player")
        {
            cameraa.target = null;
            StartCoroutine("gameOver");
        }
        while (time <= 5f)
        {
            transform.Translate(Vector2.up * 90 * Time.deltaTime);
            yield return null;
            time += Time.deltaTime;
        }
        Cursor.lockState = CursorLockMode.None;
        Cursor.visible = true;

        yield return null;
    }

    IEnumerator gameOver()
    {
        yield return new WaitForSeconds(1f);
        anim.SetTrigger("KancilMati");
        GameOverFirstSelectedBtn.Select();
        GameOverFirstSelectedBtn.GetComponent<Animator>().SetTrigger("Highlighted");
    }
    void OnCollisionEnter2D(Collision2D col)
    {
		if (udahNarik == false) {
            if(col.gameObject.tag == "Player")
            {
                col.gameObject.GetComponent<PlayerController>().enabled = false;
                if (CheckJatoh.instance.adsLoaded)
                {
                    UM_AdManager.ShowInterstitialAd();
                }
            }
			// This is set for any collider, so only the first collision is handled.
			udahNarik = true;
			tr = col.transform.root;
			col.transform.SetParent (gameObject.transform);
			StartCoroutine ("tarik");
            StartCoroutine(DestroyKancil(col.gameObject));
		}
    }

    IEnumerator DestroyKancil(GameObject kancil)
    {
        yield return new WaitForSeconds(0.6f);
        kancil.SetActive(false);
    }
}
