using UnityEngine;

public class wheel_rotation : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	    // Spins 60 degrees per second about the local x axis, independent of frame rate.
	    transform.Rotate(Time.deltaTime * 60 ,0,0);
	}
}
