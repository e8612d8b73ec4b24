using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Rewarded video ads. A menu request grants 25 points; a game-over request grants a free continue.
/// </summary>
public class VideoScript : MonoBehaviour {
    public GameObject player,loading,error,rewarded,notenought;
    private RewardBasedVideoAd rewardBasedVideo;
    /// <summary>
    /// typOdmeny true means the menu reward.
    /// </summary>
    private bool typOdmeny, showWanted;
    private int pokus;



    public void Start()
    {
        // Handlers are added once, on the shared instance.
        rewardBasedVideo = RewardBasedVideoAd.Instance;

        rewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
        rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
        rewardBasedVideo.OnAdStarted += HandleRewardBasedVideoStarted;
        rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
        rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
    }

    // The shared instance outlives this object, so its handlers are taken off again.
    void OnDestroy()
    {
        rewardBasedVideo.OnAdLoaded -= HandleRewardBasedVideoLoaded;
        rewardBasedVideo.OnAdFailedToLoad -= HandleRewardBasedVideoFailedToLoad;
        rewardBasedVideo.OnAdStarted -= HandleRewardBasedVideoStarted;
        rewardBasedVideo.OnAdRewarded -= HandleRewardBasedVideoRewarded;
        rewardBasedVideo.OnAdClosed -= HandleRewardBasedVideoClosed;
    }

    public void StartAdMenu()
    {
        RequestRewardBasedVideo();
        notenought.SetActive(false);
        loading.SetActive(true);
        typOdmeny = true;
        showWanted = true;
    }

    public void StartAdGO()
    {
        RequestRewardBasedVideo();
        loading.SetActive(true);
        typOdmeny = false;
        showWanted = true;
    }

    void Update()
    {
        // Polls every frame. showWanted is cleared on show, start, reward, close, cancel or giving up,
        // which stops repeated Show calls.
        if (rewardBasedVideo.IsLoaded()&&showWanted)
        {
            rewardBasedVideo.Show();
            showWanted = false;
        }

        // Escape is the Android back key; it cancels the wait.
        if (Input.GetKeyDown(KeyCode.Escape) && showWanted)
        {
            StopLoading();
        }
    }

    #region reklamka
    private void RequestRewardBasedVideo()
    {
        string adUnitId = "YOUR_AD_UNIT_ID";

        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();
        // Load the rewarded video ad with the request.
        rewardBasedVideo.LoadAd(request, adUnitId);
    }

    public void HandleRewardBasedVideoLoaded(object sender, System.EventArgs args)
    {
        pokus = 0;
        loading.SetActive(false);
    }

    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        // Up to three reloads after a failure, so four requests in all before the error shows.
        // Success, start, close, cancel and giving up reset the count; after a cancel a failure
        // is dropped.
        if (!showWanted) return;
        if (pokus<3)
        {
            RequestRewardBasedVideo();
            pokus++;
        }
        else
        {
            loading.SetActive(false);
            error.SetActive(true);
            StartCoroutine(CloseError());
            // Clearing showWanted stops a late load from being shown.
            showWanted = false;
            pokus = 0;
        }
    }

    IEnumerator CloseError()
    {
        yield return new WaitForSeconds(2);
        error.SetActive(false);
    }

    public void StopLoading()
    {
        showWanted = false;
        pokus = 0;
        loading.SetActive(false);
        error.SetActive(false);
    }

    public void HandleRewardBasedVideoStarted(object sender, System.EventArgs args)
    {
        pokus = 0;
        showWanted = false;
    }

    public void HandleRewardBasedVideoClosed(object sender, System.EventArgs args)
    {
        pokus = 0;
        showWanted = false;
    }

    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        pokus = 0;
        showWanted = false;
        // Uses the type set by the most recent StartAdMenu or StartAdGO call.
        if (typOdmeny)
        {
            gameObject.GetComponent<PointsSystem>().globalPoints += 25;
            gameObject.GetComponent<PointsSystem>().PointsUpdate();
        }
        else
        {
            player.GetComponent<PlayerManager>().ContinueButtonFree();
        }
        rewarded.SetActive(true);
        StartCoroutine(CloseRewarded());
    }

    IEnumerator CloseRewarded()
    {
        yield return new WaitForSeconds(2);
        rewarded.SetActive(false);
    }
    #endregion
}
