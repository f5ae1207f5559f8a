using System.Collections;
using UnityEngine;

/// <summary>
/// Patrols between the BatasKiri and BatasKanan triggers and casts a sight line every frame. It
/// fires onTembak at most once per enable if the player stays spotted. It falls and freezes when an
/// object named "Badak" enters its trigger.
/// </summary>
public class Pemburu : MonoBehaviour {

	public Transform BatasPatroliKiri;						// titik batas patroli kiri
	public Transform BatasPatroliKanan;						// titik batas patroli kanan
	public Transform SightStarted;							// mulai raycast
	public Transform SightEnded;							// akhir raycast
	public float Speed;										// kecepatan jalan
	public bool lagiIdle;									// bool apakah lagi diam
	public bool lagiJalanKeKanan;							// bool apakah lagi jalan ke kanan
	public bool lagiJalanKeKiri;							// bool apakah lagi jalan ke kiri
	public bool ngadepKeKanan;								// bool apakah ngadep ke kanan
	public bool baruDariKanan;								// bool apakah baru jalan ke istirahat dari kanan
	public bool baruDariKiri;								// bool apakah baru jalan ke istirahat dari kiri
	public bool Spotted;									// bool apakah menemukan pemain
	public Animator SpotAnim;								// animasi pas nemuin pemain
	
	private Animator _animator;								// cache komponen animator

	public bool kenaBatasKanan;								// bool apakah sudah menyentuh batas kanan patroli
	public bool kenaBatasKiri;								// bool apakah sudah menyentuh batas kiri patroli
	
	public Semak semak;										// tipe Semak
	
	public delegate void OnTembak();						// delegate untuk event ketembak pemburu
	public static event OnTembak onTembak;					// event ketika ketembak pemburu
	
	public bool selesai;									// bool apakah badak sudah selesai
	private bool mental;									// bool apakah badak sudah mental
	private bool idleParam = true;							// parameter untuk aksi IDLE pemburu
	private bool spotParam = true;							// parameter untuk aksi SPOT pemburu
	
	private SemakKancil semakKancil;						// tipe SemakKancil
	
	private AudioSource maudio;								// cache komponen AudioSource
	public AudioClip mclip;									// file AudioClip yang bakal diputar
	
	void Start () {
	
		// cache komponen
		maudio = GetComponent<AudioSource> ();
		
		_animator = gameObject.GetComponent<Animator> ();
	
		// awali pergerakan pemburu dari sebelah kanan
		lagiJalanKeKanan = true;
	
		// The first SemakKancil found is used. Update dereferences it every frame, so the scene
		// must contain one.
		semakKancil = FindObjectOfType<SemakKancil> ();
	}
	
	void Update () {
	
		// jika mental
		if (mental) {
			// This block runs once per knock-down because it clears mental and sets selesai.
			// Setting selesai also skips all patrol and sight logic below in this same frame.
			if (ngadepKeKanan)
				_animator.SetTrigger ("MentalKanan");
			if (!ngadepKeKanan)
				_animator.SetTrigger ("Mental");
			mental = false;
			selesai = true;
			
			// ubah rigidbody2d constraint menjadi 0
			GetComponent<Rigidbody2D> ().constraints = RigidbodyConstraints2D.None;
			
			// nonaktifkan collider
			gameObject.GetComponent<Collider2D> ().enabled = false;
			
			// Stoppp freezes the body and stops the animator 5 seconds later, leaving the hunter
			// lying where he fell.
			StartCoroutine ("Stoppp");
		}					
		
		// jika masih belum selesai
		if (!selesai) {
		
			// jika kena cubit
			if (mental) {
				_animator.SetTrigger ("Shoot");
				StartCoroutine ("Stoppp");
			}
		
			// tentukan kecepatan jalan si pemburu
			float step = Speed * Time.deltaTime; 
			
			// Facing right is stored as a negative x scale. Each flip multiplies x by -1, so a
			// scale of 1 becomes -1.
			ngadepKeKanan = transform.localScale.x < 0;							// apakah ngadep ke kanan
			
			// jika belum menemukan pemain
			if (lagiJalanKeKanan && !Spotted && !semakKancil.lagiBersamaSemak) {
			
				transform.Translate (new Vector3 (step, 0, 0));
				
				_animator.SetBool ("KeKanan", true);
				_animator.SetBool ("Idle", false);
				
				if (!ngadepKeKanan) {
					transform.localScale = new Vector3 (transform.localScale.x * -1, transform.localScale.y, transform.localScale.z);
				}
				
				// kena batas kanan
				if (kenaBatasKanan) {
					lagiJalanKeKanan = false;
					lagiIdle = true;
					baruDariKanan = true;
					idleParam = true;
					
					// animator
					_animator.SetBool ("KeKanan", false);
					_animator.SetBool ("Idle", true);
					
				}
			}
			
			// bool dari idle
			if (lagiJalanKeKiri && !Spotted && !semakKancil.lagiBersamaSemak) {
				
				transform.Translate (new Vector2 (-step, 0));
				
				_animator.SetBool ("KeKiri", true);
				_animator.SetBool ("Idle", false);
				
				if (ngadepKeKanan) {
					transform.localScale = new Vector3 (transform.localScale.x * -1, transform.localScale.y, transform.localScale.z);
				}
			
				// kena batas kiri
				if (kenaBatasKiri) {
					lagiJalanKeKiri = false;
					lagiIdle = true;
					baruDariKiri = true;
					idleParam = true;
					
					// animator
					_animator.SetBool ("KeKiri", false);
					_animator.SetBool ("Idle", true);
					
				}
			}
			
			// jika ketemu pemain
			if (Spotted && !semakKancil.lagiBersamaSemak && !semak.lagiDibelakang) {
			
				// animator
				_animator.SetBool ("KeKanan", false);
				_animator.SetBool ("KeKiri", false);
				_animator.SetBool ("Idle", true);
				
				// lakukan aksi spot selama masih ketemu pemain
				if(spotParam)
					StartCoroutine ("spot");
			}
			
			// lakukan aksi Idle
			if (lagiIdle && idleParam) {
			
				StartCoroutine ("Idles");
				
			}
			
			// eksekusi metode Raycast
			Raycast ();
		}
		
	}
	
	/// <summary>
	/// Metode Raycast untuk menemukan pemain
	/// </summary>
	void Raycast () {
	
		Debug.DrawLine (SightStarted.position, SightEnded.position, Color.green);
		// The mask 1 << n selects only layer n, so the line ignores every collider not on the
		// "Player" layer.
		Spotted = Physics2D.Linecast (SightStarted.position, SightEnded.position, 1 << LayerMask.NameToLayer ("Player"));
		
		// tampilkan animasi tanda seru
		if (Spotted && !semakKancil.lagiBersamaSemak)
			SpotAnim.SetBool ("Spotted", true);
		else
			SpotAnim.SetBool ("Spotted", false);
			
	}
	
	/// <summary>
	/// Coroutine aksi spot
	/// </summary>
	/// <returns>WaitForSeconds</returns>
	IEnumerator spot () {
	
		spotParam = false;
		// The player must still be spotted 0.3 s later to be shot, so breaking the line in time
		// avoids the shot.
		yield return new WaitForSeconds (0.3f);
		
		if (Spotted) {
			
			// animasi tembak
			_animator.SetTrigger ("Shoot");
			yield return new WaitForSeconds (1.0f);
			maudio.PlayOneShot (mclip);
			
			// panggil event onTembak
			if (onTembak != null)
				onTembak ();
				
			// Disabling the component stops Update, so no new spot starts. This coroutine still
			// finishes and resets spotParam.
			this.enabled = false;
		}
		
		spotParam = true;
	}
	

	/// <summary>
	/// Metode Coroutine aksi Idle
	/// </summary>
	IEnumerator Idles () {
	
		idleParam = false;
		
		yield return new WaitForSeconds (1.5f);
		// After the 1.5 s pause the hunter walks back toward the boundary he did not just come
		// from.
		lagiIdle = false;
		
		// balik ke kiri jika baru dari kanan
		if (baruDariKanan) {
		
			lagiJalanKeKiri = true;
			baruDariKanan = false;
		}
		
		// balik ke kanan jika baru dari kiri
		if (baruDariKiri) {
		
			lagiJalanKeKanan = true;
			baruDariKiri = false;
		}
	}
	
	/// <summary>
	/// Trigger badak ketika mental
	/// </summary>
	void OnTriggerEnter2D (Collider2D col) {
	
		// cek apakah badak kena cubit
		if (col.gameObject.name == "Badak") {
		
			// animasi mental
			mental = true;
			
			// ubah rigidbody2d
			GetComponent<Rigidbody2D> ().isKinematic = false;
			// Removing all constraints lets physics tumble the body when it is knocked down.
			GetComponent<Rigidbody2D> ().constraints = RigidbodyConstraints2D.None;
		}
		
		// tentukan batas kanan
		if (col.transform.name == "BatasKanan") {
		
			kenaBatasKanan = true;
		}
		
		// tentukan batas kiri
		if (col.transform.name == "BatasKiri") {
		
			kenaBatasKiri = true;
		}
	}
	
	/// <summary>
	/// Metode keluar trigger batas kanan dan kiri pemburu
	/// </summary>
	void OnTriggerExit2D (Collider2D col) {
		
		// tentukan batas kanan
		if (col.transform.name == "BatasKanan") {
		
			kenaBatasKanan = false;
		}
		
		// tentukan batas kiri
		if (col.transform.name == "BatasKiri") {
		
			kenaBatasKiri = false;
		}
	}
	
	/// <summary>
	/// Coroutine ketika mental dihajar badak
	/// </summary>
	IEnumerator Stoppp () {
	
		// While this waits, selesai is already true, so the hunter neither patrols nor looks for
		// the player.
		yield return new WaitForSeconds (5.0f);
		
		mental = false;
		gameObject.GetComponent<Animator> ().enabled = false;
		GetComponent<Rigidbody2D> ().constraints = RigidbodyConstraints2D.FreezeAll;
		selesai = true;
		
	}
}
