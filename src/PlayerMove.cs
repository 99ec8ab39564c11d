/*
 * Moves a CharacterController by the sum of the raw input axes and the on-screen button values,
 * relative to the object's own facing, and turns a child sprite toward the move direction. While
 * there is input it plays animation 1 on animationScript, and it stops that animation when input
 * returns to zero. canMove gates all of this, and PlayerDeath and PlayerRespawn toggle it.
 */
using UnityEngine;

public class PlayerMove : MonoBehaviour {

    public float speed = 5.0f;
    public float gravity = 20.0f;
    public Transform playerSprite;
    public SpriteAnimation animationScript;

    private CharacterController cc;
    private float hor;
    private float vert;
    // What the on-screen buttons hold, added to the axes each Update.
    private float buttonHor;
    private float buttonVert;
    private Vector3 moveDirection = Vector3.zero;
    private Vector3 targetDirection;
    private CollisionFlags collisionFlags;
    private bool animationPlay;
    private bool canMove = true;
    private vp_FPPlayerEventHandler eventHandler;

	void Start () 
    {
        cc = GetComponent<CharacterController>();
        eventHandler = GetComponent<vp_FPPlayerEventHandler>();
	}

    void Update()
    {
        if (canMove)
        {
            // Input Setup.
            hor = vp_Input.GetAxisRaw("Horizontal") + buttonHor;
            // Keyboard and button can add up to 2 on one axis; the direction is normalized later,
            // so speed is unchanged.
            vert = vp_Input.GetAxisRaw("Vertical") + buttonVert;
            
            // Move the player.
            ApplyMovement();

            // Rotate the player.
            ApplyRotation();
        }
    }
    
    public void GoTop(){ buttonVert = 1; }
    public void GoBottom(){ buttonVert = -1; }
    public void GoLeft(){ buttonHor = -1; }
    public void GoRight(){ buttonHor = 1; }
    /// <summary>
    /// Clears both button axes together, so releasing one button also cancels the other direction.
    /// </summary>
    public void Stop(){ buttonVert = buttonHor = 0; }


    void ApplyMovement()
    {
        targetDirection = new Vector3(hor, 0, vert);
        // With zero input there is no Move call, so no gravity is applied while standing still.
        if (targetDirection != Vector3.zero)
        {
            if (animationPlay == false)
            {
                animationScript.Play(1);
                animationPlay = true;
            }

            // Normalizing keeps diagonals at speed: input (1,0,1) becomes length 1, then 5 units
            // per second with the default speed.
            moveDirection = targetDirection.normalized;
            moveDirection = transform.TransformDirection(moveDirection);
            moveDirection *= speed;

            // moveDirection is rebuilt each frame, so gravity does not accumulate: y is only -20
            // times deltaTime with the default gravity.
            ApplyGravity();

            cc.Move(moveDirection * Time.deltaTime);

        }
        else
        {
            if (animationPlay == true)
            {
                animationScript.Stop(1);
                animationPlay = false;
            }
        }
    }

    void ApplyGravity()
    {
           moveDirection.y -= gravity * Time.deltaTime;
    }

    void ApplyRotation()
    {
        // moveDirection keeps its last value after input stops, so the sprite keeps its last
        // heading.
        if (moveDirection != Vector3.zero)
        {
            Quaternion newRotation = Quaternion.LookRotation(moveDirection);

            Vector3 newEulerRotation = playerSprite.localEulerAngles;
            // Only the sprite's local y angle changes, set to the look yaw plus 180 degrees; x and
            // z keep their values.
            newEulerRotation.y = newRotation.eulerAngles.y + 180;

            playerSprite.localEulerAngles = newEulerRotation;
        }
    }

    public void SetCanMove(bool value)
    {
        canMove = value;
    }

    public void PlayerDeath()
    {
        // Update is skipped while moving is blocked, so a running walk animation is not stopped
        // here.
        SetCanMove(false);
    }

    public void PlayerRespawn()
    {
        SetCanMove(true);
    }
}
