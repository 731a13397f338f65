/*
 * Drives the car by moving and turning its transform directly from WASD input in fixed steps. Left
 * Shift gives control back to the player and clears ActivateCar's flag so the car can be clicked
 * again.
 */
using UnityEngine;

public class Car_Controls : MonoBehaviour
{
    public float gasThrust = 1f;
    public float brakeThrust = 0.3f;
    public float turnSpeed = 20f;
    public GameObject cam;
    public GameObject player;

    void Start()
    {
        
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.LeftShift))
        {
            cam.SetActive(false);
            player.SetActive(true);
            player.transform.SetParent(null);
            GetComponent<ActivateCar>().isCarBeingUsed = false;
            this.enabled = false;
        }
    }

    private void FixedUpdate()
    {
        if (Input.GetKey(KeyCode.W))
        {
            transform.position += transform.forward * gasThrust * Time.fixedDeltaTime;
        }
        if (Input.GetKey(KeyCode.S))
        {
            // Reverse uses brakeThrust, so with the defaults backing up runs at 0.3 units per
            // second against 1 going forward, and holding W and S together nets 0.7.
            transform.position += transform.forward * -brakeThrust * Time.fixedDeltaTime;
        }
        if (Input.GetKey(KeyCode.A))
        {
            transform.Rotate(0f, -turnSpeed * Time.fixedDeltaTime, 0f);
        }
        if (Input.GetKey(KeyCode.D))
        {
            transform.Rotate(0f, turnSpeed * Time.fixedDeltaTime, 0f);
        }
    }

}
