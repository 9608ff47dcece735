/*
 * Swaps the primary and secondary weapon icons when the Alpha1 key goes down, based on which
 * weapon the Player-tagged object's WeaponSwitch reports as active.
 */
using UnityEngine;
using ControlFreak2;

public class SwitchManager : MonoBehaviour {

    public GameObject primaryWeaponIcon;
    public GameObject secondaryWeaponIcon;

    public GameObject player;

    WeaponSwitch weaponSwitch;

	// Use this for initialization
	void Start ()
    {

	}
	
	// Update is called once per frame
	void Update ()
    {
        // Looked up again every frame, so a replacement Player-tagged object is picked up on the
        // next frame. One must exist whenever Update runs.
        player = GameObject.FindGameObjectWithTag("Player");
        weaponSwitch = player.GetComponent<WeaponSwitch>();

        SwitchPrimaryWeapon();
    }

    public void SwitchPrimaryWeapon()
    {
        // If both active flags are true, the primary branch wins; if neither is true, the icons
        // stay as they are.
        if (CF2Input.GetKeyDown(KeyCode.Alpha1) && weaponSwitch.primaryWeaponActive == true)
        {
            primaryWeaponIcon.SetActive(true);
            secondaryWeaponIcon.SetActive(false);
        }
        else if (CF2Input.GetKeyDown(KeyCode.Alpha1) && weaponSwitch.secondaryWeaponActive == true)
        {
            primaryWeaponIcon.SetActive(false);
            secondaryWeaponIcon.SetActive(true);
        }
    }
}
