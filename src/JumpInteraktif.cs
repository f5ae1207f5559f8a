using UnityEngine;

public class JumpInteraktif : MonoBehaviour
{

    /// <summary>
    /// True while the player is dropping through. It is cleared when GroundCheck or the player
    /// leaves the trigger.
    /// </summary>
    public bool getDown;


    private bool lagiDidalem;
    private Collider2D CollideObj;

    /// <summary>
    /// Name : OnEnable
    /// Desc : from the update function where the function is called each frame
    ///        the onEnable function will be called only once when the script is called.
    ///        here onEnable is used to subscribe the event onGroundDown from player.
    /// </summary>
    void OnEnable()
    {
        // The event is static, so OnDisable must unsubscribe or the publisher keeps calling this
        // instance.
        PlayerController.onGroundDown += GroundDown;
    }

    void OnDisable()
    {
        PlayerController.onGroundDown -= GroundDown;
    }

    void OnTriggerStay2D(Collider2D ColliderStay)
    {

        if (ColliderStay.gameObject.tag == "GroundCheck")
        {
            // Stored so that GroundDown, which is raised outside the trigger callbacks, knows the
            // player is over this platform.
            CollideObj = ColliderStay;

            // get the value of directional keyboard to go down using the "down" arrow
            float nilaiPanahbawah = Input.GetAxis("Vertical");

            if (nilaiPanahbawah < 0)
            {
                //then the kncil will not collide with the object if the object tag is groundcheck.
                getDown = true;
                IgnoreCollisionPlayer();

            }
        }

        // This runs after the down check, so a press in the same frame keeps collision ignored.
        if (ColliderStay.gameObject.tag == "GroundCheck" && getDown == false)
        {
            //then the kncil will collide to the object if the object tag is groundcheck.
            ResetIgnoreCollisionPlayer();
            lagiDidalem = true;
        }
        else if (ColliderStay.gameObject.tag == "GroundCheck" && getDown == true)
        {
            IgnoreCollisionPlayer();
        }
    }

    private void GroundDown()
    {

        if (CollideObj != null)
        {
            Debug.Log("GroundDown");

            if (CollideObj.gameObject.tag == "GroundCheck")
            {
                getDown = true;

                IgnoreCollisionPlayer();

            }
        }
    }

    void OnTriggerEnter2D(Collider2D ColliderStay)
    {
        if (ColliderStay.gameObject.tag == "GroundCheck" && getDown == false)
        {
            //then the kncil will collide to the object if the object tag is groundcheck.
            ResetIgnoreCollisionPlayer();
            lagiDidalem = true;
        }
        else if (ColliderStay.gameObject.tag == "GroundCheck" && getDown == true)
        {
            IgnoreCollisionPlayer();
        }
    }

    void OnTriggerExit2D(Collider2D ColliderStay)
    {
        if (ColliderStay.gameObject.tag == "GroundCheck" || ColliderStay.gameObject.tag == "Player")
        {
            CollideObj = null;

            getDown = false;
            lagiDidalem = false;
        }

    }

    void Start()
    {
        // The platform is passable by default. Collision is restored only while GroundCheck is
        // inside the trigger and not dropping.
        IgnoreCollisionPlayer();
    }

    public void IgnoreCollisionPlayer()
    {
        GameObject gameObjectPlayer = GameObject.FindGameObjectWithTag("Player");

        if (gameObjectPlayer != null)
        {

            Collider2D Player = gameObjectPlayer.GetComponent<Collider2D>();
            // Acts on the first Collider2D found on the parent or its children.
            Physics2D.IgnoreCollision(gameObject.transform.parent.GetComponentInChildren<Collider2D>(), Player, true);
        }

    }

    public void ResetIgnoreCollisionPlayer()
    {
        GameObject gameObjectPlayer = GameObject.FindGameObjectWithTag("Player");
        // Assumes an object tagged Player exists.
        Collider2D Player = gameObjectPlayer.GetComponent<Collider2D>();
        Physics2D.IgnoreCollision(gameObject.transform.parent.GetComponentInChildren<Collider2D>(), Player, false);
    }

    void Update()
    {
        // Collision is ignored again every frame while nothing is inside, so the platform never
        // blocks the player from below.
        if (lagiDidalem == false)
        {
            IgnoreCollisionPlayer();
        }
    }

    void LateUpdate()
    {

    }

}
