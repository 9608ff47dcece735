/*
 * Every frame copies the active primary weapon, melee weapon and gadget names from GameData into
 * three labels, replacing any empty name with a fixed message.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerCurrentWeaponsFX : MonoBehaviour
{
    public Text primaryWeaponText;
    public Text meleeWeaponText;
    public Text gadgetText;

    void Start()
    {
        
    }

    void Update()
    {
        primaryWeaponText.text = GameData.instance.activeWeaponName;
        meleeWeaponText.text = GameData.instance.activeMeleeWeaponName;
        gadgetText.text = GameData.instance.gadgetType;

        // Each label is set first and then overwritten, so the message appears only when the
        // stored name equals the empty string exactly.
        if(GameData.instance.activeWeaponName == string.Empty)
        {
            primaryWeaponText.text = "NO PRIMARY WEAPON ADDED";
        }

        if(GameData.instance.activeMeleeWeaponName == string.Empty)
        {
            meleeWeaponText.text = "NO MELEE WEAPON ADDED";
        }

        if(GameData.instance.gadgetType == string.Empty)
        {
            gadgetText.text = "NO GADGET ADDED";
        }
    }
} //end of class
