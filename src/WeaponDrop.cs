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
        // The Player's components are fetched again every frame, and the weaponSwitch used on
        // pickup comes from here.
        player = GameObject.FindGameObjectWithTag("Player");
        weaponPickUp = player.GetComponent<WeaponDropPickUp>();
        weaponSwitch = player.GetComponent<WeaponSwitch>();
	}

    void OnTriggerEnter (Collider other)
	{
       if (other.tag == "Player")
        {
            weaponPickUp = other.gameObject.GetComponent<WeaponDropPickUp>();
            // The drop name is written before SwitchSecondaryWeapon is called, and then the drop
            // object is removed.
            weaponPickUp.activeWeaponDropName = weaponName;
            weaponSwitch.SwitchSecondaryWeapon();
            Destroy(this.gameObject);
        }
    }
}
