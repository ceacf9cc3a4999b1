using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadSceneTemplate : MonoBehaviour {
	public string[] templateScenes;

	// Use this for initialization
	void Awake () {

		// Array order is load order; additive loading keeps the current scene open.
		foreach (string sceneName in templateScenes) {
			SceneManager.LoadScene (sceneName, LoadSceneMode.Additive);
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
