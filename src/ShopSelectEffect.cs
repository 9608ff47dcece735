/*
 * Each frame, reads the category flags of a SelectionMenu on the same GameObject and enlarges the
 * matching icon. The selected icon is scaled to selectedSize, and the other four to normalSize.
 */
using UnityEngine;

public class ShopSelectEffect : MonoBehaviour {

    /// <summary>
    /// Fetched with GetComponent in Start, so a SelectionMenu must sit on this GameObject before
    /// Update starts reading its flags.
    /// </summary>
    SelectionMenu selectionMenu;
    public Vector3 normalSize;
    public Vector3 selectedSize;

    //player show case icon
    [Header("Mask Icon")]
    public GameObject playerIcon;
    public GameObject maskIcon;
    public GameObject gunIcon;
    public GameObject meleeIcon;
    public GameObject gadgetIcon;



	void Start ()
    {
        selectionMenu = GetComponent<SelectionMenu>();
    }

    /// <summary>
    /// Checks the flags in the order player, mask, primary, melee, gadget, and the first true one
    /// wins. Example: after GadgetWeaponSelection only gadgetWeaponSelect is true, so gadgetIcon
    /// gets selectedSize. With every flag false, no scale is written and the icons keep their last
    /// sizes.
    /// </summary>
    void SelectedScreen()
    {
        //while in player show case
        if(selectionMenu.playerSelect == true)
        {
            playerIcon.transform.localScale = selectedSize;
            maskIcon.transform.localScale = normalSize;
            gunIcon.transform.localScale = normalSize;
            meleeIcon.transform.localScale = normalSize;
            gadgetIcon.transform.localScale = normalSize;
        }
        else if(selectionMenu.maskSelect == true)
        {
            playerIcon.transform.localScale = normalSize;
            maskIcon.transform.localScale = selectedSize;
            gunIcon.transform.localScale = normalSize;
            meleeIcon.transform.localScale = normalSize;
            gadgetIcon.transform.localScale = normalSize;
        }
        else if(selectionMenu.primaryWeaponSelect == true)
        {
            playerIcon.transform.localScale = normalSize;
            maskIcon.transform.localScale = normalSize;
            gunIcon.transform.localScale = selectedSize;
            meleeIcon.transform.localScale = normalSize;
            gadgetIcon.transform.localScale = normalSize;
        }
        else if (selectionMenu.meleeWeaponSelect == true)
        {
            playerIcon.transform.localScale = normalSize;
            maskIcon.transform.localScale = normalSize;
            gunIcon.transform.localScale = normalSize;
            meleeIcon.transform.localScale = selectedSize;
            gadgetIcon.transform.localScale = normalSize;
        }
        else if (selectionMenu.gadgetWeaponSelect == true)
        {
            playerIcon.transform.localScale = normalSize;
            maskIcon.transform.localScale = normalSize;
            gunIcon.transform.localScale = normalSize;
            meleeIcon.transform.localScale = normalSize;
            gadgetIcon.transform.localScale = selectedSize;
        }
    }
	
	void Update ()
    {
        SelectedScreen();
    }
}
