/*
 * Scene navigation helpers that reload the active scene, remember it in PlayerPrefs, return to it,
 * or load Menu or a PhaseN scene by number.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GeralGame : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void RestartLevel(){
		SceneManager.LoadScene (SceneManager.GetActiveScene().name);
	}

	public static void SaveActualLevelAsLastPlayedLevel(){
		PlayerPrefs.SetString (Prefs.LastPlayedLevel, SceneManager.GetActiveScene().name);
	}

	public static void GoToLastPlayedLevel(){
		SceneManager.LoadScene(PlayerPrefs.GetString(Prefs.LastPlayedLevel));
	}

	public static void GoToMenu(){
		SceneManager.LoadScene("Menu");
	}

	public static void GoToLevel(int level){
		// Level 2 loads scene Phase2, the naming ContactToPhase parses back.
		SceneManager.LoadScene(string.Format("Phase{0}",level));
	}


}
