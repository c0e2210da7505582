/*
 * Looking at the poi turns on its light and unlocks the cursor, and a click plays the countdown
 * sound and starts CountDown. CountDown waits 11 s and turns on the hover light. After one more
 * second it deactivates every FloorParts object, and 10 s later it shows the scene transition.
 * After a further 2.2 s it loads the scene at build index 8. Looking at another object turns the
 * light off and locks the cursor, and a ray that hits nothing changes nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ControlroomPOI : MonoBehaviour
{
    // POI Script
    private Camera camera;
    public GameObject poi;
    public Light light;
    public AudioSource countdownSound;
    public GameObject sceneTransition;
    public GameObject floor;
    public Light hoverLight;

    // Start is called before the first frame update
    void Start()
    {
        camera = GetComponent<Camera>();
        light.enabled = false;
        sceneTransition.SetActive(false);
        hoverLight.enabled = false;
    }

    // Update is called once per frame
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
                light.enabled = true;
                UnityEngine.Cursor.lockState = CursorLockMode.None;

                // Only the frame the button goes down starts the countdown and sound.
                if (Input.GetMouseButtonDown(0))
                {
                    countdownSound.Play();

                    // Each click on the poi starts another CountDown next to any that is already
                    // running.
                    StartCoroutine("CountDown");
                    UnityEngine.Cursor.lockState = CursorLockMode.Locked;
                    print("Mousklick hat funktioniert");
                }
            }

            else
            {
                // Only another hit gets here; if the ray hits nothing, the light and cursor stay
                // as they were.
                light.enabled = false;
                UnityEngine.Cursor.lockState = CursorLockMode.Locked;


            }
        }

    }

    IEnumerator CountDown()
    {
        // Collected before the waits; FindGameObjectsWithTag returns only active objects, so the
        // array holds the parts that were active at the moment of the click.
        var floorParts = GameObject.FindGameObjectsWithTag("FloorParts");
        yield return new WaitForSeconds(11);
        hoverLight.enabled = true;



        yield return new WaitForSeconds(1);
        for (int i = 0; i < floorParts.Length; i ++)
        {
            floorParts[i].SetActive(false);
        }
        yield return new WaitForSeconds(10);
        

        sceneTransition.SetActive(true);


        yield return new WaitForSeconds(2.2f);
        // From click to load takes 11 + 1 + 10 + 2.2 = 24.2 seconds; 8 is the scene's index in the
        // build settings.
        SceneManager.LoadScene(8);

    }

}
