using UnityEngine;

public class MoveCamera : MonoBehaviour {
	public GameObject objectBall;
	private Vector3 cameraDistance;

	// Use this for initialization
	void Start () {
		// Offset is fixed at Start, so the camera follows position but never rotates.
		cameraDistance = transform.position - objectBall.transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// LateUpdate runs after the ball has moved this frame, avoiding jitter.
	/// </summary>
	void LateUpdate(){
		transform.position = objectBall.transform.position + cameraDistance;
	}
}
