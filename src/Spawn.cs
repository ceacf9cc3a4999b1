using UnityEngine;

public class Spawn : MonoBehaviour
{

    // Use this for initialization
    void Start ()
    {

    }
	
	// Update is called once per frame
	void Update () {
        Rotate();
	}

    void Rotate (){
        // Turns half a degree about Y each frame, so spin speed follows frame rate.
        transform.FindChild("lblSavePoint").Rotate(new Vector3(0, 0.5f, 0));
    }

    public void OnTouch()
    {
        // Only hides the marker; the object still exists and can be re-enabled.
        this.gameObject.SetActive(false);
    }
    
}
