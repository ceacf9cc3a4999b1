/*
 * Fills this object with level buttons 1 to maxLevel: clickable up to the saved unlocked level,
 * disabled beyond it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Menu : MonoBehaviour {
	public GameObject stageButton;
	public GameObject disableStageButton;
	public int maxLevel;

	private GameObject grid;

	// Use this for initialization
	void Start () {
		createButtons ();
	}

	void createButtons(){
		int actualLevel = PlayerPrefs.GetInt(Prefs.UnlockedLevel, 1);

		grid = this.gameObject;

		for (int _i = 1; _i <= maxLevel; _i++) {
			GameObject levelBrick;

			if (actualLevel >= _i) {
				levelBrick = Instantiate (stageButton);
				// Copy per iteration so each listener loads its own level, not the loop's final
				// value.
				int i = _i;
			
				levelBrick.GetComponentInChildren<Text>().text = _i.ToString();
				levelBrick.GetComponent<Button>().onClick.AddListener(()=> GeralGame.GoToLevel (i));
			} else {
				levelBrick = Instantiate (disableStageButton);
			}

			// False keeps the button's local layout rather than its world position.
			levelBrick.transform.SetParent(grid.transform, false);
		}
	}
}
