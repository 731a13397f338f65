/*
 * Moves a CharacterController relative to the camera's facing and applies gravity separately.
 * While the player is moving, it also turns the player toward the camera's yaw, using the
 * sensitivity read from TPMCameraMove.
 */
using UnityEngine;

public class TPMPlayerMove : MonoBehaviour
{
    CharacterController Controller;
    public float Speed;
    public Transform Cam;
    public float Gravity = 9.81f;

    Vector3 velocity;

    private void Start()
    {
        Controller = GetComponent<CharacterController>();
    }

    void Update()
    {
        float horiz = Input.GetAxis("Horizontal") * Speed * Time.deltaTime;
        float verti = Input.GetAxis("Vertical") * Speed * Time.deltaTime;

        Vector3 movement = Cam.transform.right * horiz + Cam.transform.forward * verti;
        // Dropping y keeps the camera's pitch from pushing the player into or off the ground.
        movement.y = 0.0f;

        Controller.Move(movement);

        if (!Controller.isGrounded)
        {
            velocity.y += Physics.gravity.y * Time.deltaTime;     
        }
        else
        {            
            // A small constant downward speed while grounded keeps the controller pressed to the
            // ground so isGrounded stays true.
            velocity.y = -2.0f;
        }

        Controller.Move(velocity * Time.deltaTime);

        if (movement.magnitude != 0)
        {
            transform.Rotate(Vector3.up * Input.GetAxis("Mouse X") * Cam.gameObject.GetComponent<TPMCameraMove>().sensivity * Time.deltaTime);
            
            Quaternion camRot = Cam.rotation;
            camRot.x = 0.0f;
            camRot.z = 0.0f;

            transform.rotation = Quaternion.Lerp(transform.rotation, camRot, 0.1f);
        }
    }
    
}
