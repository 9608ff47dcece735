/*
 * Drives a flame effect from the Space key, read through CF2Input. Holding the key shows the flame
 * object and, after flameDisableTime seconds, enables the damage collider. Releasing it hides the
 * flame, disables the collider and clears the aim flag on the parent CharacterMovement.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ControlFreak2;

public class FlameThrower : MonoBehaviour
{
    public GameObject flame;
    public float flameDisableTime;
    private CharacterMovement cMovement;
    public bool fireFlame;
    public CapsuleCollider fireCollider;
    // Start is called before the first frame update
    void Start()
    {
        flame.SetActive(false);
        cMovement = GetComponentInParent<CharacterMovement>();
    }

    // Update is called once per frame
    void Update()
    {
        FireFlame();
    }

    public void FireFlame()
    {
        if(CF2Input.GetKeyDown(KeyCode.Space) == true)
        {
            fireFlame = true;
        }
        else if(CF2Input.GetKeyUp(KeyCode.Space) == true)
        {
            fireFlame = false;
        }
        if(fireFlame == true)
        {
            flame.SetActive(true);
            StartCoroutine(EnableFlameCollider());               
        }
        else if(fireFlame == false)
        {
            // Cancels any pending delayed collider enable, so a release before flameDisableTime
            // has passed leaves the collider off.
            StopAllCoroutines();
            flame.SetActive(false);
            cMovement.aim = false;
            fireCollider.enabled = false;
        }
    }

    IEnumerator EnableFlameCollider()
    {
        yield return new WaitForSeconds(flameDisableTime);
        fireCollider.enabled = true;

    }
}
