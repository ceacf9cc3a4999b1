using UnityEngine;
using UnityEngine.SceneManagement;

public class GameOver : MonoBehaviour {

    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {

    }
    public void GoToLastPlayedLevel() {
        // Loads by build index as saved by Timer.On_PlayerWin; if never saved, GetInt returns 0.
        SceneManager.LoadScene(PlayerPrefs.GetInt(Prefs.LastPlayedLevel));
    }

    public void GoToMenu() {
        SceneManager.LoadScene("Menu");
    }

    public void Continue(GameObject player) {
    }
}
