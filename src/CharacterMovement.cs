using UnityEngine;

/// <summary>
/// The player's sprint and aim states, read and cleared by PlayerStamina, FlameThrower and GunShoot.
/// </summary>
public class CharacterMovement : MonoBehaviour
{
    public bool sprint;
    public bool aim;
}
