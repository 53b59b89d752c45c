/*
 * Drives a CharacterController from input axes plus gravity, and lets a touch on the jump button
 * launch it once the jump is unlocked in PlayerPrefs; a delayed NotInAir call ends each jump
 * lockout.
 */
using UnityEngine;

public class Jumping : MonoBehaviour
{
    public float speed = 6.0f;
    public float jumpSpeed = 8.0f;
    public float gravity = 20.0f;

    public GUITexture JumpingTexture;
    public static bool InAir;

    private Vector3 moveDirection = Vector3.zero;
    public static bool JumpingEnabled;

    public void Awake()
    {
        if (PlayerPrefs.GetInt("JumpingBuyingDone") == 1)
        {
            JumpingEnabled = true;
            if (JumpingEnabled == true)
                JumpingTexture.enabled = true;
        }

        else
        {
            JumpingTexture.enabled = false;
            JumpingEnabled = false;
        }
    }

    public void Update()
    {
        CharacterController controller = GetComponent<CharacterController>();
        // Steering only changes on the ground; in the air the last velocity is kept.
        if (controller.isGrounded)
        {
            moveDirection = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
            moveDirection = transform.TransformDirection(moveDirection);
            moveDirection *= speed;
        }

        for (int i = 0; i < Input.touchCount; i++)
            if (Input.GetTouch(i).phase == TouchPhase.Began)
            {
                if (JumpingTexture.HitTest(Input.GetTouch(i).position) && InAir != true && Time.timeScale != 0 && JumpingEnabled == true)
                {
                    InAir = true;
                    moveDirection.y = jumpSpeed;
                    // The lockout is timed, not tied to landing: with the defaults, 8/20 gives 0.4
                    // s up and about 0.4 s down, so 1.2 s outlasts the jump.
                    Invoke("NotInAir", 1.2f);
                }
            }

        // Grounded frames reset y to 0 first, so here this is only a small downward push.
        moveDirection.y -= gravity * Time.deltaTime;
        controller.Move(moveDirection * Time.deltaTime);
    }

    public void NotInAir()
    {
        InAir = false;
    }

    public void Main()
    {
    }
}
