/*
 * Each physics step, pushes the Rigidbody with a force from the Horizontal and Vertical input
 * axes, scaled by velocity.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class VirtualJoystickControle : MonoBehaviour {

    public float velocity = 1f;
    Rigidbody rb;

    // Use this for initialization
    void Start () {
        rb = GetComponent<Rigidbody>();
    }
	
	// Update is called once per frame
	void FixedUpdate () {
        Move(rb, velocity);
	}

    public static void Move (Rigidbody rb, float velocity = 1.0f) {
        
        float horizontal = CrossPlatformInputManager.GetAxis("Horizontal");
        float vertical = CrossPlatformInputManager.GetAxis("Vertical");
        // Vertical input drives world Z, so the force is flat; e.g. axes (0.5, 1) and velocity 2
        // give (1, 0, 2).
        Vector3 forward = new Vector3(horizontal, 0, vertical);

        rb.AddForce(forward * velocity);
    }
}
