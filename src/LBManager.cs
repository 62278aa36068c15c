/*
 * Connects the game to one Google Play Games leaderboard through Unity's Social API. Awake keeps
 * the first instance as a static handle, activates Play Games if no user is signed in yet, and
 * starts sign-in, whose result arrives in HandleAuthenticate. Reporting, showing and loading
 * scores all use BOARD_ID and need a signed-in user. The Req_ methods are thin entry points, and
 * Req_Get_BestScore turns the score that LoadHighScore caches into a number.
 */
using GooglePlayGames.BasicApi; //Platform API
using GooglePlayGames;
using GooglePlayGames.BasicApi.SavedGame;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using System;

public class LBManager : MonoBehaviour
{
    /// <summary>
    /// Set by the first Awake to run; later instances leave it unchanged.
    /// </summary>
    public static LBManager instance;

    private const string BOARD_ID = "YOUR_LEADERBOARD_ID";

    public void Awake()
    {
        try
        {
            if(instance == null)
            {
                instance = this;
            }

            // Activate makes Play Games the Social.Active platform, so the Social calls here and
            // in the other methods reach Google Play Games. It is skipped when a user is already
            // signed in, but Authenticate runs either way and reports to HandleAuthenticate.
            bool bSigned = Social.localUser.authenticated;
            if (!bSigned)
            {
                Debug.Log("=================[Mouse]!localuser");
                PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().Build(); PlayGamesPlatform.InitializeInstance(config);
                PlayGamesPlatform.Activate();
            }
            Social.localUser.Authenticate(HandleAuthenticate);        
        }
        catch(Exception e)
        {
            // Setup or sign-in errors are only logged, leaving the component without a signed-in
            // user.
            Debug.Log("=================[Mouse]Social Manager Initialize fail : " + e.ToString());
        }
    }

    private void HandleAuthenticate(bool success)
    {
        Debug.Log("=================[Mouse]result");

        if (success == true)
        {
            Debug.Log("=================[Mouse]result success");
            Social.CreateLeaderboard();
            Social.CreateLeaderboard().id = BOARD_ID;
        }
        else
        {
            Debug.Log("=================[Mouse]result fail");
        }
    }

    public void reportScore(int score)
    {
        // Scores from a user who is not signed in are dropped, not queued; the callback only logs
        // the outcome.
        if (Social.localUser.authenticated)
        {
            Debug.Log("=================[Mouse]Report score : " + score);
            Social.ReportScore(score, BOARD_ID
                , (success) => { Debug.Log("=================[Mouse]" + (success ? "Reported score to leaderboard successfully (" + score + ")" : "Failed to report score")); }
            );
        }
    }

    public void ShowLeaderBoard()
    {
        // The cast needs Social.Active to be the Play Games platform, as Activate in Awake sets
        // it.
        if (Social.localUser.authenticated)
        {
            Debug.Log("[Mouse]ShowLeaderBoard");
            ((PlayGamesPlatform)Social.Active).ShowLeaderboardUI(BOARD_ID);
        }
        else
        {
            Debug.Log("[Mouse]Not Loded Social.localUser.authenticated");
        }
    }

    /// <summary>
    /// The local player's score from the last load that found it; null until one has.
    /// </summary>
    private static string _localScore = null;

    public static string LoadHighScore()
    {
        // LoadScores delivers its results through this callback rather than inline, so a call
        // returns what the last delivered load found.
        Social.LoadScores(BOARD_ID, scores =>
        {
            if (scores.Length > 0)
            {
                foreach (IScore score in scores)
                {
                    if (score.userID == Social.localUser.id)
                    {
                        _localScore = score.formattedValue;
                        break;
                    }
                }
            }
            Debug.Log("=================[Mouse]No scores loaded");
        });

        Debug.Log("=================[Mouse]Best Score string is : " + _localScore);
        return _localScore;
    }

    public ulong Req_Get_BestScore()
    {
        // Convert.ToInt64 turns a null string into 0, so before any load has delivered a score
        // this returns 0; a cached "1200" gives 1200.
        ulong HighScore = (ulong)Convert.ToInt64(LoadHighScore());

        Debug.Log("=================[Mouse]Best Score is : " + HighScore);
        return HighScore;
    }

    public void Req_Update_BestScore(int BestScore)
    {
        reportScore(BestScore);
    }

    public void Req_Activate_LeaderBoard()
    {
        ShowLeaderBoard();
    }

}
