using UnityEngine;

public class DestroyObject : MonoBehaviour {
	public float destroyDelay;

	// Use this for initialization
	void Start () {
		// Invoke counts scaled time, so a paused game delays the destruction.
		Invoke("ApagaObjeto", destroyDelay);
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void ApagaObjeto(){
		Destroy(this.gameObject);
	}
}
