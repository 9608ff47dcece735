/*
 * Each frame shows whichever of three melee weapon objects has a name matching GameData's active
 * melee weapon name, and hides the other two.
 */
using UnityEngine;

public class MeleeWeaponManager : MonoBehaviour {

    [Header("Melee Manage")]
    [Header("Melee Weapons")]
    public string meleeWeapon1Name;
    public GameObject meleeWeapon1;
    public string meleeWeapon2Name;
    public GameObject meleeWeapon2;
    public string meleeWeapon3Name;
    public GameObject meleeWeapon3;

    // Use this for initialization
    void Start ()
	{
  
    }
	
	// Update is called once per frame
	void Update ()
	{
    // The checks run in this order, so if two configured names are equal the later weapon wins; if
    // none matches, all three objects keep their current active states.
    EnableMeleeWeapon1();
    EnableMeleeWeapon2();
    EnableMeleeWeapon3();
    }

    void EnableMeleeWeapon1()
    {
        if (GameData.instance.activeMeleeWeaponName == meleeWeapon1Name)
        {
            meleeWeapon1.SetActive(true);
            meleeWeapon2.SetActive(false);
            meleeWeapon3.SetActive(false);
        }
    }

    void EnableMeleeWeapon2()
    {
        if (GameData.instance.activeMeleeWeaponName == meleeWeapon2Name)
        {
            meleeWeapon1.SetActive(false);
            meleeWeapon2.SetActive(true);
            meleeWeapon3.SetActive(false);
        }
    }

    void EnableMeleeWeapon3()
    {
        if (GameData.instance.activeMeleeWeaponName == meleeWeapon3Name)
        {
            meleeWeapon1.SetActive(false);
            meleeWeapon2.SetActive(false);
            meleeWeapon3.SetActive(true);
        }
    }
}
