/*
 * When a collider tagged Enemy enters this trigger, applies damageAmount to its EnemyHealth and
 * then calls EnemyHurt on it.
 */
using UnityEngine;
public class ProjectileDamage : MonoBehaviour {

    public int damageAmount;

    EnemyHealth aiHealth;

    // Use this for initialization
    void Start ()
	{
    }

    void OnTriggerEnter (Collider other)
	{

        if (other.gameObject.tag == "Enemy")
        {
           EnemyHealth hitEnemyHealth = other.gameObject.GetComponent<EnemyHealth>();
            hitEnemyHealth.TakeDamage(damageAmount);
            hitEnemyHealth.EnemyHurt();
        }

	}
}
