/*
 * Links the menu's leaderboard button to Google Play Games. Start activates the platform so that
 * Social calls go through it. The button then submits the score and shows the leaderboard, starts
 * sign-in, or shows an offline panel.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class LeaderboardScript : MonoBehaviour
{
    public bool enable;
    public GameObject internet;
    void Start()
    {
        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().Build();
        PlayGamesPlatform.InitializeInstance(config);
        PlayGamesPlatform.Activate();
    }

    public void LeaderboardButton(){
        if(Application.internetReachability!=NetworkReachability.NotReachable){
            if (Social.localUser.authenticated)
            {
                // GetInt yields 0 for a missing key, so a player with no saved record submits
                // nothing.
                if(PlayerPrefs.GetInt("_rec")>0){
                    AddScoreToLeaderboard(PlayerPrefs.GetInt("_rec"));
                }
                PlayGamesPlatform.Instance.ShowLeaderboardUI("YOUR_LEADERBOARD_ID");
            }
            else
            {
                // This only starts sign-in and ignores the result, so the leaderboard opens on a
                // later press.
                Social.localUser.Authenticate((bool success) =>
                {
                });
            }
        }
        else{
            // Requires MainManagerMenu on this same GameObject.
            GetComponent<MainManagerMenu>().internetError=true;
            GetComponent<MainManagerMenu>().inMenu=false;
            internet.SetActive(true);
        }
        
    }

    public void CloseError()
    {
        internet.SetActive(false);
    }

    /// <summary>
    /// Static so that other scripts can submit scores. It does nothing when not signed in.
    /// </summary>
    public static void AddScoreToLeaderboard(long score)
    {
        if (Social.localUser.authenticated)
        {
            Social.ReportScore(score, "YOUR_LEADERBOARD_ID", (bool success) => { });
        }
    }

}
