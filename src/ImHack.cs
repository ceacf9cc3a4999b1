using UnityEngine;

public class ImHack : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown("f"))
        {
            // The F key erases every saved key, including unlocked stages and records.
            PlayerPrefs.DeleteAll();

            print("Removed PlayerPrefs");
        }
    }
}
