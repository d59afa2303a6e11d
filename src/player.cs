/*
 * Moves the player's character along an endless road. Once the level's is_time flag is on and the
 * game is not paused, Update pushes the character forward at movementSpeed, raises that speed
 * every four seconds up to the level's max_speed, steers it sideways by device tilt, and treats an
 * upward swipe as a jump. It ends the level when the character is far enough from the other
 * transform. Trigger and collision callbacks spawn road segments, count coins, schedule old
 * segments for removal, block steering at the side walls and end the run on traffic.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class player : MonoBehaviour {

    private Vector3 moveDirection = Vector3.zero;
    public float gravity = 20.0f;
    public GameObject characcter;
    Vector3 startTouchPosition, endTouchPosition;
    public Transform other;
    public GameObject[] enviroment; 
    public float[] distance;
    /// <summary>
    /// Number of road segments spawned so far; each new segment goes at z = distance[0] * counter.
    /// </summary>
    public float counter;
    public int movementSpeed;
    public Text t_distance;
    public Text t_coin;
    float tilt;
    int i_dist;
    /// <summary>
    /// Set while touching a side wall; while one is set, tilt toward that side is ignored.
    /// </summary>
    bool left_side=false;
    bool right_side=false;
    /// <summary>
    /// Seconds gathered toward the next speed step; reset to 0 at each step.
    /// </summary>
    float i_time;


    CharacterController controller;
    Touch touch;
    bool is_jump;
    bool is_death;

    /// <summary>
    /// Minimum vertical travel, in screen pixels, for a released touch to count as a swipe.
    /// </summary>
    public float minSwipeDistY;
    public float minSwipeDistX;

    private Vector3 startPos;
    // Use this for initialization
    void Start ()
    {

        controller = GetComponent<CharacterController>();
        gravity = 20.0f;
        counter = 0;
	    left_side=false;
        right_side=false;

        t_coin.text=n_level_handeling.level_handeling.coin_counter+"";

        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        i_time = 0;
        is_jump =false;
        is_death=false;





    }
	
	// Update is called once per frame
	void Update () {

        if(n_level_handeling.level_handeling.is_time && !playUI.is_pause)
        {
            // Example: starting at movementSpeed 10 with max_speed 15, speed rises by one every 4
            // seconds and stops at 15 after 20 seconds, or earlier at death.
            if(movementSpeed < n_level_handeling.level_handeling.max_speed && !is_death)
            {
                i_time = i_time +Time.deltaTime;
                if(i_time >= 4)
                {
                    i_time =0;
                    movementSpeed++;
                }
            }



        // Only the first touch is read, and no swipe is taken while a jump is in progress or after
        // death.
        if (Input.touchCount >0 && !is_jump && !is_death)
        {
            Touch touch = Input.touches[0];
            switch (touch.phase)
            {
                case TouchPhase.Began:
                    {
                        startPos = touch.position;
                        break;
                    }

                case TouchPhase.Ended:
                    {
                        // Only the y difference counts, so a mostly sideways drag still registers
                        // if its vertical part exceeds minSwipeDistY.
                        float swipeDistVertical = (new Vector3(0, touch.position.y, 0) - new Vector3(0, startPos.y, 0)).magnitude;

                        if (swipeDistVertical > minSwipeDistY)
                        {
                            float swipeValue = Mathf.Sign(touch.position.y - startPos.y);

                            if (swipeValue > 0)//up swipe
                            {
                                Jump();
                                

                            }
                            else if (swipeValue < 0)//down swipe
                            {
                            }
                        }
                        break;
                    }
            }



        }



        // After death tilt has been set to 0, so the steering below stops as well as forward
        // motion.
        if (Time.timeScale != 0.000001f && !is_death)
            {
                tilt = Input.acceleration.x;
                
                transform.position += Vector3.forward  * Time.deltaTime * movementSpeed;

            }

            // Tilt is applied directly as a local-space translation each frame; contact with a
            // wall blocks only steering toward that wall.
            if(tilt > 0  )
            {
                if(!right_side)
                {
                    transform.Translate(tilt ,0,0);
                }else if(right_side)
                {
                    transform.Translate(0 ,0,0);
                }
            }else if(tilt< 0)
            {
                   if(!left_side)
                {
                    transform.Translate(tilt ,0,0);
                }else if(left_side)
                {
                    transform.Translate(0 ,0,0);
                }
            }



            // Straight-line distance from the other transform, so sideways offset counts too; the
            // value is truncated for display.
            float z = Vector3.Distance(other.position, transform.position);

            i_dist = (int)z;
            t_distance.text = i_dist+"";

            // Reaching the level's dist marks it complete before loading level_end; load_next
            // reaches the same scene after a death without setting is_complete.
            if (z >= n_level_handeling.level_handeling.dist)
            {
                n_level_handeling.level_handeling.is_complete = true;
                Application.LoadLevel("level_end");

            }
        }
        

    }

    /// <summary>
    /// Only the animator flag changes here; onGround clears it one second later, and that also lets
    /// swipes through again.
    /// </summary>
    void Jump()
    {
        is_jump=true;
        characcter.GetComponent<Animator>().SetBool("is_jump",true);
        Invoke("onGround",1);
    }

    void onGround()
    {
        is_jump=false;
        characcter.GetComponent<Animator>().SetBool("is_jump",false);
    }
    void OnTriggerEnter(Collider other)
    {

        // enviroment spawn area
        if (other.tag == "spawn")
        {
            counter++;
            // SelectMode 1 picks enviroment[0]; with distance[0] = 100, for example, the third
            // spawn goes at z = 300.
            Instantiate(enviroment[PlayerPrefs.GetInt("SelectMode") -1], new Vector3(0, 0, distance[0] * counter), transform.rotation);


            

        }
        // coin collection area
        else if (other.gameObject.tag == "coin")
        {
            Destroy(other.gameObject);
            n_level_handeling.level_handeling.coin_counter++;
            t_coin.text = n_level_handeling.level_handeling.coin_counter+"";
        }
        //destroy all area;
        else if (other.gameObject.tag == "destroy")
        {
            print("SS");
            // Removes the whole parent segment after a 30 second delay.
            Destroy(other.transform.parent.gameObject,30);
          
        }
        // traffic detection collider
        else if (other.gameObject.tag == "traffic")
        {
            // The same death sequence as the traffic branch of OnCollisionEnter: death animation,
            // level_end after 3 seconds, speed and tilt set to 0.
            characcter.GetComponent<Animator>().SetBool("is_death", true);

            Invoke("load_next", 3);

            movementSpeed = 0;
            tilt = 0;

            is_death = true;

        }



    }

    //wall collider
    private void OnCollisionEnter(Collision col)
    {
        // side_bar sets right_side and side_bar2 sets left_side; each flag stays set until
        // OnCollisionExit clears it.
        if (col.gameObject.tag == "side_bar")
        {
            right_side =true;
        }else if (col.gameObject.tag == "side_bar2")
        {
            left_side =true;
        }else if(col.gameObject.tag == "traffic") // traffic collider
        {
            characcter.GetComponent<Animator>().SetBool("is_death", true);

            Invoke("load_next", 3);

            movementSpeed = 0;
            tilt = 0;
            is_death = true;
        }
    }

    private void OnCollisionExit(Collision other)
    {
        if (other.gameObject.tag == "side_bar")
        {
            right_side =false;


        }else if (other.gameObject.tag == "side_bar2")
        {
            left_side =false;
        }
    }

    /// <summary>
    /// Called by Invoke three seconds after a traffic hit.
    /// </summary>
    void load_next()
    {
          Application.LoadLevel("level_end");
    }

}
