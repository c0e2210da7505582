/*
 * While the centre ray hits the poi, the elevator sound plays and every ElevatorParts SlidingDoor
 * is set open. The light is also turned on and the outer outline hidden. Holding the button there
 * shows the bell animation, the inner outline and the canvas and hides the elevator. Looking at
 * another object closes the doors and restores these objects, and a miss changes nothing.
 * getElevatorParts runs on every frame with a hit, so the tag search repeats each frame.
 */
using UnityEngine;

public class elevator_poi : MonoBehaviour
{
    // POI Script
    
    private Camera camera;
    public GameObject poi;

    public Light light;
    public AudioSource elevatorsound;

    public GameObject innerSphere; // Outline sphere for Poi
    public GameObject outerSphere;
    public GameObject bell;
    public GameObject bellAnimation;
    public GameObject elevator;
    public Canvas elevatorCanvas;




    void Start()
    {
        print("elevator script is working");
        camera = GetComponent<Camera>();
        light.enabled = false;
        bell.SetActive(false);
        bellAnimation.SetActive(false);
        elevatorsound.enabled = false;
        elevatorCanvas.enabled =false;

    }

    void Update()
    {
        print("cursor lockstate "+Cursor.lockState);
        print("elevator sound is playing? "+elevatorsound.isPlaying);
        RaycastHit hit;
        if (Physics.Raycast(camera.ViewportPointToRay(new Vector3(.5f, .5f, 0)), out hit))
        {
            print("I'm looking at " + hit.transform.name);
            print("poiname " + poi.name);

            if (hit.transform.name == poi.name)
            {
                // Start disables the source, so it must be enabled here before Play can make any
                // sound.
                elevatorsound.enabled = true;
                print("went into condition");
                // Play starts the sound only when it is not already playing, so it plays through.
                if (!elevatorsound.isPlaying)
                {
                    elevatorsound.Play();
                }
                getElevatorParts(true);
                light.enabled = true; 
                outerSphere.SetActive(false);
                UnityEngine.Cursor.lockState = CursorLockMode.None;

                // GetMouseButton checks whether the button is held, so this repeats on every frame
                // the button is down.
                if (Input.GetMouseButton(0))
                {
                    bellAnimation.SetActive(true);
                    innerSphere.SetActive(true);
                    elevatorCanvas.enabled =true;
                    
                    elevator.SetActive(false);
                    // Locks the cursor, but the next frame unlocks it again as long as the poi
                    // stays in view.
                    Cursor.lockState = CursorLockMode.Locked;
                    print("Mousklick hat funktioniert");
                }
            }

            else
            {
                getElevatorParts(false);
                outerSphere.SetActive(true);
                innerSphere.SetActive(true);
                // bell is hidden here and in Start, and this script never shows it.
                bell.SetActive(false);
                elevator.SetActive(true);
                light.enabled = false;
                elevatorCanvas.enabled =false;
                bellAnimation.SetActive(false);
                Cursor.lockState = CursorLockMode.Locked;
            }
        }
    }

    

  

    /// <summary>
    /// Sets open on the SlidingDoor of each tagged part; a part without that component gives a null
    /// script, and the assignment throws.
    /// </summary>
    public void getElevatorParts(bool doorOpener)
    { 
        print("elevatorparts");
       var elevatorParts = GameObject.FindGameObjectsWithTag("ElevatorParts");
        foreach (var elevatorPart in elevatorParts)
        {
            SlidingDoor script = elevatorPart.GetComponent<SlidingDoor>();
            script.open = doorOpener;
        }
    }
}
