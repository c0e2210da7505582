/*
 * Each frame a ray from the centre of this camera's view is checked against the poi object's name.
 * While the player looks at it, the light, sound, inner outline and axe animation are shown, the
 * axe is hidden and the cursor is unlocked. A click then shows the stick animation and the canvas,
 * plays the sound and locks the cursor again. Looking at any other object undoes these changes,
 * but a ray that hits nothing leaves everything as it was.
 */
using UnityEngine;

public class Axe_poi : MonoBehaviour
{
    // POI Script

    private Camera camera;
    public GameObject poi;

    public Light light;
    public AudioSource eleveatorsound;

    public GameObject innerSphere; // Outline sphere for Poi
    public GameObject outerSphere;
    public GameObject stickAnimation;
    public GameObject axe;
    public GameObject axeAnimation;
    public Canvas axeCanvas;


    void Start()
    {
        print("elevator script is working");
        // The ray comes from this object's own Camera component, so the script has to sit on a
        // camera or Update cannot cast its ray.
        camera = GetComponent<Camera>();
        light.enabled = false;
        eleveatorsound.enabled = false;
        stickAnimation.SetActive(false);
        axeCanvas.enabled = false;
        axeAnimation.SetActive(false);

    }

    void Update()
    {
        print("cursor lockstate " + Cursor.lockState);
        RaycastHit hit;
        // Viewport point (0.5, 0.5) is the centre of the screen, where the player is looking; on a
        // miss neither branch runs.
        if (Physics.Raycast(camera.ViewportPointToRay(new Vector3(.5f, .5f, 0)), out hit))
        {
            print("I'm looking at " + hit.transform.name);
            print("poiname " + poi.name);

            // Objects are matched by name, so any object with the same name as poi also counts as
            // a hit.
            if (hit.transform.name == poi.name)
            {
                print("went into condition");
                light.enabled = true;
                eleveatorsound.enabled = true;
                outerSphere.SetActive(false);
                innerSphere.SetActive(true);
                axe.SetActive(false);
                print("begin Animation");
                axeAnimation.SetActive(true);
                // While the gaze stays on the poi, the cursor is unlocked again every frame, even
                // after a click has locked it.
                Cursor.lockState = CursorLockMode.None;

                // GetMouseButtonDown is true only in the frame the button goes down, so the sound
                // starts once a click.
                if (Input.GetMouseButtonDown(0))
                {
                    stickAnimation.SetActive(true);
                    
                    eleveatorsound.Play();
                    print("bell was set active");
                    eleveatorsound.enabled = true;
                    axeCanvas.enabled = true;
                    innerSphere.SetActive(false);
                    outerSphere.SetActive(false);
                    Cursor.lockState = CursorLockMode.Locked;
                    print("Mousklick hat funktioniert");
                }
            }

            else
            {
                // Undoes the gaze state: the outer outline and the axe come back, and the sound,
                // light, animations and canvas are turned off.
                outerSphere.SetActive(true);
                light.enabled = false;
                eleveatorsound.enabled = false;
                stickAnimation.SetActive(false);
                axeAnimation.SetActive(false);
                axe.SetActive(true);
                axeCanvas.enabled = false;
                Cursor.lockState = CursorLockMode.Locked;
            }
        }
    }
}
