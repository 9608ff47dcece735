using UnityEngine;

/// <summary>
/// The player's progress and loadout, shared by the menu and the level through GameData.instance,
/// which Awake sets. The shop screens that fill the loadout and status fields are not part of these
/// scripts.
/// </summary>
public class GameData : MonoBehaviour
{
    public static GameData instance;

    [Header("Records")]
    public int totalKills;
    public int bestWave;
    public int cash;
    public int days;
    public int currentLevel;

    [Header("Gadgets")]
    public int seekerMines;
    public int remoteBombs;

    [Header("Loadout")]
    public string activeWeaponName;
    public string activeMeleeWeaponName;
    public string gadgetType;

    [Header("Weapon Status")]
    public string weapon3Status;
    public string weapon4Status;
    public string weapon5Status;
    public string weapon6Status;
    public string weapon7Status;
    public string weapon8Status;
    public string weapon9Status;
    public string weapon10Status;
    public string weapon11Status;
    public string weapon12Status;
    public string weapon13Status;
    public string weapon14Status;

    [Header("Player Status")]
    public string player3Status;
    public string player4Status;
    public string player5Status;
    public string player6Status;
    public string player7Status;
    public string player8Status;
    public string player9Status;
    public string player10Status;
    public string player11Status;
    public string player12Status;

    void Awake()
    {
        instance = this;
    }
} //end of class
