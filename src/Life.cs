using UnityEngine;

public class Life : MonoBehaviour {
	public GameObject dyingParticleEffext;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Turns 0.5 degrees per frame, so spin speed follows frame rate.
		transform.Rotate (new Vector3(0, 0.5f, 0));
	}

	/// <summary>
	/// Only spawns the effect; LifeBar destroys this object.
	/// </summary>
	public void Die(){
		if (dyingParticleEffext != null) {
			GameObject particleDyingEffext = Instantiate (dyingParticleEffext);
			particleDyingEffext.transform.position = transform.position;
		}
	}
}
