using UnityEngine;

/// <summary>
/// Moves the character as TPSUserControl asks, once per physics step, and shows crouch and jump on
/// its Animator. Turning while aiming is done by TPSUserControl.
/// </summary>
public class TPSCharacter : MonoBehaviour
{
    public float moveSpeed = 4f;

    Animator anim;

    void Start()
    {
        anim = GetComponent<Animator>();
    }

    public void Move(Vector3 move, bool crouch, bool jump, bool aim, Vector3 lookPos)
    {
        transform.position += move * moveSpeed * Time.fixedDeltaTime;

        anim.SetBool("Crouch", crouch);
        anim.SetBool("Jump", jump);
    }
} //end of class
