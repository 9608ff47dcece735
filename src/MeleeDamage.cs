/*
 * Deals damageAmount to the EnemyHealth of any collider tagged Enemy that enters this trigger.
 */
using UnityEngine;

public class MeleeDamage : MonoBehaviour
{

    public int damageAmount;

    EnemyHealth aiHealth;

    void OnTriggerEnter (Collider other)
	{

        if (other.gameObject.tag == "Enemy")
        {
           EnemyHealth hitEnemyHealth = other.gameObject.GetComponent<EnemyHealth>();
            hitEnemyHealth.TakeDamage(damageAmount);
        }

	}
}
