using UnityEngine;

/// <summary>
/// Marks the player's shield; ResetPlayer looks it up among the player's children.
/// </summary>
public class DisableShield : MonoBehaviour
{

}
