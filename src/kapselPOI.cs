/*
 * Looking at the poi lights it and unlocks the cursor. A click activates audioSource, plays the
 * narration, turns halLight on and starts Flashing. Flashing toggles halLight blinkingTime times,
 * with a random wait before each toggle, then switches it off and deactivates audioSource again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class kapselPOI : MonoBehaviour
{
    // POI Script
    private Camera camera;
    public Light light;
    public GameObject poi;
    public AudioSource narration;
    public Light halLight;
    public float minWaitTime;
   public float maxWaitTime;
   public float blinkingTime;
   public GameObject audioSource;
    




    void Start()
    {
        print("elevator script is working");

        camera = GetComponent<Camera>();
        light.enabled = false;
        // Stopped at start so the narration is heard only after the click.
        narration.Stop();
        halLight.enabled = false;
        print("hallight has been not actived");
        print("halight status: "+halLight.enabled);
    }

    void Update()
    {

        print("cursor lockstate "+Cursor.lockState);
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

                // Only the frame the button goes down starts Flashing, not every held frame.
                if (Input.GetMouseButtonDown(0))
                {
                  // Turned on here and turned off again when Flashing finishes.
                  audioSource.SetActive(true);
                    narration.Play();
                    halLight.enabled = true;

                    // Each new click starts another Flashing, and all of them toggle the same
                    // light.
                    StartCoroutine(Flashing());
                    
                    UnityEngine.Cursor.lockState = CursorLockMode.Locked;
                    print("Mousklick hat funktioniert");
                }

            }

            else
            {
                light.enabled = false;
                Cursor.lockState = CursorLockMode.Locked;
            }
        }
    }

     IEnumerator Flashing()
    {
        int i = 0;
        do
        {
            i++;
            print("i value: "+i);
            yield return new WaitForSeconds(Random.Range(minWaitTime, maxWaitTime));
            halLight.enabled = !halLight.enabled;
        } while (i != blinkingTime);
        halLight.enabled = false;
        print("narration has stopped");
        audioSource.SetActive(false);
    }

}
