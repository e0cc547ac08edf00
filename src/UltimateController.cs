/*
 * Moves a CharacterController player from the "Movement" joystick on each physics step, relative
 * to the main camera's flattened facing, while yawing a child model toward the stick and easing a
 * camera dummy back when the stick is pulled down. FixedUpdate reads the stick and calls MoveUp or
 * MoveStop, which broadcast animation messages and drive footstep audio on a shared AudioSource.
 * It then builds the step displacement, adds gravity and any jump velocity, and advances a queued
 * half-turn. Other public methods only set flags that FixedUpdate reads, such as popup pause,
 * level start and turn requests.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UltimateController : MonoBehaviour
{

    public float moveSpeed = 10f;
    public float cameraRotationSpeed = 2.5f;
    public float jumpHeight = 5f;

    private Transform myTransform;
    public Transform playerCameraPivot;
    public Transform playerObject;
    public Transform mazeCharObject;
    public Transform cameraDummyObj;

    private Transform mainCamera;

    private Vector3 cameraForward;
    public Vector2 moveJoyPosition;

    Transform thisTransform;
    public CharacterController character;
    public Vector3 velocity;

    public float speed = 4.5f;
    public float jumpSpeed = 8.0f;

    Vector3 movement2;
    public bool moveForward;
    private bool run_anim;
    private bool stopStopFunction;

    private bool enable180degree;

    public float multiplierTurn;

    bool isTurning;
    bool turned;
    bool isTurningMap;

    public static bool mapUp;

    bool lvl3cam;
    float maxX = 90;
    float maxY = 90;

    float saveCamXrot;
    float saveCamYpos;
    float camHeight;
    float cameraDummyZpos;

    public float dampTime2 = 0.15f;

    bool cameraStepBack;

    bool stopMovingPopup;

    Vector3 velocity2 = Vector3.zero;

    int currentLevelID;

    //Audio
    public AudioSource _audiosourceJoy;
    public AudioClip jump_joy;
    public AudioClip footsteps_joy;

    public static UltimateController Instance;

    void Awake()
    {
        // Every Awake overwrites this static reference, so the last controller to wake is the one
        // other code reaches.
        Instance = this;
    }

    void Start()
    {
        currentLevelID = SceneManager.GetActiveScene().buildIndex;

        moveForward = true;

        // Build index 5 starts with movement blocked until StartLvl3 clears lvl3cam.
        if(currentLevelID==5)
        {
            lvl3cam = true;
        }

        thisTransform = GetComponent<Transform>();
        character = GetComponent<CharacterController>();
        myTransform = GetComponent<Transform>();

        if (Camera.main == null)
        {
            Debug.LogError("Camera needs to be tagged as 'MainCamera' in order for the character controller to work correctly. Please assign the player's camera as the main camera.");
            return;
        }

        mainCamera = Camera.main.transform;

        saveCamXrot = mainCamera.eulerAngles.x;
        saveCamYpos = mainCamera.position.y;

        camHeight = 70f;

       // Rest depth that the dummy is eased back to after a step-back.
       cameraDummyZpos = cameraDummyObj.transform.localPosition.z;
    }
    void FixedUpdate()
    {
        moveJoyPosition = UltimateJoystick.GetPosition("Movement");

        // A centred stick counts as stopped; MoveStop's stopStopFunction guard keeps the stop
        // broadcast to once per stop.
        if (moveJoyPosition == Vector2.zero)
        {
            MoveStop();
            run_anim = false;
        }
        else
        {
            // Dropping the y component keeps camera pitch from changing speed: a forward of (0,
            // -0.707, 0.707) becomes (0, 0, 0.707), then (0, 0, 1) after normalizing.
            cameraForward = Vector3.Scale(mainCamera.forward, new Vector3(1, 0, 1)).normalized;

            moveForward = true;
            MoveUp();
        }

        // Displacement is rebuilt from zero each step, so only this step's input, velocity and
        // gravity contribute.
        movement2 = Vector3.zero;
        movement2.y = 0f;
        movement2.Normalize();


        if (moveForward&&!stopMovingPopup&&!lvl3cam)
        {

            // At full forward stick (0, 1) and speed 4.5 this adds 4.5 units along cameraForward,
            // later scaled by the step time.
            movement2 += (moveJoyPosition.y * cameraForward + moveJoyPosition.x * mainCamera.right) * speed;

            // Stick x maps linearly to model yaw: x = 0.5 gives 45 degrees.
            float joyXpos = maxX * moveJoyPosition.x;
            float joyYpos = maxY * moveJoyPosition.y;

            // Backward facing: x = 0 gives 180, x = 1 gives 90, x = -1 gives 270.
            float fullB = ((1 - moveJoyPosition.x) * 90) + 90;

            // Between -0.1 and -0.25 the model faces backward but the camera dummy is not moved.
            if (moveJoyPosition.y >= -0.1)
            {
                mazeCharObject.localEulerAngles = new Vector3(0, joyXpos, 0) ;

                Vector3 desiredCamPos = new Vector3(cameraDummyObj.localPosition.x, cameraDummyObj.localPosition.y, cameraDummyZpos);

                if (cameraStepBack)
                {
                    float desiredCamPosDelta = 5f * Time.deltaTime;
                    // Eases back at 5 units per second; MoveTowards lands exactly on the target,
                    // so the equality test below can succeed.
                    cameraDummyObj.transform.localPosition = Vector3.MoveTowards(cameraDummyObj.localPosition, desiredCamPos, desiredCamPosDelta);

                    if (cameraDummyObj.localPosition.z == cameraDummyZpos)
                    {
                        cameraStepBack = false;
                    }
                }
            }
            else
            {
                mazeCharObject.localEulerAngles = new Vector3(0, fullB, 0);

                Vector3 moveCamera;

                // A firm back pull slides the dummy to z = -10, and cameraStepBack records arrival
                // so the forward branch can return it.
                if (moveJoyPosition.y <= -0.25)
                {
                    moveCamera = new Vector3(cameraDummyObj.localPosition.x, cameraDummyObj.localPosition.y, -10f);
                    if (!cameraStepBack)
                    {
                        float desiredCamPosDelta = 5f * Time.deltaTime;
                        cameraDummyObj.transform.localPosition = Vector3.MoveTowards(cameraDummyObj.localPosition, moveCamera, desiredCamPosDelta);

                        if (cameraDummyObj.localPosition.z == -10)
                        {
                            cameraStepBack = true;
                        }
                    }
                }
            }
        }

        // In FixedUpdate Time.deltaTime is the fixed step; with gravity -9.81 and a 0.02 step,
        // velocity.y drops by about 0.196 per step.
        velocity.y += Physics.gravity.y * Time.deltaTime;
        movement2 += velocity;
        movement2 += Physics.gravity * Time.deltaTime;
        // Multiplying the sum by the step time turns speeds into this step's displacement.
        movement2 *= Time.deltaTime;
        
        character.Move(movement2);

        if (character.isGrounded)
        {
            // Landing clears accumulated fall and jump velocity.
            velocity = Vector3.zero;
        }
        Turn180degreeButton();
    }

    public void Turn180degree()
    {
        // Spins the player and camera half a turn at once, only while the stick is held below -0.6
        // and the flag is still false.
        if (moveJoyPosition.y < -0.6f && enable180degree == false)
        {
            playerObject.Rotate(0f, 180f, 0f, Space.World);
            enable180degree = true;

            mainCamera.Rotate(0f, 180f, 0f, Space.World);
        }
    }

    public void Turn180degreeButton()
    {
        if (isTurning == true)
        {
            if (turned == false)
            {
                // 400 degrees per second; with a 0.02 step that is 8 degrees per step, about 23
                // steps for the half-turn.
                float step = 400 * Time.deltaTime;
                Vector3 playerTarget = 180f * Vector3.up;
                // Camera pitch and roll are kept, so only its yaw follows the player.
                Vector3 cameraTarget = new Vector3(mainCamera.localEulerAngles.x, 180f, mainCamera.localEulerAngles.z);

                playerObject.localEulerAngles = Vector3.MoveTowards(playerObject.localEulerAngles, playerTarget, step);
                mainCamera.localEulerAngles = Vector3.MoveTowards(mainCamera.localEulerAngles, cameraTarget, step);


                // Reaching 180 ends the turn and sets turned, so the next request turns back
                // toward 0.
                if (playerObject.localEulerAngles.y >= 180)
                {
                    isTurning = false;
                    turned = true;
                }
            }
            else
            {

                float step = 400 * Time.deltaTime;
                Vector3 playerTarget = 0 * Vector3.up;
                Vector3 cameraTarget = new Vector3(mainCamera.localEulerAngles.x, 0, mainCamera.localEulerAngles.z);

                playerObject.localEulerAngles = Vector3.MoveTowards(playerObject.localEulerAngles, playerTarget, step);
                mainCamera.localEulerAngles = Vector3.MoveTowards(mainCamera.localEulerAngles, cameraTarget, step);

                if (playerObject.localEulerAngles.y <= 0)
                {
                    isTurning = false;
                    turned = false;
                }
            }

        }
    }

    public void Turn180degreeButtonIE()
    {
        // Starts a turn; its direction comes from turned, and FixedUpdate advances it each step.
        isTurning = true;
    }

    public void StartLvl3()
    {
        lvl3cam = false;
    }

    public void MapEnableBool()
    {
        isTurningMap = true;
    }

    public void StopMoveBecausePopup()
    {
        // While set, FixedUpdate adds no stick movement and MoveUp sends no run message, but
        // gravity still applies.
        stopMovingPopup = true;
    }

    public void StartMoveBecausePopup()
    {
        stopMovingPopup = false;
    }

    public void MoveUp()
    {
        // Airborne calls do nothing, so footsteps and the run message wait until grounded.
        if (character.isGrounded == true)
        {
            AudioFootsteps();

            if (run_anim == false)
            {
                if (moveForward == true)
                {
                    if (stopMovingPopup == false)
                    {
                        // Clearing this lets the next MoveStop broadcast a stop again.
                        stopStopFunction = false;
                        BroadcastMessage("Move_Run", SendMessageOptions.DontRequireReceiver);
                    }
                }
            }
        }
    }

    public void MoveStop()
    {
        if (stopStopFunction == false)
        {
            // When not grounded the stop is skipped and retried on the next physics step while the
            // stick stays centred.
            if (character.isGrounded == true)
            {
                AudioFootstepsStop();
                BroadcastMessage("Move_Stop", SendMessageOptions.DontRequireReceiver);
                moveForward = false;
                run_anim = false;
                stopStopFunction = true;
            }
        }
    }

    public void MoveJump()
    {
        AudioFootstepsStop();

        // The jump sound plays even when no jump follows, on build index 13 or while airborne.
        _audiosourceJoy.PlayOneShot(jump_joy);

        if (currentLevelID != 13)
        {
            if (character.isGrounded == true)
            {
                BroadcastMessage("Move_Jump", SendMessageOptions.DontRequireReceiver);
                // The upward velocity is consumed by FixedUpdate, which lifts the character before
                // gravity pulls it down.
                velocity.y = jumpSpeed;
            }
        }
    }

    public void AudioFootsteps()
    {
        // Footsteps start only on an idle source, so repeated calls while walking do not restart
        // the loop.
        if (_audiosourceJoy.isPlaying == false)
        {
            _audiosourceJoy.clip = footsteps_joy;
            _audiosourceJoy.loop = true;
            _audiosourceJoy.Play();

        }
    }

    public void AudioFootstepsStop()
    {
        _audiosourceJoy.clip = footsteps_joy;
        _audiosourceJoy.Stop();
    }
}
