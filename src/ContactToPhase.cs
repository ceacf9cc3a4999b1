/*
 * Ends a level when a trigger with one of contactTags is entered: it raises the saved unlocked
 * level, then broadcasts On_PlayerWin under the RootElement object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ContactToPhase : MonoBehaviour {
	public string[] contactTags;
	public string phaseName;

	void Start () {
		
	}
	
	void Update () {
		if (Input.GetKey ("space")) {
			Win();
		}
	}

	void OnTriggerEnter(Collider colliderObject){
		foreach (string tag in contactTags) {
			if(colliderObject.CompareTag(tag)){
				Win();
				return;
			}
		}
	}

	void Win(){
		UnlockLevel ();
		GameObject.FindWithTag ("RootElement").BroadcastMessage ("On_PlayerWin", SendMessageOptions.DontRequireReceiver);
	}

	void UnlockLevel(){
		int unlockedLevel = PlayerPrefs.GetInt (Prefs.UnlockedLevel, 1);
		// Scene Phase3 gives 3, so 4 is saved; only raising the value keeps replays from relocking
		// levels.
		int actualLevel = int.Parse (SceneManager.GetActiveScene ().name.Replace ("Phase", string.Empty));
		int nextLevel = actualLevel + 1;

		if (nextLevel > unlockedLevel) {
			PlayerPrefs.SetInt (Prefs.UnlockedLevel, nextLevel);
		}
	}
}
