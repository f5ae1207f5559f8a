/*
 * Moves a 2D character by translating its transform each physics step, taking horizontal input
 * from Input or, when isMobile is set, from ETCInput. FixedUpdate finds ground with five downward
 * raycasts and finds a crate (Barang) with one raycast in the facing direction. While "Tarik" or
 * the mobile hold from MulaiNarik is active, it drags that crate with the player. Update clamps
 * the tilt, caches jump presses and drops Speed to 1 during a drag, and both jump paths add an
 * upward force and then block jumping for 0.2 s.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour {
	Vector2 _speed;
    
    public delegate void OnGroundDown();
    public static event OnGroundDown onGroundDown;


    public bool isMobile;
    public bool grounded;
    public bool isCollidingWithObj;
    public bool isFacingRight;
    public float Speed = 10f;
    public float JumpForce = 20f;
    public bool isInSceneMonkey;

    private float speedAwal;
    public LayerMask platformLayer;
    public LayerMask barangLayer;
    public Transform[] GroundCheck;
    public Transform BarangCheck;
    public GameObject Barang;
    public Collider2D[] KancilColliders;
    public AudioClip JumpSound;

    private AudioSource audios;
	private Transform BarangParent;
	private float inputHorizontal;
	private Animator anim;
	private bool lagiNarik;
	private bool bisaNarik;
	public bool trigActive = true;
	private bool isStartChecking;

	private Rigidbody2D accel;
	private Vector3 posOffset;
	private SemakKancil semakKancil;
	private bool lagilompat;

	private bool m_Jump;
	private bool m_NarikMobile;
	private bool m_BisaLoncat;
	private float m_PressCount;

    void Awake() {
		accel = gameObject.GetComponent<Rigidbody2D> ();
		anim = GetComponent<Animator> ();
        audios = GetComponent<AudioSource>();
        speedAwal = Speed;
    }

    // Use this for initialization
    void Start() {
		m_BisaLoncat = true;
		if (!isMobile) {
			inputHorizontal = Input.GetAxis ("Horizontal");
		} else {
			inputHorizontal = ETCInput.GetAxis ("Horizontal");
		}
		// A positive x scale means facing right; FixedUpdate flips this scale to turn.
		isFacingRight = transform.localScale.x > 0;
		Invoke ("StartCheckTrue", 1f);
		semakKancil = GetComponent<SemakKancil> ();
    }

	void Update() {
        if(lagiNarik == true)
        {
            Speed = 1f;
        }
        if(lagiNarik == false)
        {
            Speed = speedAwal;
        }
		// While the mobile hold lasts, jumping stays allowed for its first 0.5 s; after that
		// m_BisaLoncat stays false until BerentiNarik sets it back.
		if (m_NarikMobile) {
			m_PressCount += Time.deltaTime;
			if (m_PressCount >= 0.5f) {
				m_BisaLoncat = false;
			}
		}
		// eulerAngles reports z from 0 to 360, so a tilt in (25, 180) is clamped to 25 and one in
		// (180, 335) to -25, which reads back as 335; e.g. 40 becomes 25 and 300 becomes 335.
		if (transform.eulerAngles.z > 25) {
			if (transform.eulerAngles.z < 180) {
				transform.eulerAngles = new Vector3 (transform.eulerAngles.x, transform.eulerAngles.y, 25);
			}
		}
		if (transform.eulerAngles.z > 180) {
			if (transform.eulerAngles.z < 335) {
				transform.eulerAngles = new Vector3 (transform.eulerAngles.x, transform.eulerAngles.y, -25);
			}
		}
		if (ETCInput.GetAxis ("Vertical") > 10) {
			Jump ();
		}
		// A frame may run no physics step, so the press is kept for the next FixedUpdate.
		if (!m_Jump) {
			m_Jump = Input.GetButtonDown ("Jump");
		}
    }

	void StartCheckTrue() {
		isStartChecking = true;
	}

	/// <summary>
	/// Movement, ground and crate checks run at the physics rate; Update only clamps tilt, reads
	/// the mobile jump axis and keeps the jump press.
	/// </summary>
	void FixedUpdate() {
		float move = 0;
		if (!isMobile) {
			move = Input.GetAxis ("Horizontal") * Speed;
		} else {
			move = ETCInput.GetAxis ("Horizontal") * Speed;
		}
		// Speed is applied twice: with axis 1, Speed 10 and a 0.02 s step, move is 0.2 and the
		// player shifts 2 units while the animator gets 20; during a drag Speed is 1, so the shift
		// is 0.02.
		move *= Time.deltaTime;
		anim.SetFloat ("Speed", Mathf.Abs (((move * Speed) * 10)));


		gameObject.transform.Translate (new Vector3 (move * Speed, 0, 0));
		// GroundCheck needs at least five entries, and a ray that hits nothing reports distance 0.
		RaycastHit2D hitKaki = Physics2D.Raycast (GroundCheck[0].position, -Vector2.up, 15, platformLayer);
        RaycastHit2D hitKaki1 = Physics2D.Raycast(GroundCheck[1].position, -Vector2.up, 15, platformLayer);
        RaycastHit2D hitKaki2 = Physics2D.Raycast(GroundCheck[2].position, -Vector2.up, 15, platformLayer);
        RaycastHit2D hitKaki3 = Physics2D.Raycast(GroundCheck[3].position, -Vector2.up, 15, platformLayer);
        RaycastHit2D hitKaki4 = Physics2D.Raycast(GroundCheck[4].position, -Vector2.up, 15, platformLayer);
        RaycastHit2D cekBarang;
		if (isFacingRight) {
			cekBarang = Physics2D.Raycast (BarangCheck.position, -(Vector2.left), 15, barangLayer);
		} else {
			cekBarang = Physics2D.Raycast (BarangCheck.position, (Vector2.left), 15, barangLayer);
		}

		// The player is grounded when any foot ray hits a platform between 0.1 and 0.65 units
		// below, and the 0.1 bound also rejects misses; e.g. distances 0, 0, 0.3, 0, 0 give
		// grounded.
		if ((hitKaki.distance > 0.1f && hitKaki.distance < 0.65f) || (hitKaki1.distance > 0.1f && hitKaki1.distance < 0.65f) || (hitKaki2.distance > 0.1f && hitKaki2.distance < 0.65f) || (hitKaki3.distance > 0.1f && hitKaki3.distance < 0.65f) || (hitKaki4.distance > 0.1f && hitKaki4.distance < 0.65f)) {
			if (hitKaki.distance > 0.1f || hitKaki1.distance > 0.1f || hitKaki2.distance > 0.1f || hitKaki3.distance > 0.1f || hitKaki4.distance > 0.1f) {
				grounded = true;
			} else {
				grounded = false;
			}
		} else {
			grounded = false;
		}
        


		if (cekBarang && cekBarang.distance < 2 ) {
			bisaNarik = true;
			Barang = cekBarang.transform.gameObject;
			BarangParent = cekBarang.transform.parent;
			posOffset = transform.position - cekBarang.transform.position;
            if (isInSceneMonkey == false)
            {
                anim.SetBool("IsPushing", true);
            }
            // In the monkey scene, semakKancil must exist, as it is read here and below whenever
            // isInSceneMonkey is set.
            if (isInSceneMonkey == true && semakKancil.lagiDiBelakang == false)
            {
                anim.SetBool("IsPushing", true);
            }
		} else {
			bisaNarik = false;
			Barang = null;
			BarangParent = null;
			if (!Input.GetButton ("Tarik")) {
				anim.SetBool ("IsPushing", false);
			}
			anim.SetBool ("IsPulling", false);
		}
       

        // The player turns only when grounded and not dragging, so a drag can back away from the
        // crate without turning.
        if ((move < 0 && transform.localScale.x > 0) || (move > 0 && transform.localScale.x < 0)) {
			if (grounded && lagiNarik == false) {
				transform.localScale = new Vector3 (-transform.localScale.x, transform.localScale.y, transform.localScale.z);
				isFacingRight = transform.localScale.x > 0;
			}
		}

		// The cached press is cleared after this block whether or not the jump ran, so a press
		// made mid-jump or while holding Tarik is dropped. A nearly level body is tilted to 10
		// degrees when facing right or 350 when facing left.
		if (m_Jump && grounded && !Input.GetButton ("Tarik") && !lagilompat) {
			lagilompat = true;
			if (isFacingRight) {
				if (transform.eulerAngles.z > 357f || transform.eulerAngles.z < 30) {
					transform.eulerAngles = new Vector3 (transform.eulerAngles.x, transform.eulerAngles.y, 10);
				}
			}
			if (!isFacingRight) {
				if (transform.eulerAngles.z < 3f || transform.eulerAngles.z > 330f) {
					transform.eulerAngles = new Vector3 (transform.eulerAngles.x, transform.eulerAngles.y, 350);
				}
			}
            anim.SetTrigger ("Jump");
			audios.PlayOneShot (JumpSound);
			accel.AddForce (new Vector2 (0, JumpForce));
			// DijadiinGalompat clears lagilompat 0.2 s later, so the next physics steps cannot
			// jump again.
			Invoke ("DijadiinGalompat", 0.2f);
		}
		m_Jump = false;
		if (isInSceneMonkey == false) {
			// Distance 0 means the crate ray found nothing, which ends any drag.
			if (cekBarang.distance == 0) {
				anim.SetBool ("IsPulling", false);
				anim.SetBool ("IsPushing", false);
				lagiNarik = false;
			}

			if (bisaNarik == true && Barang != null) {
				// Facing right, a drag pulls left with move at most 0, and the crate moves by move
				// * Speed * 5; e.g. with Speed 1 and move -0.02, the player moves 0.02 and the
				// crate 0.1. The push pose shows here only when move is exactly 0.
				if (isFacingRight && cekBarang.distance < 1.6f && move <= 0 && (Input.GetButton ("Tarik") || m_NarikMobile)) {
					if (cekBarang.distance == 0) {
						anim.SetBool ("IsPulling", false);
						anim.SetBool ("IsPushing", false);
						lagiNarik = false;
					}
					if (move >= 0) {
						print ("r");
						anim.SetBool ("IsPulling", false);
						anim.SetBool ("IsPushing", true);
					} else {
						anim.SetBool ("IsPulling", true);
						anim.SetBool ("IsPushing", false);
					}
					lagiNarik = true;
                    Barang.transform.Translate(new Vector3(move * Speed * 5, 0, 0));
				} else if (isFacingRight && cekBarang.distance < 1.6f && move <= 0 && Input.GetButton ("Tarik") == false && m_NarikMobile == false) {
					anim.SetBool ("IsPulling", false);
					anim.SetBool ("IsPushing", true);
				} else if (!isFacingRight && cekBarang.distance < 1.6f && move >= 0 && (Input.GetButton ("Tarik") || m_NarikMobile)) {
					if (cekBarang.distance == 0) {
						anim.SetBool ("IsPulling", false);
						anim.SetBool ("IsPushing", false);
						lagiNarik = false;
					}
					if (move <= 0) {
						print ("r");
						anim.SetBool ("IsPulling", false);
						anim.SetBool ("IsPushing", true);
					} else {
						anim.SetBool ("IsPulling", true);
						anim.SetBool ("IsPushing", false);
					}
					lagiNarik = true;
                    Barang.transform.Translate(new Vector3(move * Speed * 5, 0, 0));
				} else if (!isFacingRight && cekBarang.distance < 1.6f && move >= 0 && Input.GetButton ("Tarik") == false && m_NarikMobile == false) {
					anim.SetBool ("IsPulling", false);
					anim.SetBool ("IsPushing", true);
				} else {
					lagiNarik = false;
					anim.SetBool ("IsPulling", false);
				}
			} else {
				lagiNarik = false;
				anim.SetBool ("IsPulling", false);
			}
		}
		// The monkey scene drags with Tarik alone, skipping the distance and direction checks, and
		// only while lagiDiBelakang is false.
		if (isInSceneMonkey == true) {
			if (semakKancil.lagiDiBelakang == false) {
				if (Barang != null && Input.GetButton ("Tarik")) {
                        Barang.transform.Translate(new Vector3(move * Speed * 5, 0, 0));
					lagiNarik = true;
					anim.SetBool ("IsPulling", true);
					anim.SetBool ("IsPushing", false);
				}
			}
		}


		if (Input.GetButtonUp ("Tarik")) {
			print ("q");
			lagiNarik = false;
			anim.SetBool ("IsPulling", false);
			anim.SetBool ("IsPushing", false);
		}
    }

	/// <summary>
	/// Starts the mobile hold and restarts the 0.5 s jump window counted in Update.
	/// </summary>
	public void MulaiNarik() {
		m_NarikMobile = true;
		m_PressCount = 0;
	}

	public void BerentiNarik() {
		m_NarikMobile = false;
		m_BisaLoncat = true;
		lagiNarik = false;
		anim.SetBool ("IsPulling", false);
		anim.SetBool ("IsPushing", false);
	}

    public void GroundDown()
    {
        if (onGroundDown != null)
        {
            onGroundDown();
        }
    }

	/// <summary>
	/// Called from Update when the vertical axis exceeds 10, this jump needs the mobile hold active
	/// and still within its 0.5 s window.
	/// </summary>
	public void Jump() {
		if (grounded && m_NarikMobile && m_BisaLoncat && !lagilompat) {
			lagilompat = true;
			if (isFacingRight) {
				if (transform.eulerAngles.z > 357f || transform.eulerAngles.z < 30) {
					transform.eulerAngles = new Vector3 (transform.eulerAngles.x, transform.eulerAngles.y, 10);
				}
			}
			if (!isFacingRight) {
				if (transform.eulerAngles.z < 3f || transform.eulerAngles.z > 330f) {
					transform.eulerAngles = new Vector3 (transform.eulerAngles.x, transform.eulerAngles.y, 350);
				}
			}
			anim.SetTrigger ("Jump");
			audios.PlayOneShot (JumpSound);
			accel.AddForce (new Vector2 (0, JumpForce));
			Invoke ("DijadiinGalompat", 0.2f);
		}
	}

    void DijadiinGalompat()
    {
        lagilompat = false;
    }

	/// <summary>
	/// Disabling the component stops Update and FixedUpdate.
	/// </summary>
	public void Die() {
		if (CheckJatoh.instance.adsLoaded) {
			UM_AdManager.ShowInterstitialAd ();
		}
		anim.SetTrigger ("Mati");
		enabled = false;
	}

    void OnTriggerEnter2D(Collider2D col) {
    }

    /// <summary>
    /// Leaving a trigger tagged "Barang" drops the crate reference, but the poses stay while Tarik
    /// is held.
    /// </summary>
    void OnTriggerExit2D(Collider2D col) {
        if (col.transform.tag == "Barang")
        {
			Barang = null;
			BarangParent = null;
			if (!Input.GetButton ("Tarik")) {
				anim.SetBool ("IsPushing", false);
				anim.SetBool ("IsPulling", false);
			}
        }
    }
}
