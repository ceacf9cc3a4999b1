/*
 * Moves the ball from keyboard and joystick while lives remain, records touched spawn points as
 * respawn targets, and loses a life on OverObject-tagged triggers. Start saves the scene as the
 * last played level. On zero lives Die shows a ready interstitial and adds the Game Over scene;
 * every death zeros velocity and returns to the last spawn.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Player : MonoBehaviour {
	public GameObject[] spawnPoints;
	public int Life = 3;

	private Vector3 lastSpawn;
	private List<GameObject> spawns;
	private Rigidbody rb;
	private float velocity = 10f;

	void Start () {
        rb = GetComponent<Rigidbody>();

        GeralGame.SaveActualLevelAsLastPlayedLevel();

		spawns = new List<GameObject> (spawnPoints);
	}

	void FixedUpdate () {
        if(Life > 0)
        {
            KeyboardControle.Move(this.rb, this.velocity);
            VirtualJoystickControle.Move(this.rb, this.velocity);
        }
	}

    void Update(){
        applyHack();
    }

	void OnTriggerEnter(Collider other){
		if (isCollideSpawn (other)) {
			SetSpawn (other.gameObject.transform.position);
			other.GetComponent<Spawn> ().OnTouch ();
		} else if (isColliderOverObject(other)) {
			Die ();
		}
	}

	bool isCollideSpawn(Collider other){
		// Only objects listed in spawnPoints count; other triggers fall through to the tag check.
		return spawns.Contains(other.gameObject);
	}

	bool isColliderOverObject(Collider other){
		return other.CompareTag(Tags.OverObject);
	}

	void Spawn(){
		gameObject.transform.position = lastSpawn;
	}

	void SetSpawn(Vector3 spawn){
		lastSpawn = spawn;
	}

	void GoToLastSpawn(){
        gameObject.transform.position = lastSpawn;
	}

    public void Die(){
        this.Life--;

        // Checks equality, so further deaths past zero skip this branch.
        if (this.Life == 0)
        {
            if (admob.Admob.Instance().isInterstitialReady())
            {
                admob.Admob.Instance().showInterstitial();
            }

            SceneManager.LoadScene("Game Over", LoadSceneMode.Additive);
        }

        GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
        GetComponent<Rigidbody>().velocity = Vector3.zero;

        GoToLastSpawn ();
	}

    void applyHack()
    {
        if (Input.GetKeyDown("p"))
        {
            Die();
        }
    }
}
