using UnityEngine;

public class ReworkedPlayerMovement : MonoBehaviour
{
    #region Variables
    #region Exposed Variables

    public float timeToMaxSpeed = 0.0f;

    public float timeToStop = 0.0f;

    public float airTimeToMaxSpeed = 0.0f;

    public float airTimeToStop = 0.0f;

    public float gravity = 0.0f;

    public float jumpStrength = 0.0f;

    public float airJumpStrength = 0.0f;

    public int airJumpCount = 0;

    public float maxVelocity = 0.0f;

    public float terminalVelocity = 0.0f;

    public float specialFallVelocity = 0.0f;

    //this sets the minimum value required to register
    public float horizontalDeadZone = 0.0f;

    //how much Y-stick input is needed for an air jump to send the player up instead of into a special fall
    public float crashThreshold = 0.0f;

    //Y-stick amount that counts as a jump input
    public float tapJumpThreshold = 0.0f;
    #endregion

    private bool grounded;

    private bool specialFall;

    private int airJumpsRemaining;

    private Vector2 currentVelocity;

    //stick position from the previous frame
    private Vector2 lastStickPos;

    //if the character is facing forwards=true or backwards=false
    private bool _facing;
    public bool Facing
    {
        get { return _facing; }
    }

    private CharacterController controller;

    //used for other scripts that need the player's direction
    public Vector2 direction
    {
        get { return lastStickPos; }
    }

    /// <summary>
    /// The trailing space is part of the input axis names, as in "Player 1 Horizontal".
    /// </summary>
    public string playerNumber = "Player 1 ";

    #endregion

    void Start()
    {

        controller = GetComponent<CharacterController>();
    }

    void Update()
    {
        float acceleration;

        float deceleration;

        if (grounded)
        {
            //grounded deceleration
            deceleration = (maxVelocity / timeToStop);
            //grounded acceleration
            acceleration = (maxVelocity / timeToMaxSpeed);
        }
        else
        {
            //air deceleration
            deceleration = (maxVelocity / airTimeToStop);
            //air acceleration
            acceleration = (maxVelocity / airTimeToMaxSpeed);
        }

        //get the player's desired velocity from input
        float desiredVelocity = maxVelocity * Input.GetAxis(playerNumber + "Horizontal");
        
        float directionFactor = 0.0f;
        // Inside the dead zone directionFactor stays 0, so no acceleration is added and facing
        // keeps its last value.
        if(Input.GetAxis(playerNumber + "Horizontal") <= -horizontalDeadZone)
        {
           directionFactor = -1.0f;
            _facing = false;
        }
        if(Input.GetAxis(playerNumber + "Horizontal") >= horizontalDeadZone)
        {
            directionFactor = 1.0f;
            _facing = true;
        }

        //how much to speed/slow down with respect to how fast the computer is running
        float speedUp = (acceleration * directionFactor) * Time.deltaTime;
        // Braking always points against the current x velocity. Unity's Mathf.Sign returns 1 for
        // 0, so at rest this points left.
        float slowDown = (deceleration * -1.0f) * Mathf.Sign(currentVelocity.x) * Time.deltaTime;

        //A fast player can go from 10.0 to -10.0 within one frame, I un-optimized the movement equation to fix this
        //Get the left over velocity we need to complete
        //Update the velocity relative to desired velocity state
        float remainingVelocity = desiredVelocity - currentVelocity.x;
        //if desired velocity is to go left
        if (remainingVelocity < 0.0f)
        {
            //if we are going right, going left
            if (slowDown < 0.0f)
            {
                //this is to stop slowing down when we get there
                if (slowDown < remainingVelocity)
                {
                    // Clamp so braking lands exactly on the desired velocity. With velocity 8,
                    // desired 0 and a braking step of 10, the step becomes -8.
                    slowDown = remainingVelocity;
                }
                //this is to go straight to stop when released and traveling fast
                if (currentVelocity.x >= 0.0f && slowDown < currentVelocity.x * -1)
                {
                    // Braking alone never carries velocity past zero in one frame.
                    slowDown = currentVelocity.x * -1.0f;
                }
                currentVelocity.x += slowDown;
                // Recomputed so the speed-up below uses only what is left after braking.
                remainingVelocity = desiredVelocity - currentVelocity.x;
            }
            //speed up left
            if (speedUp < 0.0f)
            {
                //caps the speed to remainging velocity to stop when we get there
                if (speedUp < remainingVelocity)
                {
                    speedUp = remainingVelocity;
                }
                currentVelocity.x += speedUp;
            }
        }
        //if desired velocity is to go right
        //(remainingVelocity > 0 means we are not there yet)
        else if (remainingVelocity > 0.0f)
        {
            //if we are going left, going right
            if (slowDown > 0.0f)
            {
                //this is to stop slowing down when we get there
                if (slowDown > remainingVelocity)
                {
                    slowDown = remainingVelocity;
                }
                //this is to go straight to stop when released and traveling fast
                if (currentVelocity.x < 0.0f && slowDown > currentVelocity.x * -1)
                {
                    slowDown = currentVelocity.x * -1.0f;
                }
                currentVelocity.x += slowDown;
                remainingVelocity = desiredVelocity - currentVelocity.x;
            }
            //speed up right
            if (speedUp > 0.0f)
            {
                //caps the speed to remainging velocity to stop when we get there
                if (speedUp > remainingVelocity)
                {
                    speedUp = remainingVelocity;
                }
                currentVelocity.x += speedUp;
            }
        }
        //else nothing, we're there (remainingVelocity = 0)
        //check the maximum speed
        if (currentVelocity.x > maxVelocity)
        {
            currentVelocity.x = maxVelocity;
        }
        if (currentVelocity.x < -maxVelocity)
        {
            currentVelocity.x = -maxVelocity;
        }

        //gravity
        if (!specialFall)
        {
            currentVelocity.y += -gravity * Time.deltaTime;
            //terminal velocity
            if (currentVelocity.y < -terminalVelocity)
            {
                currentVelocity.y = -terminalVelocity;
            }
        }
        if (!grounded)
        {
            //stop on a double jump tap if we are ascending
            if (airJumpsRemaining == airJumpCount && Input.GetButtonUp(playerNumber + "Jump") && currentVelocity.y > 0)
            {
                currentVelocity.y = 0;
            }
        }

        //jumping off the ground
        if (grounded)
        {
            // && binds tighter than ||, so a stick jump fires only on the frame the stick crosses
            // tapJumpThreshold upward. Holding the stick up does not repeat it.
            if (Input.GetButtonDown(playerNumber + "Jump") || Input.GetAxis(playerNumber + "Vertical") >= tapJumpThreshold && lastStickPos.y < tapJumpThreshold)
            {
                currentVelocity.y += jumpStrength;
                // Ground jumps stay off until OnControllerColliderHit sets grounded again.
                grounded = false;
            }
        }
        //jumping in the air multiple times
        else if (airJumpsRemaining > 0)
        {
            if (Input.GetButtonDown(playerNumber + "Jump"))
            {
                airJumpsRemaining--;
                //on a "second single jump", keep the player moving up, otherwise plummet
                if (Input.GetAxis(playerNumber + "Vertical") > crashThreshold)
                {
                    currentVelocity.y = airJumpStrength;
                    specialFall = false;
                }
                else
                {
                    currentVelocity.y = -specialFallVelocity;
                    specialFall = true;
                }
                // A button air jump snaps horizontal speed straight to the stick's desired
                // velocity.
                currentVelocity.x = desiredVelocity;
            }
            else if (Input.GetAxis(playerNumber + "Vertical") >= tapJumpThreshold && lastStickPos.y < tapJumpThreshold)
            {
                airJumpsRemaining--;
                currentVelocity.y = airJumpStrength;
                specialFall = false;
            }
        }

        // Set again by a landing hit during the move, so walking off a ledge leaves it false.
        grounded = false;
        // Velocity is in units per second, so it is scaled by frame time to get this frame's
        // displacement.
        controller.Move(new Vector3(currentVelocity.x, currentVelocity.y, 0) * Time.deltaTime);

        // Stored after the jump checks, so next frame's tap detection compares against this
        // frame's stick.
        lastStickPos = new Vector2(Input.GetAxis(playerNumber + "Horizontal"), Input.GetAxis(playerNumber + "Vertical"));
    }

    void OnControllerColliderHit(ControllerColliderHit hit)
    {

        // Landing counts only for a hit on a surface facing up, whatever the sideways motion. It
        // restores all air jumps and ends special fall.
        if (hit.normal.y > 0)
        {
            currentVelocity.y = 0;
            airJumpsRemaining = airJumpCount;
            grounded = true;
            specialFall = false;
        }
    }
}
