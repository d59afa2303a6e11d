/*
 * Moves and animates a character from keyboard input. Update samples the axes and keys each frame,
 * and FixedUpdate runs Walk, which translates or rotates the transform and sets Animator bools.
 * The Rigidbody is fetched, but movement goes through transform.Translate. Walking input is
 * ignored while is_jump_press is set. A space press starts a jump, or a climb after a trigger
 * tagged cube has been entered. jumpFalse, invoked one second later, either ends the jump or
 * starts a slow rise, and leaving the trigger ends the climb with one sideways hop on the next
 * physics step.
 */
using UnityEngine;
using AudienceNetwork;
using UnityEngine.Advertisements;

public class character_controller : MonoBehaviour 
{
    public float inputDelay = 0.01f;
    public float forwardVal = 12f;
    public float runVal = 10f;
    public float joggingVal = 10f;
    public float rotateVal = 100f;
    Rigidbody rBody;
    bool is_climb_up;

    float forwardInput;
    float turnInput;
    bool runInput;
    bool JoggingInput;
    Quaternion targetRotation;
    bool is_jump_press;
    bool jumpInput;

    public bool is_walk;
    public bool is_backandSideWalk;
    public bool is_run;
    public bool is_jogging;
    public bool is_climb;
    bool is_climb_jump;
    public Animator anim;

    // Use this for initialization
    void Start () 
    {
        // Turning accumulates onto this value, so it starts from the spawn orientation rather than
        // identity.
        targetRotation = transform.rotation;
        rBody = GetComponent<Rigidbody>();
        anim = GetComponent<Animator>();
        forwardInput = turnInput = 0;
        is_walk = false;
        runInput = false;
        JoggingInput = false;
        is_run = false;
        is_jump_press = false;
        is_jogging = false;
        is_climb = false;
        is_climb_up = false;
        is_climb_jump = false;
    }

    /// <summary>
    /// Read in Update because GetKeyDown is only true for the frame the key went down; FixedUpdate
    /// can miss that frame, so the space press is kept until the next physics step reads it.
    /// </summary>
    void GetInput()
    {
        forwardInput = Input.GetAxis("Vertical");
        turnInput = Input.GetAxis("Horizontal");
        runInput = Input.GetKey(KeyCode.LeftShift);
        JoggingInput = Input.GetKey(KeyCode.LeftControl);
        jumpInput |= Input.GetKeyDown("space");
    }

    // Update is called once per frame
    void Update ()
    {
        GetInput();
    }

    public Quaternion TargetRotation
    {
        get { return targetRotation; }
    }

    void FixedUpdate()
    {
        Walk();
    }

    void Walk()
    {
        //Moving and rotaing
        if(!is_jump_press)
        {
            //Moving Forward/Running or jogging
            if (is_walk && runInput)
            {
                is_run = true;
                anim.SetBool("is_run", true);
                transform.Translate(Vector3.forward * runVal * Time.deltaTime);
            }
            else if (is_walk && JoggingInput)
            {
                is_jogging = true;
                anim.SetBool("is_jogging", true);
                transform.Translate(Vector3.forward * joggingVal * Time.deltaTime);
            }

            //Walking and rotating
            else if (forwardInput > 0.1)
            {
                anim.SetBool("is_walk", true);
                is_walk = true;
                transform.Translate(Vector3.forward * forwardVal * Time.deltaTime);
            }
            else if (forwardInput < -0.1)
            {
                anim.SetBool("is_walk", true);
                is_walk = true;
                transform.Translate(Vector3.back * forwardVal * Time.deltaTime);
            }
            else if (turnInput > 0.1)
            {
                anim.SetBool("is_walk", true);
                is_walk = true;
                // The degrees turned per step are rotateVal × turnInput × step. For example, 100 ×
                // 1 × 0.02 gives 2 degrees on a 0.02 s physics step.
                targetRotation *= Quaternion.AngleAxis(rotateVal * turnInput * Time.deltaTime, Vector3.up);
                transform.rotation = targetRotation;
            }
            else if (turnInput < -0.1)
            {
                is_walk = true;
                anim.SetBool("is_walk", true);
                targetRotation *= Quaternion.AngleAxis(rotateVal * turnInput * Time.deltaTime, Vector3.up);
                transform.rotation = targetRotation;
            }
            else if (is_run && is_walk)
            {
                is_run = false;
                is_walk = false;
                anim.SetBool("is_run", false);
                anim.SetBool("is_walk", false);
            }
            else if (is_jogging && is_walk)
            {
                is_jogging = false;
                is_walk = false;
                anim.SetBool("is_jogging", false);
                anim.SetBool("is_walk", false);
            }
            else if (is_walk)
            {
                is_walk = false;
                anim.SetBool("is_walk", false);
            }
        }

        //Jump
        if (jumpInput && !is_jump_press)
        {
            is_jump_press = true;
            //jump
            if (!is_climb)
            {
                anim.SetBool("is_jump", true);
                // Invoke finds the method by its string name, so renaming jumpFalse breaks the
                // jump end.
                Invoke("jumpFalse", 1f);
            }

            //climb
            else
            {
                anim.SetBool("is_climb", true);
                Invoke("jumpFalse",1f);
            }
            // This lifts the character one unit at once, whether it jumps or climbs.
            transform.Translate(0, 1f, 0);
        }
        // The press is cleared on every physics step, so a press made while a jump is locked is
        // dropped, not queued.
        jumpInput = false;

        if (is_climb_up)
        {
            // During the climb the character rises 0.01 per step, which is 0.5 units per second at
            // 50 steps per second.
            transform.Translate(0, 0.01f, 0);
        }
        if (is_climb_jump)
        {
            // This one-off hop off the top of the climb is cleared at once, so it runs on a single
            // step.
            transform.Translate(3f, 1, 0);
            is_climb_jump = false;
        }
    }

    void jumpFalse()
    {
        // In climb mode is_jump_press stays true, so walking stays locked until OnTriggerExit
        // clears it.
        if(!is_climb)
        {
            is_jump_press = false;
            anim.SetBool("is_jump", false);
        }
        else 
        {
            anim.SetBool("is_wall_climb", true);
            is_climb_up = true;
        }
    }

    void OnTriggerEnter(Collider other)
    {
        // Only colliders tagged cube turn on climb mode; other triggers are ignored here.
        if(other.tag == "cube")
        {
            is_climb = true;
            print("Enter");
        }
    }

    void OnTriggerExit(Collider other)
    {
        // Exit does not check the tag, so leaving any trigger clears climb mode and the jump lock.
        is_climb = false;
        is_jump_press = false;
        if(is_climb_up)
        {
            is_climb_up = false;
            is_climb_jump = true;
            anim.SetBool("is_climb_jump", true);
        }
        anim.SetBool("is_climb", false);
    }
}
