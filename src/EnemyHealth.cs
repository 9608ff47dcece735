using UnityEngine;

/// <summary>
/// Enemy health. Damage lowers it, and the first time it reaches 0 the enemy dies: the kill is
/// counted in GameData and the enemy is removed.
/// </summary>
public class EnemyHealth : MonoBehaviour
{
    public int startingHealth = 100;
    public int currentHealth;

    // Set by ExplodeCollider when an explosion reaches this enemy.
    public bool explodeDamage;

    bool isDead;
    Animator anim;

    void Start()
    {
        currentHealth = startingHealth;
        anim = GetComponent<Animator>();
    }

    void Update()
    {
        // An explosion takes all the health that is left.
        if (explodeDamage == true)
        {
            TakeDamage(currentHealth);
        }
    }

    public void TakeDamage(int amount)
    {
        if (isDead)
        {
            return;
        }

        currentHealth -= amount;

        if (currentHealth <= 0)
        {
            Death();
        }
    }

    public void EnemyHurt()
    {
        anim.SetTrigger("Hurt");
    }

    void Death()
    {
        isDead = true;
        GameData.instance.totalKills += 1;
        Destroy(gameObject);
    }
} //end of class
