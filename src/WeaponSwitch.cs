using UnityEngine;

/// <summary>
/// Keeps which of the player's two weapons is out, and shows that weapon's object.
/// </summary>
public class WeaponSwitch : MonoBehaviour
{
    public bool primaryWeaponActive;
    public bool secondaryWeaponActive;

    public GameObject primaryWeapon;
    public GameObject secondaryWeapon;

    WeaponDropPickUp weaponDropPickUp;

    void Start()
    {
        weaponDropPickUp = GetComponent<WeaponDropPickUp>();
    }

    public void SwitchPrimaryWeapon()
    {
        primaryWeaponActive = true;
        secondaryWeaponActive = false;
        primaryWeapon.SetActive(true);
        secondaryWeapon.SetActive(false);

        // A picked-up weapon drop is put away; WeaponDropPickUp reads "none" as no drop.
        weaponDropPickUp.activeWeaponDropName = "none";
    }

    public void SwitchSecondaryWeapon()
    {
        primaryWeaponActive = false;
        secondaryWeaponActive = true;
        primaryWeapon.SetActive(false);
        secondaryWeapon.SetActive(true);
    }
} //end of class
