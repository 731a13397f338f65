/*
 * Orbits the camera around lookAt from accumulated mouse input each LateUpdate. It pulls the
 * camera in to any collisionLayer surface between the target and the orbit point, then aims it at
 * the target.
 */
using UnityEngine;

public class TPMCameraMove : MonoBehaviour
{
    private const float YMin = 0.0f;
    private const float YMax = 50.0f;

    public Transform lookAt;
    public Transform Player;

    public float distance = 10.0f;

    private float currentX = 0.0f;
    private float currentY = 0.0f;

    public float sensivity = 4.0f;

    public LayerMask collisionLayer;

    private void LateUpdate()
    {
        currentX += Input.GetAxis("Mouse X") * sensivity * Time.deltaTime;
        currentY += Input.GetAxis("Mouse Y") * sensivity * Time.deltaTime;

        // Pitch stays between 0 and 50 degrees, which keeps the camera level with or above the
        // target, while yaw is left unbounded.
        currentY = Mathf.Clamp(currentY, YMin, YMax);

        Vector3 direction = new Vector3(0, 0, -distance);
        Quaternion rotation = Quaternion.Euler(currentY, currentX, 0);
        // With both angles at zero, the camera sits distance units straight behind lookAt along
        // world -Z.
        Vector3 targetPosition = lookAt.position + rotation * direction;

        RaycastHit hit;
        if (Physics.Raycast(lookAt.position, targetPosition - lookAt.position, out hit, distance, collisionLayer))
        {
            targetPosition = hit.point;
        }

        transform.position = targetPosition;

        transform.LookAt(lookAt.position);
    }
}
