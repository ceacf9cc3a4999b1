using UnityEngine;

public class ObjectRotate : MonoBehaviour {
	public float xRotate;
	public float yRotate;
	public float zRotate;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Degrees per frame about each axis; the vector is printed every frame.
		Vector3 to = new Vector3(xRotate, yRotate, zRotate);
		print (to);
		transform.Rotate (to);
	}
}
