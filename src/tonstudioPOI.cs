/*
 * Runs a gaze-and-click narration. Looking at narrationPOITrigger lights poiLight and frees the
 * cursor. A click stops otherClip, hides video and runs Flashing, which plays narrationVersion,
 * blinks halLight and finally deactivates narrationObject.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class tonstudioPOI : MonoBehaviour
{
    Camera camera;
    public GameObject narrationPOITrigger;
    public Light poiLight;
    public Light halLight;

    public AudioSource narrationVersion;

    public GameObject narrationObject;

    public float minWaitTime;
    public float maxWaitTime;

    public float blinkingTime;

    public AudioSource otherClip;

    public GameObject video;

    // Start is called before the first frame update
    void Start()
    {
        camera = GetComponent<Camera>();
        poiLight.enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        RaycastHit hit;
        // If the ray hits nothing, poiLight and the cursor keep their last state.
        if (Physics.Raycast(camera.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0)), out hit))
        {
            print("I'm looking at " + hit.transform.name);
            print("poiname " + narrationPOITrigger.name);
            if (hit.transform.name == narrationPOITrigger.name)
            {
                print("went into condition");
                poiLight.enabled = true;
                Cursor.lockState = CursorLockMode.None;

                // Only the frame the button goes down starts Flashing and the narration.
                if (Input.GetMouseButtonDown(0)) //Left Mouse button
                {
                    otherClip.Stop();
                    video.SetActive(false);

                    // Each new click starts another Flashing beside any that is still running, so
                    // their toggles interleave.
                    StartCoroutine("Flashing");

                    Cursor.lockState = CursorLockMode.Locked;
                    print("Mousklick hat funktioniert");
                }
            }
            else
            {
                poiLight.enabled = false;
                Cursor.lockState = CursorLockMode.Locked;
            }
        }
    }

    IEnumerator Flashing()
    {
        narrationVersion.Play();
        int i=0;
        // The do-while toggles at least once. With blinkingTime 3, three toggles from off leave
        // halLight on, so it is forced off after the loop. The count is matched exactly, so
        // blinkingTime must be a positive whole number.
        do{
            i++; 
            print("i value: " +  i);
            // Random.Range with floats can return any value from minWaitTime to maxWaitTime, both
            // included.
            yield return new WaitForSeconds(Random.Range(minWaitTime,maxWaitTime));
            halLight.enabled = !halLight.enabled;
        }while(i!=blinkingTime);
        halLight.enabled = false;
        narrationObject.SetActive(false);
         print("narration has stopped");
    }
}
