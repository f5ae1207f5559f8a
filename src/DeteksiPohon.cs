/*
 * When a collider tagged Pohon enters, its body turns kinematic, Kerbau is triggered, NahanGate
 * hides, and the camera targets this object for three seconds, then kancil.
 */
using UnityEngine;
using System.Collections;

public class DeteksiPohon : MonoBehaviour {

    public GameObject Pohon;
    public Animator Kerbau;

    public GameObject NahanGate;

    public SmoothFollowCamera2D camera1;
    public GameObject kancil;

    void Start () {
	
	}
	
	void Update () {
	
	}

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Pohon")
        {
            Pohon = col.gameObject;
            Pohon.GetComponent<Rigidbody2D>().isKinematic = true;

            Kerbau.SetTrigger("KerbauBebas");

            NahanGate.SetActive(false);
            StartCoroutine("keKerbau");
        }
    }

    /// <summary>
    /// Slow smoothing (0.6) eases the camera over, and 0.015 makes it follow kancil closely again.
    /// </summary>
    IEnumerator keKerbau()
    {
        camera1.smoothTime = 0.6f;

        camera1.target = gameObject.transform;

        yield return new WaitForSeconds(3.0f);

        camera1.smoothTime = 0.015f;

        camera1.target = kancil.transform;
    }
}
