/*
 * Clicking the car while it is unused hands control to it: the player is hidden, the car camera
 * turns on and Car_Controls is enabled.
 */
using UnityEngine;

public class ActivateCar : MonoBehaviour
{
    public GameObject player;
    public GameObject cam;
    public bool isCarBeingUsed;
    
    void Start()
    {
        
    }

   
    void Update()
    {
        
    }

    void OnMouseDown()
    {
        if (!isCarBeingUsed)
        {
            Vector3 carPos = gameObject.transform.position;
            // Parenting carries the hidden player along with the car, so it reappears beside the
            // car when Car_Controls unparents it.
            player.transform.SetParent(gameObject.transform);
            player.transform.position = new Vector3(carPos.x + 1.7f, carPos.y + 1.31f, carPos.z);
            player.SetActive(false);
            cam.SetActive(true);
            GetComponent<Car_Controls>().enabled = true;
            isCarBeingUsed = true;
        }
    }
}
