/*
 * A Rigidbody character driven by the cmX, cmZ and cmR cross-platform axes, with its own gravity
 * in place of the engine's. Each physics step reads the axes. Only while grounded does it steer
 * velocity toward a target, turn with torque and allow a jump. It then adds gravity and clears
 * grounded, so grounded stays true only if OnCollisionStay reports contact again before the next
 * step.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody), typeof(CapsuleCollider))]
public class character : MonoBehaviour
{

    private bool grounded;
    private Rigidbody RB;
    private float xAxis;
    private float zAxis;
    private float rAxis;

    public float rotationForce = 0.1f;
    public float maxTurnSpeed = 5f;
    public float speed = 10f;
    public float gravity = 10f;
    public float maxVelocityChange = 10f;
    public bool canJump = true;
    public float jumpHeight = 2f;

    void Awake()
    {
        RB = GetComponent<Rigidbody>();
        // FixedUpdate applies gravity as a force of gravity times mass, so built-in gravity is
        // switched off.
        RB.useGravity = false;
    }

    void Update()
    {
       transform.Rotate(Vector3.up * Time.deltaTime * rAxis * 90);
    }

    void FixedUpdate()
    {
        cmJoystick();
        // Calculate how fast we should be moving
        if (grounded)
        {
            Vector3 targetVelocity = new Vector3(xAxis, 0, zAxis);
            targetVelocity = transform.TransformDirection(targetVelocity);
            targetVelocity *= speed;

            // Apply a force that attempts to reach our target velocity
            Vector3 velocity = RB.velocity;
            // Only the gap to the target velocity is applied, capped per axis by
            // maxVelocityChange, as an instant velocity change; the vertical part is zeroed so
            // falling and jumping are untouched.
            Vector3 velocityChange = (targetVelocity - velocity);
            velocityChange.x = Mathf.Clamp(velocityChange.x, -maxVelocityChange, maxVelocityChange);
            velocityChange.z = Mathf.Clamp(velocityChange.z, -maxVelocityChange, maxVelocityChange);
            velocityChange.y = 0;
            RB.AddForce(velocityChange, ForceMode.VelocityChange);
            
            // Turn

            if (Mathf.Abs(RB.angularVelocity.y) < maxTurnSpeed && rAxis != 0) 
            {
             RB.AddTorque(transform.up * rotationForce * rAxis);
            }

            else if (rAxis == 0) 
            {
              // With no turn input, a torque opposite to the current yaw rate damps spinning.
              RB.AddTorque(transform.up * -RB.angularVelocity.y);    
            }
            
            
            // Jump
            if (canJump && Input.GetButton("Jump"))
            {
                RB.velocity = new Vector3(velocity.x, CalculateJumpVerticalSpeed(), velocity.z);
            }
        }
        
        // We apply gravity manually for more tuning control
        RB.AddForce(new Vector3(0, -gravity * RB.mass, 0));

        grounded = false;
    }

    void OnCollisionStay()
    {
        grounded = true;
    }

    float CalculateJumpVerticalSpeed()
    {
        // From the jump height and gravity we deduce the upwards speed 
        // for the character to reach at the apex.
        return Mathf.Sqrt(2 * jumpHeight * gravity);
    }

    void cmJoystick()
    {
        xAxis = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("cmX");
        zAxis = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("cmZ");
        rAxis = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("cmR");
    }
}
