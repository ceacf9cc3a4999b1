using UnityEngine;

public class MoveBall : MonoBehaviour {
	public GameObject particleItem;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter(Collider other){
		if (other.CompareTag ("Item")) {
			// The effect is placed at the item's position before the item is removed.
			Instantiate (particleItem, other.gameObject.transform.position, Quaternion.identity);
			Destroy (other.gameObject);
        }
	}
}
