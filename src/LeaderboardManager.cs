/*
 * Static wrappers around Unity's Social API that authenticate the local user, report a score to a
 * given leaderboard and open the leaderboard UI.
 */
using UnityEngine;
 
public class LeaderboardManager : MonoBehaviour
{
   public static void AuthenticateToGameCenter()
   {
      Social.localUser.Authenticate(success =>
      {
         if (success)
            Debug.Log("Authentication successful");
         else
            Debug.Log("Failed to authenticate");
      });
   }

   public static void ReportScore(long score,string leaderboardID)
   {
      // The outcome arrives later through the callback and is only logged, not returned to the
      // caller.
      Social.ReportScore(score, leaderboardID, success =>
      {
         if (success)
            Debug.Log("Reported score successfully");
         else
            Debug.Log("Failed to report score");
      });
   }

   public static void ShowLeaderboard()
   {
      Social.ShowLeaderboardUI();
   }
}
