/*
 * Each frame reads the Player's Life and removes the heart matching lost lives: 2 removes Life3, 1
 * Life2, 0 Life1.
 */
using UnityEngine;

public class LifeBar : MonoBehaviour {
	public GameObject Player;
	public GameObject Life1;
	public GameObject Life2;
	public GameObject Life3;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		int heart = Player.GetComponent<Player>().Life;

		switch (heart) {
		case 2:
			// Destroyed objects compare equal to null, so each heart is removed once.
			if (Life3 != null) {
				Die (Life3);
			}
			break;
		case 1:
			if (Life2 != null) {
				Die (Life2);
			}
			break;
		case 0:
			if (Life1 != null) {
				Die (Life1);
			}
			break;
		}
	}

	void Die(GameObject ball){
		ball.GetComponent<Life> ().Die ();
		Destroy (ball);
	}
}
