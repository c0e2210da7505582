/*
 * Starts a narration when the player looks at narrationPOITrigger through this camera and clicks.
 * The click stops otherClip, hides video and runs Flashing, which plays narrationVersion while
 * toggling halLight at random intervals. When the count ends, halLight is off and narrationObject
 * is deactivated.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class mishpult_rechtsPOI : MonoBehaviour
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

    public GameObject video;
    public AudioSource otherClip;

    void Start()
    {
        camera = GetComponent<Camera>();
        poiLight.enabled = false;
    }

    void Update()
    {
        RaycastHit hit;
        if (Physics.Raycast(camera.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0)), out hit))
        {
            print("I'm looking at " + hit.transform.name);
            print("poiname " + narrationPOITrigger.name);
            // Matching is by object name, and poiLight follows the gaze: on while aimed at the
            // trigger, off otherwise.
            if (hit.transform.name == narrationPOITrigger.name)
            {
                print("went into condition");
                poiLight.enabled = true;
                Cursor.lockState = CursorLockMode.None;
                // GetMouseButtonDown is true only in the frame the button goes down, so one long
                // click starts Flashing once.
                if (Input.GetMouseButtonDown(0)) //Left Mouse button
                {
                    otherClip.Stop();
                    video.SetActive(false);
                    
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
        // Example: blinkingTime 4 with waits between 0.2 and 0.6 seconds toggles halLight four
        // times over 0.8 to 2.4 seconds. The loop ends only when i equals blinkingTime, so that
        // value must be a positive whole number.
        do{
            i++; 
            print("i value: " +  i);
            yield return new WaitForSeconds(Random.Range(minWaitTime,maxWaitTime));
            halLight.enabled = !halLight.enabled;
        }while(i!=blinkingTime);
        // Forced off at the end, whatever state the last toggle left.
        halLight.enabled = false;
        narrationObject.SetActive(false);
         print("narration has stopped");
    }

}
