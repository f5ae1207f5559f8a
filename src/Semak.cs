using UnityEngine;

/// <summary>
/// Handles hiding in a bush. While BW_pindahground.DiAtas is true, the player's sprites move to the
/// Default sorting layer and lagiDibelakang is set, which Pemburu reads to hold the shot. The
/// DisabledCol objects also become triggers.
/// </summary>
public class Semak : MonoBehaviour
{
	public GameObject Player;			            // tipe gameObject Player
	public bool adaPlayer;				            // bool apakah ada player
	public bool bisaKebelakang;			            // bool apakah bisa ke belakang
	public bool lagiDibelakang;			            // bool apakah lagi di belakang


	// SpriteRenderer untuk script pBody, pFront, dan pBack
	// guna disini adalah supaya pas ngumpet dibelakang
	// sorting layer semua sprite pemain berubah dari Player ke Default
	public SpriteRenderer pBody;		            // tipe SpriteRenderer dari pBody
	public SpriteRenderer pBackLegR;	            // tipe SpriteRenderer dari pBackLegR
	public SpriteRenderer pBackCalfR;	            // dst
	public SpriteRenderer pBackFootR;	            // dst
	public SpriteRenderer pBackLegL;	            // dst
	public SpriteRenderer pBackCalfL;	            // dst
	public SpriteRenderer pBackFootL;	            // dst
	public SpriteRenderer pFrontLegL;	            // dst
	public SpriteRenderer pFrontCalfL;	            // dst
	public SpriteRenderer pFrontFootL;	            // dst
	public SpriteRenderer pFrontLegR;	            // dst
	public SpriteRenderer pFrontCalfR;	            // dst
	public SpriteRenderer pFrontFootR;	            // dst
	public SpriteRenderer pCraft;		            // dst
	public SpriteRenderer pHead;		            // dst
	public SpriteRenderer pEarL;		            // dst
	public SpriteRenderer pEarR;		            // dst
	public SpriteRenderer pMouth;		            // dst
	public SpriteRenderer pEye;			            // dst
	
	/// <summary>
	/// Every entry needs a Collider2D, because its GetComponent result is used without a null
	/// check.
	/// </summary>
	public GameObject[] DisabledCol;                // gameObject yang mau di disable colliderny pas lagi dibelakang
	
	public float Position;			                // besar nilai posisi x sekarang
	public float nPositon;			                // besar nilai posisi x old

	private Vector2 offset;			                // cache offset
	
	private PlayerController pControl;	            // tipe PlayerController
	private SemakPojok sPojok;		                // TIpe SemakPojok
	
	/// <summary>
	/// Both DiAtas branches set this to true each frame, so one of the two collider loops below
	/// runs every frame.
	/// </summary>
	private bool ColliderDisableParam = true;	    // bool apakah Collider dinonaktifkan
	private int sPojokCounter;			            // besar sPojokCounter
	
	public bool semakPojok;				            // bool apakah semakPojok

	// Use this for initialization
	void Start ()
	{
		if (semakPojok)
			sPojok = GetComponent<SemakPojok> ();
	}
	
	// Update is called once per frame
	void Update ()
	{

        // jika BW_pindahground.DiAtas true maka ubah sorting layer semua var diatas dari Player ke Default
		if (BW_pindahground.DiAtas) {
			pBody.sortingLayerName = "Default";
			pBackLegR.sortingLayerName = "Default";
			pBackCalfR.sortingLayerName = "Default";
			pBackFootR.sortingLayerName = "Default";
			pBackLegL.sortingLayerName = "Default";
			pBackCalfL.sortingLayerName = "Default";
			pBackFootL.sortingLayerName = "Default";
			pFrontLegL.sortingLayerName = "Default";
			pFrontCalfL.sortingLayerName = "Default";
			pFrontFootL.sortingLayerName = "Default";
			pFrontLegR.sortingLayerName = "Default";
			pFrontCalfR.sortingLayerName = "Default";
			pFrontFootR.sortingLayerName = "Default";
			pCraft.sortingLayerName = "Default";
			pHead.sortingLayerName = "Default";
			pEarL.sortingLayerName = "Default";
			pEarR.sortingLayerName = "Default";
			pMouth.sortingLayerName = "Default";
			pEye.sortingLayerName = "Default";
			lagiDibelakang = true;
			ColliderDisableParam = true;
		}
		
        // jika BW_pindahground.DiAtas false maka ubah sorting layer semua var dibawah dari Default ke Player
		if (!BW_pindahground.DiAtas) {
			pBody.sortingLayerName = "Player";
			pBackLegR.sortingLayerName = "Player";
			pBackCalfR.sortingLayerName = "Player";
			pBackFootR.sortingLayerName = "Player";
			pBackLegL.sortingLayerName = "Player";
			pBackCalfL.sortingLayerName = "Player";
			pBackFootL.sortingLayerName = "Player";
			pFrontLegL.sortingLayerName = "Player";
			pFrontCalfL.sortingLayerName = "Player";
			pFrontFootL.sortingLayerName = "Player";
			pFrontLegR.sortingLayerName = "Player";
			pFrontCalfR.sortingLayerName = "Player";
			pFrontFootR.sortingLayerName = "Player";
			pCraft.sortingLayerName = "Player";
			pHead.sortingLayerName = "Player";
			pEarL.sortingLayerName = "Player";
			pEarR.sortingLayerName = "Player";
			pMouth.sortingLayerName = "Player";
			pEye.sortingLayerName = "Player";
			lagiDibelakang = false;
			ColliderDisableParam = true;
			
			// jika semakPojok true dan sPojokCounter kurang dari 1 maka lakukan
			if (semakPojok && sPojokCounter < 1) {
				sPojokCounter++;
			}
		}

		// the player's SemakKancil carries the state to PlayerController
		if (Player != null)
			Player.GetComponent<SemakKancil> ().lagiDiBelakang = lagiDibelakang;
		
        // jika lagiDibelakang dan ColliderDisableParam sama-sama true maka lakukan
		if (lagiDibelakang && ColliderDisableParam) {
			ColliderDisableParam = false;
			
            // looping sebanyak DisabledCol.Length
			for (int i = 0; i < DisabledCol.Length; i++) {
                
				// While the player is behind, these colliders turn into triggers so nothing blocks
				// him. Layer 19 moves to 20 and is moved back below.
				DisabledCol [i].GetComponent<Collider2D> ().isTrigger = true;
				
				// A kinematic body ignores gravity and forces, so the object stays in place while
				// its collider is a trigger.
				if (DisabledCol [i].GetComponent<Rigidbody2D> () != null)
					DisabledCol [i].GetComponent<Rigidbody2D> ().isKinematic = true;
				
				// ubah layer dari DisabledCol dari layer 19 ke layer 20
				if (DisabledCol [i].layer == 19)
					DisabledCol [i].layer = 20; 
			}
		}
		
        // jika lagiDibelakang berarti false dan ColliderDisableParam berarti true maka lakukan
		if (!lagiDibelakang && ColliderDisableParam) {
			ColliderDisableParam = false;
			
            // looping sebanyak DisabledCol.Length
			for (int i = 0; i < DisabledCol.Length; i++) {
				
				
				DisabledCol [i].GetComponent<Collider2D> ().isTrigger = false;
				
                // jika DisabledCol tidak terdapat kata Batang dan var rigidbody2D ada maka isKinematic = false
				if (DisabledCol [i].GetComponent<Rigidbody2D> () != null)
					if (!DisabledCol [i].transform.name.Contains ("Batang"))
						DisabledCol [i].GetComponent<Rigidbody2D> ().isKinematic = false;
				
				// ubah layer dari DisabledCol dari layer 20 ke layer 19
				if (DisabledCol [i].layer == 20)
					DisabledCol [i].layer = 19;
				
			}
		}
		
	}
	
	void OnTriggerEnter2D (Collider2D col) {
	
		// membacadulu namatag pada character apakah bernama Player
		if (col.transform.root.tag == "Player") {
			
			// mengisi var Player dengan col.transform.root.gameObject
			Player = col.transform.root.gameObject;
			
            // mengisi lagiBersamaSemak dengan true
			Player.GetComponent<SemakKancil> ().lagiBersamaSemak = true;
			
            // mengisi var pControl dengan PlayerController
			pControl = Player.GetComponent<PlayerController> ();
			
            // mengisi var offset dengan Player.transform.position - transform.position
			offset = Player.transform.position - transform.position;
			
			// jika pemain ngadep ke kanan
			if (pControl != null && pControl.isFacingRight)
				
                // mengisi var offset dengan offset.x + 2f dan nilai offset.y tetap
				offset = new Vector2 (offset.x + 2f, offset.y);
			
			// jika pemain tidak ngadep ke kanan
			else
				
                // mengisi var offset dengan offset.x - 2f dan nilai offset.y tetap
				offset = new Vector2 (offset.x - 2f, offset.y);
			
			// bool adaPlayer bernilai true
			adaPlayer = true;
		}
	}
	
	void OnTriggerStay2D (Collider2D col)
	{
		// melakukan perintah jika col.name berisi BatasSemak
		if (col.name == "BatasSemak")
			
            // mengisi nilai var bisaKebelakang dengan true
			bisaKebelakang = true;
		
        // melakukan perintah jika transform.root.tag = Player
		if (col.transform.root.tag == "Player") {
			
            // mengisi var Player dengan col.transform.root.gameObject
			Player = col.transform.root.gameObject;
			
            // mengisi lagiBersamaSemak dengan true
			Player.GetComponent<SemakKancil> ().lagiBersamaSemak = true;
			
            // mengisi var adaPlayer dengan true
			adaPlayer = true;
		}
	}
	
	/// <summary>
	/// Any collider leaving clears the player state, not only the player's own collider.
	/// </summary>
	void OnTriggerExit2D (Collider2D col)
	{
		
        // melakukan perintah jika var Player tidak kosong
		if (Player != null)
			
            // mengisi lagiBersamaSemak dengan false
			Player.GetComponent<SemakKancil> ().lagiBersamaSemak = false;

        // mengosongkan var Player
		Player = null;
        // mengosongkan var pControl
		pControl = null;
		
        // mengubah nilai var adaPlayer dengan nilai false
		adaPlayer = false;
		
		// melakukan perintah jika col.name berisi BatasSemak
		if (col.name == "BatasSemak")
            
            // mengisi nilai var bisaKebelakang dengan false
			bisaKebelakang = false;
	}

}
