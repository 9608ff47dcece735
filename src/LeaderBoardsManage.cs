using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;

#if UNITY_ANDROID
using GooglePlayGames;
using GooglePlayGames.BasicApi;
#endif

public class LeaderBoardsManage : MonoBehaviour
{
    public Text logText;

    public long kills = GameData.instance.totalKills;

    void Start()
    {
        Social.localUser.Authenticate(ProcessAuthentication);
        InvokeRepeating("ReportScore", 15, 15);
    }

    //callback from authenticatipon
    private void ProcessAuthentication(bool success)
    {
        if (success)
        {
            logText.text = "Authenticated, checking achievements";
            Debug.Log("Authenticated, checking achievements");

            //request loaded achievements, and register a callback for processing them
            Social.LoadAchievements(ProcessLoadedAchievements);
            StartCoroutine(DisableLogText());
        }
        else
        {
            Debug.Log("Failed to authenticate");
            logText.text = "Failed to autenticate";
            StartCoroutine(DisableLogText());
        }
    }

    //this function gets called when the LoadAchievement call completes
    void ProcessLoadedAchievements(IAchievement[] achievements)
    {
        if (achievements.Length == 0)
            Debug.Log("Error: no achievements found");
        else
            Debug.Log("Got " + achievements.Length + " achievements");

        Social.ReportProgress("Achievement01", 100.0f, result =>
        {
            if (result)
                Debug.Log("Successfully reported achievement progress");
            else
                Debug.Log("Failed to report achievement");
        });
    }

    private void ReportScore()
    {
        kills = GameData.instance.totalKills;
        Social.ReportScore(kills, "Leaderboard01", KillsCheck);
    }

    void KillsCheck(bool result)
    {
        if (result)
        {
            logText.text = "Score Submission Successful";
            StartCoroutine(DisableLogText());
        }
        else
        {
            logText.text = "Score Submission Failed";
            StartCoroutine(DisableLogText());
        }
    }

    public void ShowLeaderboards()
    {
        Social.ShowLeaderboardUI();
    }

    IEnumerator DisableLogText()
    {
        yield return new WaitForSeconds(3);
        logText.text = string.Empty;
    }
} //end of class
