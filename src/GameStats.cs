/*
 * Each frame advances an in-game clock that counts days, shows the kill total, and writes the
 * highest kill count seen and the day count back into GameData.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class GameStats : MonoBehaviour
{
    public int totalKills;
    public Text killsText;

    public int highestKills;

    [Header("Time")]
    public TimeSpan currentTime;
    public int days;
    public int dayLength;
    public int speed = 1;
    public float time;
    public Text timeText;

    void Start()
    {

    }

    void Update()
    {
        ChangeTime();

        totalKills = GameData.instance.totalKills;
        killsText.text = totalKills.ToString();

        HighestKills();

        // totalKills in GameData is overwritten with the running maximum, so any lower value
        // written elsewhere is raised again on the next frame.
        GameData.instance.totalKills = highestKills;
        GameData.instance.days = days;
    }

    void HighestKills()
    {
        if(totalKills > highestKills)
        {
            highestKills = totalKills;
        }
    }

    void ChangeTime()
    {
        time += Time.deltaTime * speed;

        if (time > dayLength)
        {
            days += 1;
            time = 0;
        }

        currentTime = TimeSpan.FromSeconds(time);
        // TimeSpan prints as hours:minutes:seconds, so keeping the first two parts shows 90
        // seconds as 00:01.
        string[] timeParts = currentTime.ToString().Split(':');

        timeText.text = timeParts[0] + ":" + timeParts[1];
    }
} //end of class
