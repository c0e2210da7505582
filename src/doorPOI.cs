/*
 * Highlights the door by turning on doorLight and unlocking the cursor while the centre ray from
 * this camera hits an object with the door's name. Any other hit, or no hit, turns the light off
 * and locks the cursor.
 */
using UnityEngine;

public class doorPOI : MonoBehaviour
{
    // POI Script
    public Light doorLight;
    private Camera camera;

    public GameObject door;

    void Start()
    {
        camera = GetComponent<Camera>();
        doorLight.enabled = false;
    }

    void Update()
    {

        RaycastHit hit;
        // The door light is turned off when the ray hits another object or nothing.
        if (Physics.Raycast(camera.ViewportPointToRay(new Vector3(.5f, .5f, 0)), out hit))
        {
            print("I'm looking at " + hit.transform.name);

            // Matched by name, so any object named like door also lights it.
            if (hit.transform.name == door.name)
            {
                print("went into condition");
                doorLight.enabled = true;
                UnityEngine.Cursor.lockState = CursorLockMode.None;
            }
            else
            {
                UnityEngine.Cursor.lockState = CursorLockMode.Locked;
                doorLight.enabled = false;
            }
        }
        else
        {
            UnityEngine.Cursor.lockState = CursorLockMode.Locked;
            doorLight.enabled = false;


        }

    }
}
