using UnityEngine;

/// <summary>
/// Holds a speed setting for accelerometer steering; no per-frame movement is applied here.
/// </summary>
public class accelerometer_move : MonoBehaviour
{
    public int movementSpeed;
    float temp;

	// Use this for initialization
	void Start ()
    {
	}
	
	// Update is called once per frame
	void Update ()
    {
	}
}
