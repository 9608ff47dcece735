using UnityEngine;
 
/// <summary>
/// Static entry points that LeaderboardView forwards its button handlers to.
/// </summary>
public class LeaderboardManager : MonoBehaviour
{
   public static void AuthenticateToGameCenter()
   {

   }

   public static void ReportScore(long score,string leaderboardID)
   {
      
   }

   public static void ShowLeaderboard()
   {
      
   }
}
