/*
 * Every frame, shows GameData cash and picks a rank label by comparing the kill total from the
 * GameStats on this object with four inspector thresholds.
 */
using UnityEngine;
using UnityEngine.UI;

public class CashRewards : MonoBehaviour {

    private GameStats gameStats;
    public Text rewardText;

    [Header("Reward Properties")]
    public int beginnerKills;
    public int noviceKills;
    public int proKills;
    public int legendaryKills;

    [Header("UI Components")]
    public Text totalKillsText;
    public Text playerStatus;

	void Start () {

        // GameStats must sit on this same object, since Update reads it every frame.
        gameStats = GetComponent<GameStats>(); // Reference the game stats component

	}

    void Update()
    {

        UpdateCashReward();
        rewardText.text = GameData.instance.cash.ToString();
    }

    void UpdateCashReward()
    {

        // Checked top to bottom; with beginnerKills 10 and legendaryKills 100, 5 kills shows
        // BEGINNER and 150 shows LEGENDARY.
        if(gameStats.totalKills <= beginnerKills)
        {
            playerStatus.text = "BEGINNER";
        }
        else if(gameStats.totalKills > noviceKills && gameStats.totalKills <= proKills && gameStats.totalKills < legendaryKills)
        {
            playerStatus.text = "NOVICE";
        }
        else if(gameStats.totalKills > proKills && gameStats.totalKills <= legendaryKills)
        {
            playerStatus.text = "PROFESSIONAL";
        }
        else if(gameStats.totalKills > legendaryKills)
        {
            playerStatus.text = "LEGENDARY";
        }

    }

}
