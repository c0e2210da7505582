using UnityEngine;

/// <summary>
/// Pitch rotates this camera locally; yaw rotates playerBody so movement follows the view.
/// </summary>
public class MouseLook : MonoBehaviour
{
  public float mouseSensitivity = 100f;

  public Transform playerBody;

  float xRotation = 0f;
  

    // Start is called before the first frame update
    void Start()
    {
        Cursor.lockState = CursorLockMode.Locked;
    }

    // Update is called once per frame
    void Update()
    {
        // Scaling by deltaTime keeps turning speed independent of frame rate at a given
        // sensitivity.
        float mouseX = Input.GetAxis("Mouse X") * mouseSensitivity * Time.deltaTime;
        float mouseY = Input.GetAxis("Mouse Y") * mouseSensitivity * Time.deltaTime;

        xRotation -= mouseY;
        // Clamping pitch to ±90 degrees stops the view from flipping over the top or bottom.
        xRotation = Mathf.Clamp(xRotation, -90f, 90f); 

        transform.localRotation = Quaternion.Euler(xRotation, 0, 0);
        playerBody.Rotate(Vector3.up * mouseX);
    }
}
