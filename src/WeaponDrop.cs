using UnityEngine;

public class WeaponDrop : MonoBehaviour
{

    public string weaponName;

    GameObject player;
    WeaponDropPickUp weaponPickUp;
    WeaponSwitch weaponSwitch;

    // Use this for initialization
    void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
        // The Player's components are fetched again every frame; a pickup uses those of the
        // object that touched the drop.
        player = GameObject.FindGameObjectWithTag("Player");
        weaponPickUp = player.GetComponent<WeaponDropPickUp>();
        weaponSwitch = player.GetComponent<WeaponSwitch>();
	}

    void OnTriggerEnter (Collider other)
	{
       if (other.tag == "Player")
        {
            weaponPickUp = other.gameObject.GetComponent<WeaponDropPickUp>();
            weaponSwitch = other.gameObject.GetComponent<WeaponSwitch>();
            // The drop name is written before SwitchSecondaryWeapon is called, and then the drop
            // object is removed.
            weaponPickUp.activeWeaponDropName = weaponName;
            weaponSwitch.SwitchSecondaryWeapon();
            Destroy(this.gameObject);
        }
    }
}
