using UnityEngine;

public class ActiveIfHasScene : MonoBehaviour {
	public string sceneName;

	// Use this for initialization
	void Start () {
		// An empty sceneName makes Start return without doing anything.
		if (sceneName == string.Empty) {
			return;
		}
		gameObject.SetActive (Application.CanStreamedLevelBeLoaded (sceneName));
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
