/*
 * Heals a Player-tagged collider by value on contact, then plays pickUpFX and removes the pickup
 * in every branch, including when the player is dead or already at 100 health or more.
 */
using UnityEngine;

public class HealthPickUp : MonoBehaviour
{
    public int value;

    public GameObject pickUpFX;

    void Start()
    {
        
    }

    void Update()
    {
           
    }

    void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Player")
        {
            PlayerHealth playerHealth = other.GetComponent<PlayerHealth>();

            // A dead player has health pinned to zero rather than healed.
            if (playerHealth.isDead == true)
            {
                playerHealth.currentHealth = 0;
                Instantiate(pickUpFX, gameObject.transform.position, gameObject.transform.rotation);
            }
            else if(playerHealth.currentHealth >= 100)
            {
                // value is zeroed on this component, so at 100 or more the pickup adds nothing.
                value = 0;
                playerHealth.currentHealth += value;
                Instantiate(pickUpFX, gameObject.transform.position, gameObject.transform.rotation);
            }
            else
            {
                // No cap is applied here, so 95 health plus a value of 20 gives 115.
                playerHealth.currentHealth += value;
                Instantiate(pickUpFX, gameObject.transform.position, gameObject.transform.rotation);
            }
            
            

            Destroy(gameObject);
        }
    }
} //end of class
