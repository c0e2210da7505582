/*
 * Looking at the poi lights it and unlocks the cursor. Holding the mouse button there shows the
 * end screen, hides sceneItems and turns off movement and mouse look. Looking at another object
 * while the end screen is closed locks and hides the cursor again. activateScene reverses the
 * click's changes.
 */
using UnityEngine;

public class MainMenuPOI : MonoBehaviour
{
    // POI Script

    public Light poiLight;
    public GameObject poi;
    public Canvas endscreen;
    public GameObject sceneItems;
    public GameObject player;
    /// <summary>
    /// Set in the Inspector here rather than taken from this object, so the script does not need to
    /// sit on the camera.
    /// </summary>
    public Camera camera;


    void Start()
    {
        endscreen.enabled = false;
        poiLight.enabled = false;
    }
    

    void Update()
    {

        RaycastHit hit;
        if (Physics.Raycast(camera.ViewportPointToRay(new Vector3(.5f, .5f, 0)), out hit))
        {
            print("I'm looking at " + hit.transform.name);
            print("poiname " + poi.name);

            if (hit.transform.name == poi.name)
            {
                print("went into condition");
                poiLight.enabled = true;
                UnityEngine.Cursor.lockState= CursorLockMode.None;

                // GetMouseButton is true on every frame the button is held, so this block runs
                // again each such frame without changing anything further.
                if (Input.GetMouseButton(0))
                {
                    UnityEngine.Cursor.visible = true;
                    player.GetComponent<PlayerMovement>().enabled = false;
                    camera.GetComponent<MouseLook>().enabled = false;
                    endscreen.enabled = true;
                    sceneItems.SetActive(false);
                    print("Mousklick hat funktioniert");
                }
            }

            else if (!endscreen.enabled)
            {
                // Leaving the POI relocks the cursor and re-enables look, but not while the end
                // screen is open, so its button can still be clicked.
                UnityEngine.Cursor.lockState = CursorLockMode.Locked;
                camera.GetComponent<MouseLook>().enabled = true;
                poiLight.enabled = false;
                UnityEngine.Cursor.visible = false;
                
            }
        }
    }

    public void activateScene()
    {
        sceneItems.SetActive(true);
        endscreen.enabled = false;
        camera.GetComponent<MouseLook>().enabled = true;
        player.GetComponent<PlayerMovement>().enabled = true;
        // Cursor.visible is left true here; it is hidden only when Update next sees the gaze on
        // another object.
        Cursor.lockState = CursorLockMode.Locked;


    }
}
