/*
 * Flies the player's mosquito. FixedUpdate pushes the rigidbody with keyboard axes relative to its
 * facing and turns it with smoothed mouse look. An FMOD loop attached to the body is fed the
 * current speed each frame. Slap and fry events fade the loop out, and bad-key events play the
 * fireworks particles. Touching an object tagged Character stops movement and loads the GGJ scene
 * on top of the current one.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MosquitoController : MonoBehaviour
{
    public float speed;
    private Vector2 _smoothMouse;
    public bool lockCursor;
    public Vector2 smoothing = new Vector2(10f, 10f);
    public float sensitivity = 5f;
    public bool canMove = true;
    private float rotationX = 0F;
    private float rotationY = 0F;

    private Rigidbody rb;

    private FMOD.Studio.EventInstance fly;
    string bug = "event:/sfx/sfx_bug";

    public ParticleSystem fireworks; 

    // Use this for initialization
    void Start()
    {
        rb = GetComponent<Rigidbody>();
        fly = FMODUnity.RuntimeManager.CreateInstance(bug);
        fly.start();
        FMODUnity.RuntimeManager.AttachInstanceToGameObject(fly, GetComponent<Transform>(), rb);

        EventManager.OnSlap += FlyReturn;
        EventManager.OnFry += FlyReturn;
        EventManager.onBadKey += PlayParticle; 
    }

    // Update is called once per frame
    void Update()
    {
        fly.setParameterValue("bug_speed", rb.velocity.magnitude);
    }

    void PlayParticle()
    {
        fireworks.Play(); 
    }

    void FixedUpdate()
    {
        if (canMove)
        {
            float horizontalInput = Input.GetAxisRaw("Horizontal");
            float verticalInput = Input.GetAxisRaw("Vertical");
            float heightInput = Input.GetAxisRaw("Height");


            // Positive Horizontal input moves along -transform.right, toward the object's left,
            // and Height moves along world up rather than local up.
            Vector3 direction = (horizontalInput * -transform.right) + (verticalInput * transform.forward) + (heightInput * Vector3.up);

            rb.AddForce(direction * speed);

            if (lockCursor)
                Cursor.lockState = CursorLockMode.Locked;

            // Get raw mouse input for a cleaner reading on more sensitive mice.
            var mouseDelta = new Vector2(Input.GetAxisRaw("Mouse X"), Input.GetAxisRaw("Mouse Y"));

            // Scale input against the sensitivity setting and multiply that against the smoothing value.
            mouseDelta = Vector2.Scale(mouseDelta, new Vector2(sensitivity * smoothing.x, sensitivity * smoothing.y));

            // Interpolate mouse movement over time to apply smoothing delta.
            _smoothMouse.x = Mathf.Lerp(_smoothMouse.x, mouseDelta.x, 1f / smoothing.x);
            // With the default smoothing of 10, each physics step moves the smoothed value a tenth
            // of the way toward the new scaled delta.
            _smoothMouse.y = Mathf.Lerp(_smoothMouse.y, mouseDelta.y, 1f / smoothing.y);

            // Find the absolute mouse movement value from point zero.
            rotationX += _smoothMouse.x * sensitivity * Time.deltaTime;
            rotationY += _smoothMouse.y * sensitivity * Time.deltaTime;


            // Pitch is held to plus or minus 90 degrees so the view cannot flip over, while yaw is
            // left unbounded.
            rotationY = Mathf.Clamp(rotationY, -90, 90);

            transform.localRotation = Quaternion.AngleAxis(rotationX, Vector3.up) * Quaternion.AngleAxis(rotationY, Vector3.right);


        }
        else
        {
            // Once movement is disabled, the body becomes kinematic, so forces and collisions no
            // longer move it.
            rb.isKinematic = true;
        }
    }
    

    void FlyReturn()
    {
        fly.stop(FMOD.Studio.STOP_MODE.ALLOWFADEOUT);
    }

    void OnDestroy()
    {
        EventManager.OnSlap -= FlyReturn;
        EventManager.OnFry -= FlyReturn;
        EventManager.onBadKey -= PlayParticle;
        // The loop is stopped with a fade-out before its instance is released.
        FlyReturn();
        fly.release();
    }


    void OnCollisionEnter(Collision collision)
    {
        if(collision.gameObject.CompareTag("Character"))
        {
           GetComponent<Animator>().SetBool("isHacking", true);
           canMove = false;
   // The additive load keeps this scene and the frozen mosquito loaded underneath GGJ.
   SceneManager.LoadScene("GGJ", LoadSceneMode.Additive);

        }
    }
}
