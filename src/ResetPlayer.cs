/*
 * Revives the object tagged Player on request: Reset restores health to 100, raises revivePlayer
 * for two seconds, adds 150 to the pick-up amount and switches to the secondary weapon.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ResetPlayer : MonoBehaviour
{
    public GameObject player;
    private PlayerHealth playerHealth;
    private DisableShield playerShield;
    private WeaponSwitch weaponSwitch;
    private TempHolder tempHold;

    void Start()
    {
    }

    /// <summary>
    /// References are fetched again every frame so they follow whichever object has the Player tag;
    /// Reset and PlayerStart need at least one Update to have run first.
    /// </summary>
    void Update()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        playerHealth = player.GetComponent<PlayerHealth>();
        playerShield = player.GetComponentInChildren<DisableShield>();
        weaponSwitch = player.GetComponent<WeaponSwitch>();
        tempHold = player.GetComponent<TempHolder>();
    }

    public void Reset()
    {
        playerHealth.currentHealth = 100f;
        Time.timeScale = Time.timeScale;
        playerHealth.revivePlayer = true;
        StartCoroutine(DisableRevive());
        tempHold.pickUpAmount += 150;
        weaponSwitch.SwitchSecondaryWeapon();
    }

    IEnumerator DisableRevive()
    {
        yield return new WaitForSeconds(2f);
        playerHealth.revivePlayer = false;
    }

    //Player Start 
    public void PlayerStart()
    {
        playerHealth.currentHealth = 100;
    }

}
