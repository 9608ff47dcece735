/*
 * Button handlers that forward login, show-leaderboard and post-score actions to
 * LeaderboardManager; posting always sends a fixed score of 100 to leaderBoardID.
 */
using UnityEngine;
using UnityEngine.UI;
 
public class LeaderboardView : MonoBehaviour
{
    private string leaderBoardID = "PROVIDE_YOUR_LEADERBOARD_ID_HERE";
 
    public void OnLogin(string id)
    {
        LeaderboardManager.AuthenticateToGameCenter();
    }
 
    public void OnShowLeaderboard()
    {
        LeaderboardManager.ShowLeaderboard();
    }
 
    public void OnPostScore()
    {
        LeaderboardManager.ReportScore(100, leaderBoardID);
    }
}
