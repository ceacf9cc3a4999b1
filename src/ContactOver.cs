using UnityEngine;
using UnityEngine.SceneManagement;

public class ContactOver : MonoBehaviour {
	public string gameOverTag;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter(Collider colliderObject){
		if (colliderObject.CompareTag (gameOverTag)) {
			restart ();
		}
	}

	/// <summary>
	/// Reloads the active scene by name, so every object returns to its initial state.
	/// </summary>
	void restart(){
		SceneManager.LoadScene (SceneManager.GetActiveScene().name);
	}

}
