/*
 * On Pemburu's static onTembak event it kills the player through PlayerController, unlocks and
 * shows the cursor, then after 0.3 seconds triggers the game-over menu animation and selects its
 * button.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class TembakListener : MonoBehaviour {

	private PlayerController control;
	
	public Animator menuAnim;
	public Button GameOverFirstBtn;

	void Start() {
	
		control = gameObject.GetComponent<PlayerController>();
		
	}
	
	void OnEnable () {
	
		Pemburu.onTembak += tertembak;
		
	}
	
	void OnDisable () {
	
		// The static event outlives this component, so without this removal it would keep calling
		// tertembak.
		Pemburu.onTembak -= tertembak;
		
	}
	
	void tertembak () {
		
		StartCoroutine ("tarik");
		control.Die ();
		Cursor.visible = true;
		Cursor.lockState = CursorLockMode.None;
	}
	
	IEnumerator tarik () {
	
		yield return new WaitForSeconds (0.3f);
		menuAnim.SetTrigger ("KancilMati");
		GameOverFirstBtn.Select ();
		
	}

}
