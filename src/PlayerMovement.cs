/*
 * Moves a CharacterController on the horizontal and vertical axes relative to its own facing, and
 * builds up gravity in velocity.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour
{

  public CharacterController controller;

  public float speed = 12f;
  public float gravity = -9.81f;

  public Transform groundCheck;
  public float groundDistance = 0.4f;
  public LayerMask groundMask;

  bool isGrounded;

  Vector3 velocity;

    // Update is called once per frame
    void Update()
    {
        isGrounded = Physics.CheckSphere(groundCheck.position, groundDistance, groundMask);

        if(isGrounded && velocity.y < 0)
        {
          // A small downward pull while grounded keeps the controller on the ground instead of
          // letting falling speed keep growing.
          velocity.y = -2f;
        }

        float x = Input.GetAxis("Horizontal");
        float z = Input.GetAxis("Vertical");

        Vector3 move = transform.right * x + transform.forward * z;

        

        controller.Move(move * speed * Time.deltaTime);


        velocity.y += gravity * Time.deltaTime;

        controller.Move(velocity * Time.deltaTime);
    }
}
