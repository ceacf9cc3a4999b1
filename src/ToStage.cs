using UnityEngine;
using UnityEngine.SceneManagement;

public class ToStage : MonoBehaviour {

	// Use this for initialization
	void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
	    
	}

    /// <summary>
    /// Takes the stage as a string so a UI button event can pass the scene name.
    /// </summary>
    public void GoToStage (string stageName) {
        SceneManager.LoadScene(stageName);
    }
}
