/*
 * Moves the object by hand: Update stores horizontal input scaled by frame time, and LateUpdate
 * adds it and gravity to a speed that becomes each frame's translation.
 */
using UnityEngine;

public class KancilController : MonoBehaviour
{
    public float onGroundSpeed;
    public float onAirSpeed;
    public float gravity;

    Vector2 _speed;
    Vector2 _newPosition;

    float _horizontalMove;

    Transform _transform;

    // Use this for initialization
    void Start ()
    {
        _transform = transform;
    }

    void Update()
    {
        _horizontalMove = Input.GetAxis("Horizontal");
        _horizontalMove *= Time.deltaTime;
    }

    // Update is called once per frame
    void LateUpdate ()
    {
        // _horizontalMove already includes deltaTime, so x speed grows by input times deltaTime
        // times onGroundSpeed per frame and nothing reduces it.
        _speed.x += _horizontalMove * onGroundSpeed;
        _speed.y += gravity * Time.deltaTime;

        _newPosition = _speed * Time.deltaTime;

        _transform.Translate(_newPosition);

        if (Time.deltaTime > 0)
        {
            // This recovers the same speed from the displacement; the guard skips dividing by zero
            // when deltaTime is 0.
            _speed = _newPosition / Time.deltaTime;
        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        Debug.Log(col.name);
    }
}
