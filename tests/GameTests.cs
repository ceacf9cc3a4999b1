using System;
using System.IO;
using System.Linq;
using admob;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the scenes that example/ registers, with its commands.
public class GameTests
{
	public GameTests()
	{
		PlayerPrefs.DeleteAll();
		Host.Hold();
		Program.Register();
		// An interstitial left loaded by an earlier test is used up.
		if (Admob.Instance().isInterstitialReady())
			Admob.Instance().showInterstitial();
	}

	static void Play(string scene)
	{
		// The load is queued and runs at the end of the first of three frames. The second frame
		// gives the new behaviours Awake and Start, and the third is an ordinary frame.
		SceneManager.LoadScene(scene);
		Program.Run("wait 3");
	}

	static void LoseAllLives()
	{
		// Three one-frame presses of p, the key the hazard test shows costing one life each.
		for (int i = 0; i < 3; i++)
			Program.Run("press p");
	}

	static GameObject Ball => GameObject.FindWithTag("Player");

	static string Scene => SceneManager.GetActiveScene().name;

	/// <summary>
	/// Throws if no object in play has that name.
	/// </summary>
	static string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;

	[Fact]
	public void MenuOpensUnlockedStagesAndShowsTheOthersLocked()
	{
		PlayerPrefs.SetInt(Prefs.UnlockedLevel, 2);
		Play("Menu");
		// Only Text components in play count, so the prefab's own label is left out. With
		// UnlockedLevel 2 and maxLevel 3 this gives two labelled buttons and one locked copy.
		Assert.Equal(new[] { "1", "2" }, Object.FindObjectsOfType<Text>().Select(t => t.text));
		Assert.Single(Object.FindObjectsOfType<GameObject>(), o => o.name == "Locked(Clone)");
		Program.Run("click 2");
		Assert.Equal("Phase2", Scene);
	}

	[Fact]
	public void ArrowKeysRollTheBallAndTheCameraFollows()
	{
		Play("Phase1");
		Program.Run("press right 20");
		Vector3 ball = Ball.transform.position;
		Assert.True(ball.x > 0 && ball.z == 0);
		Assert.Equal(3, Ball.GetComponent<Player>().Life);
		// Compared as strings, so both sides are rounded to one decimal; the offset is the
		// camera's start at (0, 10, -10).
		Assert.Equal((ball + new Vector3(0, 10, -10)).ToString(), GameObject.Find("Camera").transform.position.ToString());
	}

	[Fact]
	public void OnScreenStickRollsTheBall()
	{
		Play("Phase1");
		Program.Run("stick -1 0 20");
		Assert.True(Ball.transform.position.x < 0);
	}

	[Fact]
	public void CollectedItemLeavesAnEffectThatGoesAfterItsDelay()
	{
		Play("Phase1");
		Program.Run("press right 35");
		Assert.Null(GameObject.Find("Item"));
		// The item sat at x 3, and its effect appears where the item was.
		Assert.Equal(new Vector3(3, 0, 0), GameObject.Find("ItemEffect(Clone)").transform.position);
		Program.Run("press left 35");
		// The effect appeared within the first 35 frames. The 35 + 30 frames since then, at 0.02 s
		// each, make at least 1.3 s, which is past its delay of 1.
		Program.Run("wait 30");
		Assert.Equal("Phase1", Scene);
		Assert.Null(GameObject.Find("ItemEffect(Clone)"));
	}

	[Fact]
	public void HazardsAndKeyPCostALifeAndCheckpointsSetTheRespawn()
	{
		Play("Phase1");
		GameObject checkpoint = GameObject.Find("Checkpoint");
		checkpoint.tag = Tags.OverObject;
		Assert.True(GameObject.Find("lblSavePoint").transform.eulerAngles.y > 0);
		// Holding down heads for the spike at z -3. The loss puts the ball back at the origin and
		// removes the third heart.
		Program.Run("press down 32");
		Assert.Equal(2, Ball.GetComponent<Player>().Life);
		Assert.Equal(Vector3.zero, Ball.transform.position);
		Assert.Null(GameObject.Find("Life3"));
		Program.Run("wait 5");
		Assert.Single(Object.FindObjectsOfType<GameObject>(), o => o.name == "HeartEffect(Clone)");
		Assert.True(GameObject.Find("Life1").transform.eulerAngles.y > 0);
		// Right for 50 frames reaches the checkpoint at x 6, which hides itself and becomes the
		// point the next loss respawns at.
		Program.Run("press right 50");
		Assert.False(checkpoint.activeSelf);
		Assert.Equal(2, Ball.GetComponent<Player>().Life);
		Program.Run("press p");
		Assert.Equal(1, Ball.GetComponent<Player>().Life);
		Assert.Equal(checkpoint.transform.position, Ball.transform.position);
		Assert.Equal(Vector3.zero, Ball.GetComponent<Rigidbody>().velocity);
		Assert.Null(GameObject.Find("Life2"));
	}

	[Fact]
	public void LastLifeLostShowsTheLoadedAdAndGameOverAndStopsPlay()
	{
		Play("Phase1");
		// The stage loaded this ad itself, since the constructor used up any earlier one.
		Assert.True(Admob.Instance().isInterstitialReady());
		LoseAllLives();
		Assert.False(Admob.Instance().isInterstitialReady());
		Assert.Equal("Phase1", Scene);
		Assert.NotNull(GameObject.Find("btnRetry"));
		string time = Text("Timer");
		Program.Run("press right 10");
		Assert.Equal(Vector3.zero, Ball.transform.position);
		// The ball stays at the origin and the timer text is unchanged, so play has stopped.
		Assert.Equal(time, Text("Timer"));
	}

	[Fact]
	public void ContinueGivesOneLifeBackAndPlayGoesOn()
	{
		Play("Phase1");
		LoseAllLives();
		Program.Run("click btnContinue");
		Assert.Equal(1, Ball.GetComponent<Player>().Life);
		Assert.Null(GameObject.Find("GameOver"));
		Program.Run("press right 10");
		Assert.True(Ball.transform.position.x > 0);
	}

	[Fact]
	public void GameOverRetriesTheStagePlayedOrGoesToTheMenu()
	{
		Play("Phase2");
		LoseAllLives();
		Program.Run("click btnRetry");
		Assert.Equal("Phase2", Scene);
		Assert.Equal(3, Ball.GetComponent<Player>().Life);
		Program.Run("wait 2");
		LoseAllLives();
		// The stage has a btnMenu too, and "click btnMenu" could reach that one first. The
		// game-over button is found by its ActiveIfHasScene instead.
		Object.FindObjectsOfType<ActiveIfHasScene>().Single().GetComponent<Button>().onClick.Invoke();
		Program.Run("wait 1");
		Assert.Equal("Menu", Scene);
	}

	[Fact]
	public void ObjectNamingAnUnknownSceneIsHidden()
	{
		Play("Menu");
		ActiveIfHasScene known = new GameObject("Known").AddComponent<ActiveIfHasScene>(), unknown = new GameObject("Unknown").AddComponent<ActiveIfHasScene>();
		// Result is a registered scene and Nowhere is not; the next frame starts both behaviours.
		known.sceneName = "Result";
		unknown.sceneName = "Nowhere";
		Program.Run("wait 1");
		Assert.True(known.gameObject.activeSelf);
		Assert.False(unknown.gameObject.activeSelf);
	}

	[Fact]
	public void PitReloadsTheStageOnlyForItsTag()
	{
		Play("Phase1");
		GameObject ball = Ball;
		Program.Run("press up 40");
		// The pit at z 3 catches the Player-tagged ball and the stage reloads. The old ball
		// therefore compares equal to null while a new one is in play.
		Assert.True(ball == null && Ball != null);
		Play("Phase1");
		GameObject.Find("Pit").GetComponent<ContactOver>().gameOverTag = "Item";
		ball = Ball;
		Program.Run("press up 40");
		// With the tag set to Item, the ball passes through the pit and ends beyond z 3.
		Assert.True(ball != null && ball.transform.position.z > 3);
	}

	[Fact]
	public void TimerCountsWithThreeDecimals()
	{
		Play("Phase1");
		float start = float.Parse(Text("Timer"));
		Program.Run("wait 10");
		Assert.Matches(@"^\d+\.\d{3}$", Text("Timer"));
		// Ten frames add 10 × 0.02 = 0.2 s, checked to three decimals.
		Assert.Equal(start + 10 * Time.deltaTime, float.Parse(Text("Timer")), 3);
	}

	[Fact]
	public void FinishingAStageSavesItAndNeverRelocks()
	{
		Play("Phase1");
		// Holding right heads for the goal at x 12, but Result comes only after the 60-frame wait.
		Program.Run("press right 40");
		Assert.Equal("Phase1", Scene);
		Program.Run("wait 60");
		Assert.Equal("Result", Scene);
		Assert.Equal(2, PlayerPrefs.GetInt(Prefs.UnlockedLevel));
		Assert.Equal(1, PlayerPrefs.GetInt(Prefs.LastPlayedLevel));
		Assert.Equal("Phase2", PlayerPrefs.GetString(Prefs.NextLevel));
		Assert.True(PlayerPrefs.GetFloat(Prefs.LastPlayedTime) > 1);
		// A higher saved unlock must survive a second finish of stage 1; space takes Phase1 to
		// Result here, as the next assertion shows.
		PlayerPrefs.SetInt(Prefs.UnlockedLevel, 3);
		Play("Phase1");
		Program.Run("press space");
		Assert.Equal("Result", Scene);
		Assert.Equal(3, PlayerPrefs.GetInt(Prefs.UnlockedLevel));
	}

	[Fact]
	public void ResultKeepsTheBestRecordAndOpensTheNextStage()
	{
		// The key is LevelBestRecord with build index 1 appended. A best of 0.01 s is not beaten,
		// so no new record shows.
		PlayerPrefs.SetFloat(Prefs.LevelBestRecord + 1, 0.01f);
		Play("Phase1");
		Program.Run("press space");
		Program.Run("wait 1");
		Assert.Equal("Your time: " + PlayerPrefs.GetFloat(Prefs.LastPlayedTime), Text("YourTime"));
		Assert.Equal("Best record: 0.01", Text("BestRecord"));
		Assert.Null(GameObject.Find("lblNewRecord"));
		// A best of 100 is beaten, so the run's time replaces it and lblNewRecord appears.
		PlayerPrefs.SetFloat(Prefs.LevelBestRecord + 1, 100);
		Play("Phase1");
		Program.Run("press space");
		Program.Run("wait 1");
		Assert.Equal(PlayerPrefs.GetFloat(Prefs.LastPlayedTime), PlayerPrefs.GetFloat(Prefs.LevelBestRecord + 1));
		Assert.NotNull(GameObject.Find("lblNewRecord"));
		Program.Run("click btnNextStage");
		Assert.Equal("Phase2", Scene);
	}

	[Fact]
	public void StageShowsItsBestRecord()
	{
		PlayerPrefs.SetFloat(Prefs.LevelBestRecord + 1, 1.5f);
		Play("Phase1");
		Assert.Equal("Best 1.5", Text("BestRecord"));
	}

	[Fact]
	public void StageButtonsRestartAndGoToTheMenu()
	{
		Play("Phase1");
		GameObject ball = Ball;
		Program.Run("click btnRestart");
		// The reload destroyed the old ball, so it compares equal to null.
		Assert.True(ball == null && Scene == "Phase1");
		Program.Run("click btnMenu");
		Assert.Equal("Menu", Scene);
		Play("Result");
		Program.Run("click btnMenu");
		Assert.Equal("Menu", Scene);
	}

	[Fact]
	public void TemplateLoadsWithTheStageAndKeyFErasesProgress()
	{
		Play("Phase1");
		Assert.NotNull(GameObject.Find("Template"));
		Assert.Equal("Phase1", PlayerPrefs.GetString(Prefs.LastPlayedLevel));
		Program.Run("press f");
		// Erased progress reads back as GetString's default, the empty string.
		Assert.Equal("", PlayerPrefs.GetString(Prefs.LastPlayedLevel));
	}

	[Fact]
	public void ObjectRotateSpinsAndPrintsItsVector()
	{
		Play("Menu");
		Transform logo = GameObject.Find("Logo").transform;
		float turned = logo.eulerAngles.y;
		TextWriter console = Console.Out;
		var output = new StringWriter();
		// Output is captured for two frames, and Console.Out is restored before asserting. Each
		// frame turns the logo by yRotate 1 and prints a vector, formatted with one decimal by
		// Vector3.ToString.
		Console.SetOut(output);
		Program.Run("wait 2");
		Console.SetOut(console);
		Assert.Equal(turned + 2, logo.eulerAngles.y);
		Assert.Equal("(0.0, 1.0, 0.0)\n(0.0, 1.0, 0.0)\n", output.ToString());
	}
}
