/*
 * Shows the last run's result by reading level, time and next stage from PlayerPrefs, saving any
 * new best time, filling the labels and wiring the next-stage button.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SetResultScene : MonoBehaviour {

    float time;
    float bestRecord;
    int level;
    string nextStage;


    // Use this for initialization
    void Start () {

        level = PlayerPrefs.GetInt(Prefs.LastPlayedLevel);
        time = PlayerPrefs.GetFloat(Prefs.LastPlayedTime);
        bestRecord = PlayerPrefs.GetFloat(Prefs.LevelBestRecord + level);
        nextStage = PlayerPrefs.GetString(Prefs.NextLevel);

        // A stored best of 0 counts as no record yet, so any time is new; e.g. best 0 with time
        // 12.5 saves 12.5.
        GameObject.Find("lblNewRecord").SetActive(time < bestRecord || bestRecord == 0);

        if(time < bestRecord || bestRecord == 0) {
            bestRecord = time;
            PlayerPrefs.SetFloat(Prefs.LevelBestRecord + level, bestRecord);
        }

        Text lblYourTime = GameObject.Find("YourTime").GetComponent<Text>();
        // Appends the values to each label's existing text instead of replacing it.
        lblYourTime.text += time;
        Text lblBestRecord = GameObject.Find("BestRecord").GetComponent<Text>();
        lblBestRecord.text += bestRecord;

        Button btnNextStage = GameObject.Find("btnNextStage").GetComponent<Button>();
        btnNextStage.onClick.AddListener(ToStage);
	}

    void ToStage () {
        SceneManager.LoadScene(nextStage);
    }
}
