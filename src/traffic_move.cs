/*
 * Moves a traffic vehicle forward along world z each frame at speed. Because speed is static, it
 * is shared by every vehicle, and each instance's Start sets it back to 5.
 */
using UnityEngine;
using UnityEngine.AI;

public class traffic_move : MonoBehaviour {

    public Transform[] path;
    [HideInInspector]
    public static float speed;
    [HideInInspector]
    int currentPoint;

    NavMeshAgent agent;

    public int destPoint = 0;

    [HideInInspector]
    public float reachDistance = 0.5f;


    // Use this for initialization
    void Start ()
    {

        speed =5;

    }
	
	// Update is called once per frame
	void Update ()
    {

        transform.position += Vector3.forward * Time.deltaTime * speed;

        
    }

    void GotoNextPoint()
    {

    }

    void OnCollisionEnter(Collision col)
    {

    }

    void Start_vehicle()
    {
        agent.speed = 3.5f;
    }


}
