using UnityEngine;

/// <summary>
/// The player's health. Once it falls to 0 the player is dead, and stays dead until ResetPlayer
/// revives it with revivePlayer.
/// </summary>
public class PlayerHealth : MonoBehaviour
{
    public float currentHealth = 100f;
    public bool isDead;
    public bool revivePlayer;

    void Update()
    {
        if (revivePlayer == true)
        {
            isDead = false;
        }
        else if (currentHealth <= 0)
        {
            isDead = true;
        }
    }
} //end of class
