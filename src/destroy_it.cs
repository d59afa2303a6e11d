using UnityEngine;

/// <summary>
/// Removes its object 10 seconds after it appears.
/// </summary>
public class destroy_it : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
        Destroy(this.gameObject, 10);
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
