/*
 * Opens a video when the player looks at poi through this object's camera and holds the left
 * button; both voice sources stop and movement and mouse look freeze. The video closes and control
 * returns when Escape is pressed or when the WaitforVideoEnd timer runs out.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class VideoPOI : MonoBehaviour
{
    public GameObject videoPlayer;

    public Light poiLight;

    public GameObject poi;

    Camera camera;

    public GameObject player;

    public AudioSource pitchedVoice;

    public AudioSource normalVoice;

    // Start is called before the first frame update
    void Start()
    {
        camera = GetComponent<Camera>();
        videoPlayer.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        RaycastHit hit;
        if (Physics.Raycast(camera.ViewportPointToRay(new Vector3(0.5f,0.5f,0)), out hit))
        {
            print("I'm looking at " + hit.transform.name);
            print("poiname " + poi.name);
            // Matching is by name, so any object named like poi counts.
            if(hit.transform.name == poi.name)
            {
                print("went into condition");
                poiLight.enabled = true;
                // The cursor is unlocked while aiming at poi and locked again on looking
                // elsewhere.
                Cursor.lockState = CursorLockMode.None;
                if (Input.GetMouseButton(0)) //Left Mouse button
                {
                    
                    pitchedVoice.Stop();
                    normalVoice.Stop();

                    videoPlayer.SetActive(true);
                    
                    // Needs PlayerMovement on player and MouseLook on this camera object; both are
                    // turned back on when the video closes.
                    player.GetComponent<PlayerMovement>().enabled = false;

                    camera.GetComponent<MouseLook>().enabled = false;

                    // Only the latest 240 second timer runs, so an earlier one cannot hide a
                    // reopened video.
                    StopCoroutine("WaitforVideoEnd");
                    // GetMouseButton stays true while the button is held, so the timer restarts
                    // each frame and the 240 seconds count from the last frame the button was
                    // down.
                    StartCoroutine("WaitforVideoEnd", 240.0f);
                    
                }
            }
            else
            {
                Cursor.lockState = CursorLockMode.Locked;
                poiLight.enabled = false;
            }
        }

        // Escape closes the video early and stops its timer.
        if (videoPlayer.activeInHierarchy && Input.GetKeyDown("escape"))
        {
            // This check sits outside the raycast block, so Escape works even when the ray hits
            // nothing.
            StopCoroutine("WaitforVideoEnd");
            videoPlayer.SetActive(false);
            player.GetComponent<PlayerMovement>().enabled = true;

            camera.GetComponent<MouseLook>().enabled = true;
        }
        

    }

        IEnumerator WaitforVideoEnd(float waitTime) {
         
        yield return new WaitForSeconds(waitTime);

        print("VideoEnd " + waitTime);
        print("video end reached ");

        print("WaitAndPrint " + Time.time);
        videoPlayer.SetActive (false);
        player.GetComponent<PlayerMovement>().enabled = true;

        camera.GetComponent<MouseLook>().enabled = true;
    }
}
