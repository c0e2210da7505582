/*
 * Casts a ray from the centre of this object's camera each frame. When it hits an object named
 * like poi, the light, the thunder sound and the thunder object turn on, and holding the left
 * button also shows wellblech and the canvas and hides outerSphere. Looking at anything else
 * resets all of these.
 */
using UnityEngine;
using UnityEngine.UI;

public class PoiScript : MonoBehaviour
{

    Camera camera;
    public GameObject poi;
    public Light light;

    public AudioSource thundersound;

    public GameObject thunder;

    public GameObject wellblech;

    public GameObject innerSphere;

    public GameObject outerSphere;

    public Canvas thunderCanvas;

    // Start is called before the first frame update
    void Start()
    {

        camera = GetComponent<Camera>();
        light.enabled =false;
        thundersound.enabled = false;
        thunder.SetActive(false);
        thunderCanvas.enabled = false;
        wellblech.SetActive(false);
        
  
    
    }

    // Update is called once per frame
    void Update()
    {
        RaycastHit hit;
        // If the ray hits nothing, no branch runs and the last state stays as it was.
        if (Physics.Raycast(camera.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0)), out hit))
        {
            print("I'm looking at " + hit.transform.name);
            print("poiname " + poi.name);
            // Matching is by name, so any object that shares poi's name triggers the same effects.
            if (hit.transform.name == poi.name)
            {
                print("went into condition");
                 light.enabled =true;
                 thundersound.enabled = true;
                 thunder.SetActive(true);
                 Cursor.lockState = CursorLockMode.None;
                 if (Input.GetMouseButton(0)) //Left Mouse button
                 {
                    wellblech.SetActive(true);
                    thundersound.enabled = true;
                    thunder.SetActive(true);
                    thunderCanvas.enabled = true;
                    outerSphere.SetActive(false);

                    // The look branch unlocks the cursor every frame, so while the button is held
                    // it is locked again in that same frame.
                    Cursor.lockState = CursorLockMode.Locked;
                    print("Mousklick hat funktioniert");
                    
                }
            }
            else
            {
                light.enabled =false;
                 thundersound.enabled = false;
                 thunder.SetActive(false);
                 wellblech.SetActive(false);
                 outerSphere.SetActive(true);
                 thunderCanvas.enabled = false;
                 Cursor.lockState = CursorLockMode.Locked;
            }
        }
        
    }

    public void Red()
    {
        // Renderer.material gives this renderer its own material instance, so only this object
        // turns red.
        GetComponent<Renderer>().material.color = Color.red;
        Debug.Log("OnTriggerENter");
    }
}
