using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Achievement screen. Every frame each check compares a GameData value with its threshold and,
/// once it is reached, puts the row's Info string into its Text. Nothing resets a row, so it stays
/// unlocked while this object lives even if the value later drops.
/// </summary>
public class Achievements : MonoBehaviour
{
    [Header("Achievement Management")]
    public GameObject achievementScreen;

    /// <summary>
    /// Each achievement pairs a Text row with the string shown once it is earned. Until then the
    /// row keeps whatever text it already had.
    /// </summary>
    [Header("Kill Achievement")]
    //kill 10 achievement
    public Text kill10Achievement;
    public string kill10Info;
    //kill 100 achievement
    public Text kill100Achievement;
    public string kill100Info;
    //kill 500 achievement
    public Text kill500Achievement;
    public string kill500Info;
    //kill 1000 achievement
    public Text kill1000Achievement;
    public string kill1000Info;

    /// <summary>
    /// Rows for weapons 3 to 14. Each watches its own weaponNStatus in GameData.
    /// </summary>
    [Header("Unlock Weapon Achievement")]
    //unlock 3 weapons achievement
    public Text unlockedWeapon3Text;
    public string unlockWeapon3Info;
    //unlock 4 weapons achievement
    public Text unlockedWeapon4Text;
    public string unlockWeapon4Info;
    //unlock 5 weapons achievement
    public Text unlockedWeapon5Text;
    public string unlockWeapon5Info;
    //unlock 6 weapons achievement
    public Text unlockedWeapon6Text;
    public string unlockWeapon6Info;
    //unlock 7 weapons achievement
    public Text unlockedWeapon7Text;
    public string unlockWeapon7Info;
    //unlock 8 weapons achievement
    public Text unlockedWeapon8Text;
    public string unlockWeapon8Info;
    //unlock 9 weapons achievement
    public Text unlockedWeapon9Text;
    public string unlockWeapon9Info;
    //unlock 10 weapons achievement
    public Text unlockedWeapon10Text;
    public string unlockWeapon10Info;
    //unlock 11 weapons achievement
    public Text unlockedWeapon11Text;
    public string unlockWeapon11Info;
    //unlock 12 weapons achievement
    public Text unlockedWeapon12Text;
    public string unlockWeapon12Info;
    //unlock 13 weapons achievement
    public Text unlockedWeapon13Text;
    public string unlockWeapon13Info;
    //unlock 14 weapons achievement
    public Text unlockedWeapon14Text;
    public string unlockWeapon14Info;

    [Header("Unlock Player Achievement")]
    //unlock player 3 achievement
    public Text unlockedPlayer3Text;
    public string unlockPlayer3Info;
    //unlock player 4 achievement
    public Text unlockedPlayer4Text;
    public string unlockPlayer4Info;
    //unlock player 5 achievement
    public Text unlockedPlayer5Text;
    public string unlockPlayer5Info;
    //unlock player 6 achievement
    public Text unlockedPlayer6Text;
    public string unlockPlayer6Info;
    //unlock player 7 achievement
    public Text unlockedPlayer7Text;
    public string unlockPlayer7Info;
    //unlock player 8 achievement
    public Text unlockedPlayer8Text;
    public string unlockPlayer8Info;
    //unlock player 9 achievement
    public Text unlockedPlayer9Text;
    public string unlockPlayer9Info;
    //unlock player 10 achievement
    public Text unlockedPlayer10Text;
    public string unlockPlayer10Info;
    //unlock player 11 achievement
    public Text unlockedPlayer11Text;
    public string unlockPlayer11Info;
    //unlock player 12 achievement
    public Text unlockedPlayer12Text;
    public string unlockPlayer12Info;

    /// <summary>
    /// Level rows check currentLevel and wave rows check bestWave.
    /// </summary>
    [Header("Other Achievements")]
    //level 10 achievement
    public Text unlockLevel10Text;
    public string unlockLevel10Info;
    //level 15 achievement
    public Text unlockLevel15Text;
    public string unlockLevel15Info;
    //reach wave 5 achievement
    public Text reachWave5;
    public string reachWave5Info;
    //reach wave 10 achievement
    public Text reachWave10;
    public string reachWave10Info;
    //reach wave 15 achievement
    public Text reachWave15;
    public string reachWave15Info;

    void Start()
    {

    }

    /// <summary>
    /// All checks run every frame and are independent of each other, so their order does not
    /// matter. Rows also update while the screen is closed, not only when it is opened.
    /// </summary>
    void Update()
    {
        Kill10Achievement();
        Kill100Achievement();
        Kill500Achievement();
        Kill1000Achievement();

        UnlockWeapon3Achievement();
        UnlockWeapon4Achievement();
        UnlockWeapon5Achievement();
        UnlockWeapon6Achievement();
        UnlockWeapon7Achievement();
        UnlockWeapon8Achievement();
        UnlockWeapon9Achievement();
        UnlockWeapon10Achievement();
        UnlockWeapon11Achievement();
        UnlockWeapon12Achievement();
        UnlockWeapon13Achievement();
        UnlockWeapon14Achievement();

        UnlockPlayer3Achievement();
        UnlockPlayer4Achievement();
        UnlockPlayer5Achievement();
        UnlockPlayer6Achievement();
        UnlockPlayer7Achievement();
        UnlockPlayer8Achievement();
        UnlockPlayer9Achievement();
        UnlockPlayer10Achievement();
        UnlockPlayer11Achievement();
        UnlockPlayer12Achievement();

        ReachLevel10Achievement();
        ReachLevel15Achievement();

        ReachWave5();
        ReachWave10();
        ReachWave15();
    }

    //opens the achievements screen
    public void OpenAchievementScreen()
    {
        achievementScreen.SetActive(true);
    }
    //close the achievements screen
    public void CloseAchievementScreen()
    {
        achievementScreen.SetActive(false);
    }

    //checks if player has killed 10 zombies
    public void Kill10Achievement()
    {
        // Thresholds use >=, so jumping past one (9 kills to 12) still unlocks it. Tiers stack: at
        // 500 kills the 10, 100 and 500 rows all show. GameStats writes its running maximum into
        // totalKills, so these rows follow the best count seen.
        if (GameData.instance.totalKills >= 10)
        {
            kill10Achievement.text = kill10Info;
        }
    }
    //checks if player has killed 100 zombies
    public void Kill100Achievement()
    {
        if (GameData.instance.totalKills >= 100)
        {
            kill100Achievement.text = kill100Info;
        }
    }
    //checks if player has killed 500 zombies
    public void Kill500Achievement()
    {
        if (GameData.instance.totalKills >= 500)
        {
            kill500Achievement.text = kill500Info;
        }
    }
    //checks if player has killed 1000 zombies
    public void Kill1000Achievement()
    {
        if (GameData.instance.totalKills >= 1000)
        {
            kill1000Achievement.text = kill1000Info;
        }
    }

    //checks if the player has unlocked weapon 3
    public void UnlockWeapon3Achievement()
    {
        // This is an exact, case-sensitive match, so "Owned" or a null status leaves the row
        // locked.
        if (GameData.instance.weapon3Status == "owned")
        {
            unlockedWeapon3Text.text = unlockWeapon3Info;
        }
    }
    //checks if the player has unlocked weapon 4
    public void UnlockWeapon4Achievement()
    {
        if (GameData.instance.weapon4Status == "owned")
        {
            unlockedWeapon4Text.text = unlockWeapon4Info;
        }
    }
    //checks if the player has unlocked weapon 5
    public void UnlockWeapon5Achievement()
    {
        if (GameData.instance.weapon5Status == "owned")
        {
            unlockedWeapon5Text.text = unlockWeapon5Info;
        }
    }
    //checks if the player has unlocked weapon 6
    public void UnlockWeapon6Achievement()
    {
        if (GameData.instance.weapon6Status == "owned")
        {
            unlockedWeapon6Text.text = unlockWeapon6Info;
        }
    }
    //checks if the player has unlocked weapon 7
    public void UnlockWeapon7Achievement()
    {
        if (GameData.instance.weapon7Status == "owned")
        {
            unlockedWeapon7Text.text = unlockWeapon7Info;
        }
    }
    //checks if the player has unlocked weapon 8
    public void UnlockWeapon8Achievement()
    {
        if (GameData.instance.weapon8Status == "owned")
        {
            unlockedWeapon8Text.text = unlockWeapon8Info;
        }
    }
    //checks if the player has unlocked weapon 9
    public void UnlockWeapon9Achievement()
    {
        if (GameData.instance.weapon9Status == "owned")
        {
            unlockedWeapon9Text.text = unlockWeapon9Info;
        }
    }
    //checks if the player has unlocked weapon 10
    public void UnlockWeapon10Achievement()
    {
        if (GameData.instance.weapon10Status == "owned")
        {
            unlockedWeapon10Text.text = unlockWeapon10Info;
        }
    }
    //checks if the player has unlocked weapon 11
    public void UnlockWeapon11Achievement()
    {
        if (GameData.instance.weapon11Status == "owned")
        {
            unlockedWeapon11Text.text = unlockWeapon11Info;
        }
    }
    //checks if the player has unlocked weapon 12
    public void UnlockWeapon12Achievement()
    {
        if (GameData.instance.weapon12Status == "owned")
        {
            unlockedWeapon12Text.text = unlockWeapon12Info;
        }
    }
    //checks if the player has unlocked weapon 13
    public void UnlockWeapon13Achievement()
    {
        if (GameData.instance.weapon13Status == "owned")
        {
            unlockedWeapon13Text.text = unlockWeapon13Info;
        }
    }
    //checks if the player has unlocked weapon 14
    public void UnlockWeapon14Achievement()
    {
        if (GameData.instance.weapon14Status == "owned")
        {
            unlockedWeapon14Text.text = unlockWeapon14Info;
        }
    }

    //checks if the player has unlocked player 3
    public void UnlockPlayer3Achievement()
    {
        if (GameData.instance.player3Status == "owned")
        {
            unlockedPlayer3Text.text = unlockPlayer3Info;
        }
    }
    //checks if the player has unlocked player 4
    public void UnlockPlayer4Achievement()
    {
        if (GameData.instance.player4Status == "owned")
        {
            unlockedPlayer4Text.text = unlockPlayer4Info;
        }
    }
    //checks if the player has unlocked player 5
    public void UnlockPlayer5Achievement()
    {
        if (GameData.instance.player5Status == "owned")
        {
            unlockedPlayer5Text.text = unlockPlayer5Info;
        }
    }
    //checks if the player has unlocked player 6
    public void UnlockPlayer6Achievement()
    {
        if (GameData.instance.player6Status == "owned")
        {
            unlockedPlayer6Text.text = unlockPlayer6Info;
        }
    }
    //checks if the player has unlocked player 7
    public void UnlockPlayer7Achievement()
    {
        if (GameData.instance.player7Status == "owned")
        {
            unlockedPlayer7Text.text = unlockPlayer7Info;
        }
    }
    //checks if the player has unlocked player 8
    public void UnlockPlayer8Achievement()
    {
        if (GameData.instance.player8Status == "owned")
        {
            unlockedPlayer8Text.text = unlockPlayer8Info;
        }
    }
    //checks if the player has unlocked player 9
    public void UnlockPlayer9Achievement()
    {
        if (GameData.instance.player9Status == "owned")
        {
            unlockedPlayer9Text.text = unlockPlayer9Info;
        }
    }
    //checks if the player has unlocked player 10
    public void UnlockPlayer10Achievement()
    {
        if (GameData.instance.player10Status == "owned")
        {
            unlockedPlayer10Text.text = unlockPlayer10Info;
        }
    }
    //checks if the player has unlocked player 11
    public void UnlockPlayer11Achievement()
    {
        if (GameData.instance.player11Status == "owned")
        {
            unlockedPlayer11Text.text = unlockPlayer11Info;
        }
    }
    //checks if the player has unlocked player 12
    public void UnlockPlayer12Achievement()
    {
        if (GameData.instance.player12Status == "owned")
        {
            unlockedPlayer12Text.text = unlockPlayer12Info;
        }
    }

    /// <summary>
    /// Reaching level 15 also satisfies the level 10 check, so both rows show.
    /// </summary>
    public void ReachLevel10Achievement()
    {
        if(GameData.instance.currentLevel >= 10)
        {
            unlockLevel10Text.text = unlockLevel10Info;
        }
    }
    public void ReachLevel15Achievement()
    {
        if(GameData.instance.currentLevel >= 15)
        {
            unlockLevel15Text.text = unlockLevel15Info;
        }
    }

    //reach wave 5
    public void ReachWave5()
    {
        // bestWave 12 unlocks the wave 5 and wave 10 rows but not wave 15.
        if (GameData.instance.bestWave >= 5)
        {
            reachWave5.text = reachWave5Info;
        }
    }
    //reach wave 10
    public void ReachWave10()
    {
        if (GameData.instance.bestWave >= 10)
        {
            reachWave10.text = reachWave10Info;
        }
    }
    //reach wave 15
    public void ReachWave15()
    {
        if (GameData.instance.bestWave >= 15)
        {
            reachWave15.text = reachWave15Info;
        }
    }
} //end of class
