/*
 * Sets a random leftward speed between minSpeed and maxSpeed once, and the Rigidbody2D keeps it.
 */
using UnityEngine;

public class Bird : MonoBehaviour {

    float randSpeed;
    public float minSpeed = 4f;
    public float maxSpeed = 12f;

    public float destroyPoint = -10f;

    void Start ()
    {
        randSpeed = Random.Range(minSpeed, maxSpeed);
        GetComponent<Rigidbody2D>().velocity = new Vector2(-randSpeed, 0f);
	}
	
    void Update ()
    {

    }
}
