/*
 * When StartError is called, shows a warning in noWeaponText if GameData holds no active primary
 * weapon name, and clears the warning otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class StartManage : MonoBehaviour
{
    public Text noWeaponText;
    public GameObject quitButton;

    void Start()
    {
        
    }

    void Update()
    {
        
    }

    public void StartError()
    {
        if (GameData.instance.activeWeaponName == string.Empty)
        {
            noWeaponText.text = "No Primary Weapon Selected";
        }
        else
        {
            noWeaponText.text = string.Empty;
        }
    }
} //end of class
