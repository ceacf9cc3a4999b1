using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Timer : MonoBehaviour {

    private Text textLabel;
    public GameObject player;

    private float time;

	// Use this for initialization
	void Start () {
        textLabel = GetComponent<Text>();
        // Starts from one frame's delta rather than zero.
        time = Time.deltaTime;
    }
	
	// Update is called once per frame
	void Update () {
        // Time is running until the player dies.
        if (player.GetComponent<Player>().Life > 0) {
            // The label shows the value before this frame's delta is added, so it trails by one
            // frame.
            textLabel.text = time.ToString("n3");
            time += Time.deltaTime;
        }
    }

    public void On_PlayerWin() {
        // Stores the time and level of the current run.
        int currentLevel = SceneManager.GetActiveScene().buildIndex;
        // Parses the label, so the saved time is the three-decimal display value, not the raw
        // counter.
        float currentRecord = float.Parse(GetComponent<Text>().text);

        PlayerPrefs.SetInt(Prefs.LastPlayedLevel, currentLevel);
        PlayerPrefs.SetFloat(Prefs.LastPlayedTime, currentRecord);
        // The next stage name comes from the object tagged Player.
        PlayerPrefs.SetString(Prefs.NextLevel, GameObject.FindWithTag("Player").GetComponent<ContactToPhase>().phaseName);

        SceneManager.LoadScene(Levels.Result);
    }
}
