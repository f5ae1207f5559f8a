/*
 * Switches the player between two ground layers through one shared static flag. While a collider
 * tagged Player stays in this trigger, up input sets DiAtas and down input clears it. Update
 * applies the flag every frame: it chooses which collider is solid, which arrow sprite shows, and
 * whether the player ignores two other colliders. The sprite is tinted while anything stays in the
 * trigger.
 */
using UnityEngine;

public class BW_pindahground : MonoBehaviour {

    public Collider2D GroundCollider;

    public Sprite SpritePanahDatar, SpritePanahNaik;

    /// <summary>
    /// Static, so every instance shares one value, and each instance's Start resets it to false.
    /// </summary>
    public static bool DiAtas;
    public Collider2D DisableCollAtas;
    public Collider2D playerCollider;
    public Collider2D TebingJatohCollider;
    public Collider2D DisableCollPohon;

    public Color ColorHigligted;

    void Start ()
    {
        DiAtas = false;
	}
	
	// Update is called once per frame
	void Update () {
	
        // This runs each frame, not only when DiAtas changes, so colliders, sprite and ignores
        // follow the flag from the next frame on.
        if (DiAtas == true)
        {
            GroundCollider.isTrigger = false;
            DisableCollAtas.isTrigger = true;

            gameObject.GetComponent<SpriteRenderer>().sprite = SpritePanahNaik;

            Physics2D.IgnoreCollision(TebingJatohCollider, playerCollider, true);
            Physics2D.IgnoreCollision(DisableCollPohon, playerCollider, true);
        }
        else
        {
            GroundCollider.isTrigger = true;
            DisableCollAtas.isTrigger = false;

            gameObject.GetComponent<SpriteRenderer>().sprite = SpritePanahDatar;

            Physics2D.IgnoreCollision(TebingJatohCollider, playerCollider, false);
            Physics2D.IgnoreCollision(DisableCollPohon, playerCollider, false);
        }

    }

    void OnTriggerStay2D(Collider2D ColliderStay)
    {

        gameObject.GetComponent<SpriteRenderer>().color = ColorHigligted;

        float nilaiNaikKeyboard = Input.GetAxis("Vertical");
        float nilaiNaikTouchPad = ETCInput.GetAxis("VerticalLeft");

        // Keyboard reacts to any nonzero axis, touch only beyond 0.1 either way; otherwise DiAtas
        // keeps its value (keyboard 0, touch 0.05 changes nothing).
        if ((ColliderStay.gameObject.tag == "Player" && nilaiNaikKeyboard > 0) || (ColliderStay.gameObject.tag == "Player" && nilaiNaikTouchPad > 0.1f))
        {
            DiAtas = true;
        }
        else if ((ColliderStay.gameObject.tag == "Player" && nilaiNaikKeyboard < 0) || (ColliderStay.gameObject.tag == "Player" && nilaiNaikTouchPad <-0.1f))
        {
            DiAtas = false;
        }
    }

    /// <summary>
    /// With no parameter, any collider leaving resets the tint, even while a Player still stays
    /// inside.
    /// </summary>
    void OnTriggerExit2D()
    {
        gameObject.GetComponent<SpriteRenderer>().color = Color.white;
    }

}
