/*
 * Every frame shows the weapon model that matches activeWeaponDropName. A named drop weapon
 * replaces both regular weapons, and "none" brings back the primary or secondary weapon according
 * to WeaponSwitch's flags.
 */
using UnityEngine;

public class WeaponDropPickUp : MonoBehaviour
{
    public string activeWeaponDropName;
    public string weaponDrop1Name;
    public GameObject weaponDrop1;
    public string weaponDrop2Name;
    public GameObject weaponDrop2;
    public GameObject secondaryWeapon;
    public GameObject primaryWeapon;
    WeaponSwitch weaponSwitch;

    void Start()
    {
        weaponSwitch = GetComponent<WeaponSwitch>();
    }

    void Update()
    {
        EnableDropWeapon();
    }

    private void EnableDropWeapon()
    {
        // weaponDrop1Name is tested first, so if both names are equal the first drop wins; any
        // other name except "none" changes nothing.
        if (activeWeaponDropName == weaponDrop1Name)
        {
            weaponDrop1.SetActive(true);
            weaponDrop2.SetActive(false);
            primaryWeapon.SetActive(false);
            secondaryWeapon.SetActive(false);
        }
        else if (activeWeaponDropName == weaponDrop2Name)
        {
            weaponDrop1.SetActive(false);
            weaponDrop2.SetActive(true);
            primaryWeapon.SetActive(false);
            secondaryWeapon.SetActive(false);
        }
        else if (activeWeaponDropName == "none")
        {
            // Only the chosen regular weapon is switched on; the other keeps its state, and with
            // neither flag set nothing changes.
            if (weaponSwitch.primaryWeaponActive)
            {
                primaryWeapon.SetActive(true);
                weaponDrop1.SetActive(false);
                weaponDrop2.SetActive(false);
            }
            else if (weaponSwitch.secondaryWeaponActive)
            {
                secondaryWeapon.SetActive(true);
                weaponDrop1.SetActive(false);
                weaponDrop2.SetActive(false);
            }
        }
    }
}
