/*
 * Slides doorBody along one chosen local axis between its starting position and that position
 * offset by openDistance. Trigger entry and exit by a Player-tagged collider set open and switch
 * doorSound, and Update eases the door toward the matching target each frame.
 */
using UnityEngine;

public class SlidingDoor : MonoBehaviour
{
    /// <summary>
    /// x, y and z add openDistance to the starting coordinate; negativeZ and negativeX subtract it.
    /// </summary>
    public enum OpenDirection
    {
        x,
        y,
        z,
        negativeZ,
        negativeX
    }

    public OpenDirection direction = OpenDirection.y;
    public float openDistance = 3.0f;
    public float openSpeed = 2.0f;
    public Transform doorBody;
    public bool open;

    Vector3 defaultDoorPosition;

    public GameObject doorSound;

    void Start()
    {
        doorSound.SetActive(false);
        

        if(doorBody)
        {
            // The cached start position is the closed target. Without doorBody it stays zero, and
            // Update returns early anyway.
            defaultDoorPosition = doorBody.localPosition;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if(!doorBody)
        {
            return;
        }

        if(direction == OpenDirection.x)
        {
            // Example: with start x 1, openDistance 3 and open true, the target is 4. Each frame
            // moves Time.deltaTime * openSpeed of the gap, and Lerp clamps that factor at 1, so a
            // large value makes the door snap.
            doorBody.localPosition = new Vector3 (Mathf.Lerp(doorBody.localPosition.x, defaultDoorPosition.x + (open ? openDistance : 0), Time.deltaTime * openSpeed), doorBody.localPosition.y, doorBody.localPosition.z);
        }

        else if (direction == OpenDirection.y)
        {
            doorBody.localPosition = new Vector3 (doorBody.localPosition.x, Mathf.Lerp(doorBody.localPosition.y, defaultDoorPosition.y + (open ? openDistance : 0), Time.deltaTime * openSpeed), doorBody.localPosition.z);
        }

        else if (direction == OpenDirection.z)
        {
            doorBody.localPosition = new Vector3 (doorBody.localPosition.x, doorBody.localPosition.y, Mathf.Lerp(doorBody.localPosition.z, defaultDoorPosition.z + (open ? openDistance : 0), Time.deltaTime * openSpeed));
        }

        else if (direction == OpenDirection.negativeZ)
        {
            doorBody.localPosition = new Vector3 (doorBody.localPosition.x, doorBody.localPosition.y, Mathf.Lerp(doorBody.localPosition.z, defaultDoorPosition.z - (open ? openDistance : 0), Time.deltaTime * openSpeed));
        }

        else if (direction == OpenDirection.negativeX)
        {
            doorBody.localPosition = new Vector3 (Mathf.Lerp(doorBody.localPosition.x, defaultDoorPosition.x - (open ? openDistance : 0), Time.deltaTime * openSpeed), doorBody.localPosition.y, doorBody.localPosition.z);
        }
    }

        void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
                open = true;
                doorSound.SetActive(true);
        }
    }

    /// <summary>
    /// Any Player-tagged exit closes the door, even while another Player-tagged collider is still
    /// inside.
    /// </summary>
    void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player"))
        {
                doorSound.SetActive(false);
                open = false;
        }
    }
}
