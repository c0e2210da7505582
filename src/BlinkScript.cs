using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BlinkScript : MonoBehaviour
{
    //How far the door should open
    public float openDistance = 3f;
    //How fast the door should open
    public float openSpeed = 2f;
    //How far the door should open downwards
    public float downDistance;

    //Reference to the lid Body on the Y axis
    public Transform lidBody;

    //Reference to the down lid body on the Y axis
    public Transform downLidBody;
    
    //Is the door open or closed
    private bool open;
    //Default position of the door
    private Vector3 defaultDoorPosition;

    public GameObject postProcessing;
    public GameObject topLid;
    public GameObject downLid;
    public GameObject blur1;
    public GameObject blur2;

    /// <summary>
    /// Player control stays off until the blink sequence has finished.
    /// </summary>
    void Start()
    {


        blur2.SetActive(false);
        postProcessing.SetActive(false);
        open = false;
        Camera.main.GetComponent<MouseLook>().enabled = false;
        GameObject.Find("Player").GetComponent<PlayerMovement>().enabled = false;
        // The argument is unused; the first wait is fixed inside the coroutine.
        StartCoroutine("StartBlinking", 5.0f);
    }

    void Update()
    {
        print("open status: "+open);
        // Lerp moves each lid a fraction of the remaining gap each frame, e.g. openSpeed 2 at 60
        // fps covers about 3% per frame.
        if(open)
        {
           
            //Animate the door to above position (Y Axis)
            lidBody.localPosition = new Vector3(lidBody.localPosition.x, Mathf.Lerp(lidBody.localPosition.y, defaultDoorPosition.y + (open ? openDistance : 0), Time.deltaTime * openSpeed), lidBody.localPosition.z);
            //Animate the downlid to below position (Y Axis);
            downLidBody.localPosition = new Vector3(downLidBody.localPosition.x, Mathf.Lerp(downLidBody.localPosition.y, defaultDoorPosition.y - (open ? openDistance : 0), Time.deltaTime * openSpeed), downLidBody.localPosition.z);
        }
        else if(!open)
        {
            //Animate the door to the default position (Y Axis);
            lidBody.localPosition = new Vector3(lidBody.localPosition.x, Mathf.Lerp(lidBody.localPosition.y, defaultDoorPosition.y - (open ? openDistance : 0), Time.deltaTime * openSpeed), lidBody.localPosition.z);
            //Animate the downlid to the default position (Y Axis);
            downLidBody.localPosition = new Vector3(downLidBody.localPosition.x, Mathf.Lerp(downLidBody.localPosition.y, defaultDoorPosition.y + (open ? openDistance : 0) + 2.2f, Time.deltaTime * openSpeed), downLidBody.localPosition.z);
        }
    }

    
    /// <summary>
    /// Timeline: 5 s closed, two open-close blinks with a blur swap between them, then a final
    /// opening after which control returns and both lids are hidden.
    /// </summary>
    IEnumerator StartBlinking(float someParamenter)
    {
        
        yield return new WaitForSeconds(5);

        print("open = true; open lid 1");
        open = true;
        yield return new WaitForSeconds(1);
        postProcessing.SetActive(true);
        yield return new WaitForSeconds(2); // change time if lid should open/close longer

        open = false;
        yield return new WaitForSeconds(1.3f);

        blur1.SetActive(false);
        blur2.SetActive(true);

        yield return new WaitForSeconds(.5f);
        print("open == true; open lid 2");
        open = true;

        yield return new WaitForSeconds(1);
        postProcessing.SetActive(true);

        yield return new WaitForSeconds(2);
        print("open == false; close lid 2");
        open = false;
        yield return new WaitForSeconds(1.3f);
        blur2.SetActive(false);
        yield return new WaitForSeconds(.5f);
        print("open == false; close lid");

        // Sets open to true for the final opening, despite the log text before it.
        open = true;
        yield return new WaitForSeconds(1);
        postProcessing.SetActive(true);
        Camera.main.GetComponent<MouseLook>().enabled = true;
        GameObject.Find("Player").GetComponent<PlayerMovement>().enabled = true;
        topLid.SetActive(false);
        downLid.SetActive(false);


        yield return null;
    }
}
