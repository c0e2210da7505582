/*
 * Swaps a complete model for its animation when the player looks at tressorPOITrigger through this
 * camera and holds the left button. poiLight marks the target while it is aimed at, and nothing in
 * this class switches the swap back.
 */
using UnityEngine;

public class tressorPOI : MonoBehaviour
{


    Camera camera;
    public GameObject tressorPOITrigger;
    public GameObject tressorCompleteObejct;

    public GameObject tressorAnimation;

    public Light poiLight;

    public GameObject poiLightObject;

    // Start is called before the first frame update
    void Start()
    {
        camera = GetComponent<Camera>();
        // The animation object stays hidden until the click activates it.
        tressorAnimation.SetActive(false);

        poiLight.enabled = false;
        
    }

    // Update is called once per frame
    void Update()
    {
        RaycastHit hit;
        if (Physics.Raycast(camera.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0)), out hit))
        {
            print("I'm looking at " + hit.transform.name);
            print("poiname " + tressorPOITrigger.name);
            if (hit.transform.name == tressorPOITrigger.name)
            {
                print("went into condition");
                poiLight.enabled = true;
                Cursor.lockState = CursorLockMode.None;
                if (Input.GetMouseButton(0)) //Left Mouse button
                {
                    // This runs every frame the button is held; after the first frame, repeating
                    // these calls changes nothing.
                    poiLightObject.SetActive(false);
                    tressorCompleteObejct.SetActive(false);
                    tressorAnimation.SetActive(true);
                    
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
}
