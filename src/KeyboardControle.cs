/*
 * Pushes a Rigidbody on the XZ plane from the input axes each physics step; Player also calls the
 * static Move.
 */
using UnityEngine;

public class KeyboardControle : MonoBehaviour {
    private Rigidbody rb;
    public float velocity = 1f;

    // Use this for initialization
    void Start()
    {
        rb = GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        Move(rb, velocity);
    }

    public static void Move(Rigidbody rb, float velocity = 1f)
    {
        float moveHorizontal = Input.GetAxis("Horizontal");
        float moveVertical = Input.GetAxis("Vertical");

        Vector3 movimento = new Vector3(moveHorizontal, 0.0f, moveVertical);

        // Axis values stay in -1..1, so force per axis is at most velocity.
        rb.AddForce(movimento * velocity);
    }
}
