using UnityEngine;
using ControlFreak2;

/// <summary>
/// The player's sprint and aim states, read and cleared by PlayerStamina, FlameThrower and GunShoot.
/// </summary>
public class CharacterMovement : MonoBehaviour
{
    public bool sprint;
    public bool aim;

    void Update()
    {
        // sprint stays true from LeftShift's key-down until its key-up, unless PlayerStamina
        // forces it off first; then it waits for the next press.
        if (CF2Input.GetKeyDown(KeyCode.LeftShift) == true)
        {
            sprint = true;
        }
        else if (CF2Input.GetKeyUp(KeyCode.LeftShift) == true)
        {
            sprint = false;
        }
    }
}
