using UnityEngine;
using UnityEngine.UI;

public class GetBestRecord : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Keyed by build index, not scene name; a missing key reads as 0.
		string level = UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex.ToString();

		Text texto = GetComponent<Text>();
		// Appends, so the label's existing text stays as a prefix.
		texto.text += " " + PlayerPrefs.GetFloat(Prefs.LevelBestRecord + level).ToString();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
