/*
 * Plays an opening eye-blink. Player movement and mouse look stay frozen while a coroutine flips
 * the open flag on a fixed schedule, and Update eases both lid transforms toward the matching
 * heights. After the third opening it turns post-processing on, gives control back and hides both
 * lids.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Normal_BlinkScript : MonoBehaviour
{
    public float downDistance;
    public float openDistance =3.0f;
    public float openSpeed =2.0f;
    public Transform lidBody;
    public Transform downLidBody;
    bool open;

    /// <summary>
    /// Not assigned in this class, so it keeps its default of zero and the lid targets below are
    /// absolute local heights.
    /// </summary>
    Vector3 defaultDoorPosition;

    public GameObject postProcessing;

    public GameObject topLid;

    public GameObject downLid;

    // Start is called before the first frame update
    void Start()
    {
        postProcessing.SetActive(false);
        open = false;
        // Both lookups need a main camera with MouseLook and an object named Player with
        // PlayerMovement; StartBlinking turns both back on at the end.
        Camera.main.GetComponent<MouseLook>().enabled = false;
        GameObject.Find("Player").GetComponent<PlayerMovement>().enabled = false;
        StartCoroutine("StartBlinking",5.0f);
    }

    // Update is called once per frame
    void Update()
    {
        print("open status: " + open);

        if (open)
        {
        // With openDistance 3 the top lid heads for y 3 and the bottom lid for y -3. Each frame
        // closes Time.deltaTime * openSpeed of the gap, about 3% at 60 fps with speed 2, so the
        // lids ease in.
        lidBody.localPosition = new Vector3(lidBody.localPosition.x, Mathf.Lerp(lidBody.localPosition.y, defaultDoorPosition.y + (open ? openDistance : 0), Time.deltaTime * openSpeed), lidBody.localPosition.z);
            downLidBody.localPosition = new Vector3(downLidBody.localPosition.x, Mathf.Lerp(downLidBody.localPosition.y, (defaultDoorPosition.y - (open ? openDistance : 0)), Time.deltaTime * openSpeed), downLidBody.localPosition.z);
        }

        else if(!open)
        {
            // Here open is false and the ternaries give 0, so the closed targets are y 0 for the
            // top lid and y 2.2 for the bottom lid.
            lidBody.localPosition = new Vector3(lidBody.localPosition.x, Mathf.Lerp(lidBody.localPosition.y, (defaultDoorPosition.y - (open ? openDistance : 0)), Time.deltaTime * openSpeed), lidBody.localPosition.z);
            downLidBody.localPosition = new Vector3(downLidBody.localPosition.x, Mathf.Lerp(downLidBody.localPosition.y,defaultDoorPosition.y + (open ? openDistance : 0) + 2.2f, Time.deltaTime * openSpeed), downLidBody.localPosition.z);
        }

    }   



    IEnumerator StartBlinking(float someParameter)

    {


        yield return new WaitForSeconds(5);

        // Open Lid 1

        print("open = true; open lid 1");
        open = true;
        
        yield return new WaitForSeconds (1);

       postProcessing.SetActive(true);
        
        yield return new WaitForSeconds(1.5f);

        // Close Lid 1
        
        open = false;
        
        yield return new WaitForSeconds(0.5f);

        yield return new WaitForSeconds(0.5f);

        // Open & Close Lid 2

        print("open == true; open lid 2");
        open = true;

        yield return new WaitForSeconds(0.3f);

        postProcessing.SetActive(true);


        yield return new WaitForSeconds(1.5f);

        print("open == false; close lid 2");
        open = false;

        yield return new WaitForSeconds(0.5f);

        yield return new WaitForSeconds(0.5f);

        print("open == false; close lid");

        // Open Lids
        open = true;

        yield return new WaitForSeconds(0.3f);

        postProcessing.SetActive(true);

        // Set Player back

        Camera.main.GetComponent<MouseLook>().enabled = true;
        GameObject.Find("Player").GetComponent<PlayerMovement>().enabled = true;

        // Disable Eyelids

        topLid.SetActive(false);

        downLid.SetActive(false);


        yield return null;
    }
}
