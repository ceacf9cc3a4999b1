// The start: does Unity's part for the game in src/ (registers the build's scenes, creates their objects
// in code, runs the frames), loads Menu and plays from commands on standard input, one a line.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using Object = UnityEngine.Object;

/// <summary>
/// Drives the game from text. Main registers the scenes and queues Menu. It then runs two frames,
/// so Menu's objects are created and then started. After that, each line of standard input becomes
/// held keys, stick axes, a wait, a button click or a printout of the scene. Each scene is built in
/// code by a method passed to Host.Build, which calls it when that scene loads. Register must set
/// the static prefab fields before any of those methods runs. The three phases are built by Stage
/// alike and differ only in the phaseName given to the ball's ContactToPhase.
/// </summary>
public static class Program
{
	static GameObject stageButton, lockedButton, itemEffect, heartEffect;

	public static void Main()
	{
		Register();
		SceneManager.LoadScene("Menu");
		// The first frame runs the queued load at its end. The second frame is needed for the new
		// behaviours to get Awake and Start.
		Frames(2);
		for (string line; (line = Console.ReadLine()) != null;)
		{
			try
			{
				Run(line);
			}
			catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException)
			{
				// A missing word or a number that will not parse lands here instead of ending the
				// loop. An empty line splits into no words, so words[0] throws as well.
				Console.WriteLine("Unknown command: " + line);
			}
		}
	}

	/// <summary>Runs one command line; an unknown command or button prints a line that says so.</summary>
	public static void Run(string line)
	{
		// Runs of spaces give no empty words, so "press  right" still has right as words[1].
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words[0])
		{
			case "press":
				// Keys stay held for the given number of frames, one by default, and are seen as
				// just pressed only in the first of them. Hold() with no keys then releases them
				// all.
				Host.Hold(words[1]);
				Frames(words.Length > 2 ? int.Parse(words[2]) : 1);
				Host.Hold();
				break;
			case "stick":
				CrossPlatformInputManager.SetAxis("Horizontal", float.Parse(words[1]));
				CrossPlatformInputManager.SetAxis("Vertical", float.Parse(words[2]));
				Frames(words.Length > 3 ? int.Parse(words[3]) : 1);
				// Both axes go back to zero afterwards, so a stick push lasts only its frames.
				CrossPlatformInputManager.SetAxis("Horizontal", 0);
				CrossPlatformInputManager.SetAxis("Vertical", 0);
				break;
			case "wait":
				Frames(int.Parse(words[1]));
				break;
			case "click":
				// Only buttons in play are searched, meaning active, not destroyed and not
				// prefabs. The first one wins if its object name or the first Text beneath it
				// equals the word, so "click 2" reaches a stage button by its label.
				Button button = Object.FindObjectsOfType<Button>().FirstOrDefault(b => b.gameObject.name == words[1] || b.gameObject.GetComponentInChildren<Text>()?.text == words[1]);
				if (button == null)
				{
					Console.WriteLine("No button " + words[1]);
					break;
				}
				button.onClick.Invoke();
				// A click that loads a scene only queues the load; this frame carries it out.
				Host.Frame();
				break;
			case "show":
				Console.WriteLine("Scene: " + SceneManager.GetActiveScene().name);
				// Scenes without a ball, such as Menu, print no ball line.
				GameObject ball = GameObject.FindWithTag("Player");
				if (ball != null)
					Console.WriteLine($"Ball at {ball.transform.position}, Life {ball.GetComponent<Player>().Life}");
				foreach (GameObject shown in Object.FindObjectsOfType<GameObject>())
					Console.WriteLine(shown.GetComponent<Text>() is Text text ? $"  {shown.name}: {text.text}" : "  " + shown.name);
				break;
			default:
				Console.WriteLine("Unknown command: " + words[0]);
				break;
		}
	}

	static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
			Host.Frame();
	}

	/// <summary>Registers the build's scenes in order (Menu, Phase1, Phase2, Phase3, Result, Game Over, Template).</summary>
	public static void Register()
	{
		// The stage button prefab gets a Label child with the Text that its copies show.
		// Host.Prefab marks the child too, so neither is ever in play.
		stageButton = Make("StageButton");
		stageButton.AddComponent<Button>();
		Make("Label", stageButton).AddComponent<Text>();
		Host.Prefab(stageButton);
		lockedButton = Prefab("Locked");
		itemEffect = Prefab("ItemEffect");
		// Both effects remove themselves through DestroyObject after a delay of 1.
		itemEffect.AddComponent<DestroyObject>().destroyDelay = 1;
		heartEffect = Prefab("HeartEffect");
		heartEffect.AddComponent<DestroyObject>().destroyDelay = 1;
		// Scene order sets the build indices, from Menu 0 to Template 6. Each phase's lambda names
		// the scene its ball's ContactToPhase gets, and Phase3 leads back to Menu.
		Host.Build(("Menu", Menu), ("Phase1", () => Stage("Phase2")), ("Phase2", () => Stage("Phase3")), ("Phase3", () => Stage("Menu")),
			("Result", Result), ("Game Over", GameOverScene), ("Template", Template));
	}

	static void Menu()
	{
		Menu menu = Make("Grid").AddComponent<Menu>();
		menu.maxLevel = 3;
		menu.stageButton = stageButton;
		menu.disableStageButton = lockedButton;
		Make("Logo").AddComponent<ObjectRotate>().yRotate = 1;
	}

	static void Stage(string nextStage)
	{
		GameObject root = Make("RootElement");
		root.tag = "RootElement";
		GameObject ball = Make("Ball");
		ball.tag = "Player";
		// The ball is the stage's only Rigidbody, so the host's contact check pairs the ball with
		// each solid and never pairs two solids.
		ball.AddComponent<Rigidbody>();
		ball.AddComponent<Collider>();
		// Solids sit on the axes around the ball's start at the origin: checkpoint at x 6, item at
		// x 3, goal at x 12, spike at z -3 and pit at z 3. Every collider has radius 0.5, so the
		// ball touches a solid when the two centres are less than 1 apart.
		GameObject checkpoint = Solid("Checkpoint", "Untagged", 6, 0);
		checkpoint.AddComponent<Spawn>();
		Make("lblSavePoint", checkpoint);
		ball.AddComponent<Player>().spawnPoints = new[] { checkpoint };
		ball.AddComponent<MoveBall>().particleItem = itemEffect;
		ContactToPhase contact = ball.AddComponent<ContactToPhase>();
		contact.contactTags = new[] { "Finish" };
		contact.phaseName = nextStage;

		GameObject timer = Make("Timer", root);
		timer.AddComponent<Text>();
		timer.AddComponent<Timer>().player = ball;
		GameObject best = Make("BestRecord", root);
		best.AddComponent<Text>().text = "Best";
		best.AddComponent<GetBestRecord>();
		LifeBar lifeBar = Make("LifeBar", root).AddComponent<LifeBar>();
		lifeBar.Player = ball;
		lifeBar.Life1 = Heart("Life1", lifeBar);
		lifeBar.Life2 = Heart("Life2", lifeBar);
		lifeBar.Life3 = Heart("Life3", lifeBar);
		GeralGame geralGame = root.AddComponent<GeralGame>();
		AddButton("btnRestart", root, geralGame.RestartLevel);
		AddButton("btnMenu", root, GeralGame.GoToMenu);

		GameObject camera = Make("Camera");
		// The camera starts 10 up and 10 back from the ball's start; the camera test compares
		// against that offset.
		camera.transform.position = new Vector3(0, 10, -10);
		camera.AddComponent<MoveCamera>().objectBall = ball;
		Solid("Item", "Item", 3, 0);
		Solid("Goal", "Finish", 12, 0);
		Solid("Spike", "GameOver", 0, -3);
		Solid("Pit", "Untagged", 0, 3).AddComponent<ContactOver>().gameOverTag = "Player";
		Make("Templates").AddComponent<LoadSceneTemplate>().templateScenes = new[] { "Template" };
	}

	static void Result()
	{
		Make("YourTime").AddComponent<Text>().text = "Your time: ";
		Make("BestRecord").AddComponent<Text>().text = "Best record: ";
		Make("lblNewRecord").AddComponent<Text>().text = "New record!";
		// No listener is added to btnNextStage here.
		Make("btnNextStage").AddComponent<Button>();
		GameObject result = Make("Result");
		result.AddComponent<SetResultScene>();
		ToStage toStage = result.AddComponent<ToStage>();
		AddButton("btnMenu", null, () => toStage.GoToStage("Menu"));
	}

	static void GameOverScene()
	{
		GameOver gameOver = Make("GameOver").AddComponent<GameOver>();
		AddButton("btnRetry", null, gameOver.GoToLastPlayedLevel);
		// A stage's own btnMenu can be in play beside this one; only this one carries
		// ActiveIfHasScene.
		AddButton("btnMenu", null, gameOver.GoToMenu).gameObject.AddComponent<ActiveIfHasScene>().sceneName = "Menu";
		// The ball is looked up when the button is clicked, not when the scene is built.
		AddButton("btnContinue", null, () => gameOver.Continue(GameObject.FindWithTag("Player")));
	}

	static void Template()
	{
		GameObject template = Make("Template");
		template.AddComponent<ImHack>();
		template.AddComponent<MyAdmob>();
	}

	static GameObject Make(string name, GameObject parent = null)
	{
		GameObject made = new GameObject(name);
		// A null parent leaves the object at the root. In this host a parent changes only where
		// the object is listed, not its position.
		if (parent != null)
			made.transform.SetParent(parent.transform);
		return made;
	}

	static GameObject Prefab(string name)
	{
		GameObject prefab = Make(name);
		Host.Prefab(prefab);
		return prefab;
	}

	static GameObject Solid(string name, string tag, float x, float z)
	{
		GameObject solid = Make(name);
		solid.tag = tag;
		solid.transform.position = new Vector3(x, 0, z);
		solid.AddComponent<Collider>();
		return solid;
	}

	static GameObject Heart(string name, LifeBar lifeBar)
	{
		GameObject heart = Make(name, lifeBar.gameObject);
		heart.AddComponent<Life>().dyingParticleEffext = heartEffect;
		return heart;
	}

	/// <summary>
	/// parent may be null for a button at the root.
	/// </summary>
	static Button AddButton(string name, GameObject parent, UnityAction click)
	{
		Button button = Make(name, parent).AddComponent<Button>();
		button.onClick.AddListener(click);
		return button;
	}
}
