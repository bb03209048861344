using UnityEngine;

public class cubeMove : MonoBehaviour {
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Turns 5 degrees per frame, so spin speed follows frame rate.
        transform.Rotate(Vector3.up,5.0f);
	}
}
