using UnityEngine;

/// <summary>
/// Flag holder on the player's root. Semak sets lagiBersamaSemak, and Pemburu reads it to pause the
/// patrol and the spot mark.
/// </summary>
public class SemakKancil : MonoBehaviour
{

	public bool lagiBersamaSemak;					// bool lagiBersamaSemak
	public bool lagiDiBelakang;						// bool lagiDiBelakang

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
