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
        GeralGame.GoToLastPlayedLevel();
    }

    public void GoToMenu() {
        SceneManager.LoadScene("Menu");
    }

    public void Continue(GameObject player) {
        player.GetComponent<Player>().Life = 1;
        SceneManager.UnloadSceneAsync("Game Over");
    }
}
