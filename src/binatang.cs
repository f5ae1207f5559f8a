using UnityEngine;

public class binatang : MonoBehaviour
{       
    // var array    
	public GameObject[] BiNaTang;
        
    // var float
	private float timeMati;

    // var gameObject
	public GameObject groundAtas;

    //var array
	public GameObject[] jerami;

    // var CanvasGroup
	public CanvasGroup detekCanvas;
	
	void Start ()
	{
        //memanggil function showBinatang dengan membuat delay atau invoke 1f
		Invoke ("showBinatang", 1f);

        // looping array jerami berdasarkan dengan lengthnya
		for (int i = 0; i < jerami.Length; i++) {

            // abaikan tabrakan antara jerami dan groundAtas
			Physics2D.IgnoreCollision (jerami [i].GetComponent<Collider2D> (), groundAtas.GetComponent<Collider2D> (), true);
		}
	}
        
	void Update () {
	        
		
	}
  
	void OnTriggerStay2D (Collider2D Target)
	{
        // memuat ulang level yang sedang aktif
		Application.LoadLevel (Application.loadedLevel);
	}
        
    // membuat function showBinatang
	public void showBinatang ()
	{

        // looping variable BiNaTang sebanyak BiNaTang.Length
		for (int i = 0; i < BiNaTang.Length; i++) {
            // mengaktifkan object variable binatang sesuai jumlah looping
			BiNaTang [i].SetActive (true);
		}
	}
}
