using UnityEngine;

/// <summary>
/// Semak fetches this from its own object when semakPojok is ticked. Its fields are only set in the
/// Inspector.
/// </summary>
public class SemakPojok : MonoBehaviour
{
	
	private Semak semak;					// tipe Semak
	
	public Badak badak;						// tipe badak
	public GameObject Player;				// tipe GameObject Player
	public SmoothFollowCamera2D cameras;	// tipe SmoothFollowCamera
	
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{

	}
}
