/*
 * Wraps the Supersonic ad SDK as a scene singleton. Awake starts the SDK with an app key and the
 * device id, Start subscribes the event handlers, and the public request methods show rewarded
 * videos or interstitials. Results come back through SDK events: a closed rewarded video calls
 * GameOverCtrl.Req_Continue, and an interstitial that either shows or fails to show calls
 * GameOverCtrl.Req_Replay. The first interstitial is loaded when the interstitial init success
 * event arrives, and another load is requested after every show attempt. Each step is written to
 * the Unity console and also appended to an in-memory log string.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using Supersonic;
using GoogleMobileAds.Api;
using Debug = UnityEngine.Debug;
using Random = UnityEngine.Random;
using Exception = System.Exception;

public class ADManager : MonoBehaviour {

   #region Reperence Class
   /// <summary>
   /// Receives the continue and replay calls made from the ad callbacks, so it must be assigned
   /// before a rewarded video closes or an interstitial reports its show result.
   /// </summary>
   public GameOverCtrl m_cGameOverCtrl;
   #endregion

   #region Singleton
   [HideInInspector]
   public static ADManager instance = null;
   #endregion

   #region Ad Member
      //AdMob연동
   private AdRequest m_cAdRequest;
   /// <summary>
   /// Filled in initAds from SystemInfo.deviceUniqueIdentifier and passed as the user id to each of
   /// the three Supersonic init calls.
   /// </summary>
   private string uniqueUserId = string.Empty;
   #endregion

   #region Free App Key
   [Header("Android Lite version Key")]
   public string Android_Lite_AppKey = string.Empty;
   #endregion

   #region Pro App Key
   [Header("Android Pro version Key")]
   public string Android_Pro_AppKey = string.Empty;
   #endregion

   #region IOS App Key
   [Header("IOS Lite version Key")]
   public string IOS_Lite_AppKey = string.Empty;
   #endregion

   #region Pro App Key
   [Header("IOS Pro version Key")]
   public string IOS_Pro_AppKey = string.Empty;
   #endregion

   #region Log Member
   /// <summary>
   /// Accumulates newline-prefixed entries for as long as the component lives; Start empties it.
   /// </summary>
   private string DebugLog = string.Empty;
   #endregion


	/// <summary>
	/// Only the first instance is stored in instance, but every instance still calls initAds.
	/// Passing true selects Android_Pro_AppKey.
	/// </summary>
	public void Awake()
	{
		if(instance == null) {
			instance = this;
		}
      initAds(true);
	}

	/// <summary>
	/// Handlers are attached here, after Awake has already started the SDK and initialised its ad
	/// units.
	/// </summary>
	private void Start() {
      InitAdsCallBack();
      DebugLog = string.Empty;
	}

   /// <summary>
   /// Returns everything logged since Start, one entry per line.
   /// </summary>
   public string returnDebugLog()
   {
      return DebugLog;
   }


   #region Request
   /// <summary>
   /// Story, custom and point requests all show the same rewarded video. What follows is decided by
   /// RewardedVideoAdClosedEvent, which asks GameOverCtrl to continue.
   /// </summary>
   public void Req_ContinueStory_AD()
   {
      ShowRewardedAd();
   }

   public void Req_ContinueCustom_AD()
   {
      ShowRewardedAd();
   }

   public void Req_Point_AD()
   {
      ShowRewardedAd();
   }

   /// <summary>
   /// Shows an interstitial with probability 1/cnt, because Random.Range(0, cnt) on ints excludes
   /// cnt and only a roll of 0 shows. With cnt = 3 the roll is 0, 1 or 2, so on average one game
   /// over in three shows an ad. With the default of 1 the roll is always 0, so every call shows.
   /// </summary>
   public void Req_GameOver_AD(int cnt = 1)
   {
      int nRand = UnityEngine.Random.Range(0, cnt);

      if(nRand > 0) {
         return;
      }else {
         ShowIntersTitial();
      }
   }
   #endregion

   #region Initialize
   /// <summary>
   /// Only the Android keys are consulted, chosen by isPro. The SDK is started and the app launch
   /// is reported first. Client-side callbacks are enabled before the rewarded video, offerwall and
   /// interstitial units are initialised, and all three use the same key and id.
   /// </summary>
   public void initAds(bool isPro = false) {
      string AppKey = string.Empty;
      if(isPro) {
         AppKey = Android_Pro_AppKey;
      } else {
         AppKey = Android_Lite_AppKey;
      }


      // SDK init
      Supersonic.Agent.start();

      Supersonic.Agent.reportAppStarted();

      // set user unique id
      uniqueUserId = SystemInfo.deviceUniqueIdentifier;
      SupersonicConfig.Instance.setClientSideCallbacks(true);

      // get adId UnsupportedException is expected if Plugins/Android does not exist      
      Supersonic.Agent.getAdvertiserId();

      Supersonic.Agent.validateIntegration();
      // init RewardedVideo

      Supersonic.Agent.initRewardedVideo(AppKey, uniqueUserId);
      Supersonic.Agent.initOfferwall(AppKey, uniqueUserId);
      Supersonic.Agent.initInterstitial(AppKey, uniqueUserId);
   }

   /// <summary>
   /// Attaches handlers with +=, so each call adds another subscription; Start calls it once.
   /// </summary>
   private void InitAdsCallBack()
   {

      ///Rewarded
      // rewarded video events:
      SupersonicEvents.onRewardedVideoInitSuccessEvent += RewardedVideoInitSuccessEvent;
      SupersonicEvents.onRewardedVideoInitFailEvent += RewardedVideoInitFailEvent;
      SupersonicEvents.onRewardedVideoAdOpenedEvent += RewardedVideoAdOpenedEvent;
      SupersonicEvents.onRewardedVideoAdClosedEvent += RewardedVideoAdClosedEvent;
      SupersonicEvents.onVideoAvailabilityChangedEvent += VideoAvailabilityChangedEvent;
      SupersonicEvents.onVideoStartEvent += VideoStartEvent;
      SupersonicEvents.onVideoEndEvent += VideoEndEvent;
      SupersonicEvents.onRewardedVideoAdRewardedEvent += RewardedVideoAdRewardedEvent;
      

      // InterstitialAd Init event handlers
      SupersonicEvents.onInterstitialInitSuccessEvent += InterstitialInitSuccessEvent;
      SupersonicEvents.onInterstitialInitFailedEvent += InterstitialInitFailEvent;

      // InterstitialAd Load event handlers
      SupersonicEvents.onInterstitialReadyEvent += InterstitialReadyEvent;
      SupersonicEvents.onInterstitialLoadFailedEvent += InterstitialLoadFailedEvent;

      // InterstitialAd show event handlers
      SupersonicEvents.onInterstitialShowSuccessEvent += InterstitialShowSuccessEvent;
      SupersonicEvents.onInterstitialShowFailedEvent += InterstitialShowFailEvent;
      SupersonicEvents.onInterstitialClickEvent += InterstitialAdClickedEvent;
      SupersonicEvents.onInterstitialOpenEvent += InterstitialAdOpenedEvent;
      SupersonicEvents.onInterstitialCloseEvent += InterstitialAdClosedEvent;
   }

   
   /// <summary>
   /// Pass-throughs to the SDK's own availability checks; they only report status.
   /// </summary>
   public bool isVideoAdsReady() {
      return Supersonic.Agent.isRewardedVideoAvailable();
   }

    public bool isOfferwallAdsReady() {
        return Supersonic.Agent.isOfferwallAvailable();
    }

    public bool isInterstitialReady(string txt = "") {
        return Supersonic.Agent.isInterstitialReady();
    }
   #endregion

	#region Show Ad
    
    /// <summary>
    /// The availability check only decides which line is logged, because showRewardedVideo is
    /// called in both branches. Any exception from the SDK is caught and logged instead of reaching
    /// the caller.
    /// </summary>
    public void ShowRewardedAd()
	{
		try{

			Debug.Log("=================[ADManager] Show Ads Rewarded");
            DebugLog += '\n' + "=================[ADManager] Show Ads Rewarded";

            if (Supersonic.Agent.isRewardedVideoAvailable()) {
                Debug.Log("=================[ADManager]isRewardedVideoAvailable() : Success");
                DebugLog += '\n' + "=================[ADManager]isRewardedVideoAvailable() : Success";
                Supersonic.Agent.showRewardedVideo();
            } else {
                Debug.Log("=================[ADManager]isRewardedVideoAvailable() : Fail");
                DebugLog += '\n' + "=================[ADManager]isRewardedVideoAvailable() : Fail";
                Supersonic.Agent.showRewardedVideo();
            }

			
		}catch(Exception e) {
            DebugLog += '\n' + "=================[ADManager]Exception ShowRewardedAd() : " + e.ToString();
			Debug.Log("=================[ADManager]Exception ShowRewardedAd() : " + e.ToString());
		}
	}

	/// <summary>
	/// Shows the interstitial only if the SDK reports it ready, then always requests the next one
	/// through the singleton. A load is therefore queued even when nothing was shown.
	/// </summary>
	public void ShowIntersTitial(string adsTxt = "")
	{
		try{

            DebugLog += '\n' + "=================[ADManager] Show Ads Intential";
            Debug.Log("=================[ADManager] Show Ads Intential");

            if (Supersonic.Agent.isInterstitialReady()) {
                Supersonic.Agent.showInterstitial();
            
            }
            instance.LoadIntersTitial();

		}catch(Exception e) {
            DebugLog += '\n' + "=================[ADManager]Exception ShowIntersTitial() : " + e.ToString();
			Debug.Log("=================[ADManager]Exception ShowIntersTitial() : " + e.ToString());			
		}
	}

	/// <summary>
	/// Asks the SDK to fetch an interstitial. Success or failure arrives later as
	/// InterstitialReadyEvent or InterstitialLoadFailedEvent.
	/// </summary>
	public void LoadIntersTitial()
	{
		try{

            DebugLog += '\n' + "=================[ADManager] load Ads Intential";
            Debug.Log("=================[ADManager] load Ads Intential");

            Supersonic.Agent.loadInterstitial();
			
		}catch(Exception e) {
            DebugLog += '\n' + "=================[ADManager]Exception LoadIntersTitial() : " + e.ToString();
			Debug.Log("=================[ADManager]Exception LoadIntersTitial() : " + e.ToString());			
		}
	}

   #endregion


   #region Rewarded Callback
   void RewardedVideoInitSuccessEvent()
   {
      DebugLog += '\n' + "=================[ADManager]I got RewardedVideoInitSuccessEvent";
      Debug.Log("=================[ADManager]I got RewardedVideoInitSuccessEvent");
   }

   void VideoAvailabilityChangedEvent(bool canShowAd)
   {
      DebugLog += '\n' + "=================[ADManager]I got VideoAvailabilityChangedEvent, value = " + canShowAd;
      Debug.Log("=================[ADManager]I got VideoAvailabilityChangedEvent, value = " + canShowAd);
   }

   void RewardedVideoInitFailEvent(SupersonicError error)
   {
      DebugLog += '\n' + "=================[ADManager]I got RewardedVideoInitFailEvent, code :  " + error.getCode() + ", description : " + error.getDescription();
      Debug.Log("=================[ADManager]I got RewardedVideoInitFailEvent, code :  " + error.getCode() + ", description : " + error.getDescription());
   }

   void RewardedVideoAdOpenedEvent()
   {
      DebugLog += '\n' + "=================[ADManager]I got RewardedVideoAdOpenedEvent";
      Debug.Log("=================[ADManager]I got RewardedVideoAdOpenedEvent");
   }

   /// <summary>
   /// Only logs the placement's reward amount and name; no game state changes here.
   /// </summary>
   void RewardedVideoAdRewardedEvent(SupersonicPlacement ssp)
   {
      DebugLog += '\n' + "=================[ADManager]I got RewardedVideoAdRewardedEvent, amount = " + ssp.getRewardAmount() + " name = " + ssp.getRewardName();
      Debug.Log("=================[ADManager]I got RewardedVideoAdRewardedEvent, amount = " + ssp.getRewardAmount() + " name = " + ssp.getRewardName());
   }

   /// <summary>
   /// Continuing is tied to the close event rather than the rewarded event. Req_Continue therefore
   /// runs whenever a rewarded video closes, whether or not a reward was reported.
   /// </summary>
   void RewardedVideoAdClosedEvent()
   {
      DebugLog += '\n' + "=================[ADManager]I got RewardedVideoAdClosedEvent";
      Debug.Log("=================[ADManager]I got RewardedVideoAdClosedEvent");
        m_cGameOverCtrl.Req_Continue();
    }

   void VideoStartEvent()
   {
      DebugLog += '\n' + "=================[ADManager]I got VideoStartEvent";
      Debug.Log("=================[ADManager]I got VideoStartEvent");
   }

   void VideoEndEvent()
   {
      DebugLog += '\n' + "=================[ADManager]I got VideoEndEvent";
      Debug.Log("=================[ADManager]I got VideoEndEvent");
    }
    void RewardedVideoShowFailEvent(SupersonicError error) {
        DebugLog += '\n' + "=================[ADManager]I got RewardedVideoShowFailEvent, code :  " + error.getCode() + ", description : " + error.getDescription();
        Debug.Log("=================[ADManager]I got RewardedVideoShowFailEvent, code :  " + error.getCode() + ", description : " + error.getDescription());
   }

   #endregion

   #region Intial Callback

   /// <summary>
   /// Loads the first interstitial as soon as the interstitial unit finishes initialising; later
   /// loads come from ShowIntersTitial.
   /// </summary>
   void InterstitialInitSuccessEvent()
   {
      instance.LoadIntersTitial();
      DebugLog += '\n' + "=================[ADManager]I got InterstitialInitSuccessEvent";
      Debug.Log("=================[ADManager]I got InterstitialInitSuccessEvent");
   }

   #endregion

   #region InterstitialAd
   void InterstitialReadyEvent()
   {
      DebugLog += '\n' + "=================[ADManager]I got InterstitialReadyEvent";
      Debug.Log("=================[ADManager]I got InterstitialReadyEvent");
   }

   /// <summary>
   /// Only logs; no retry is scheduled here, so the next load waits for the next ShowIntersTitial
   /// call.
   /// </summary>
   void InterstitialLoadFailedEvent(SupersonicError error)
   {
      DebugLog += '\n' + "=================[ADManager]I got InterstitialLoadFailedEvent, code: " + error.getCode() + ", description : " + error.getDescription();
      Debug.Log("=================[ADManager]I got InterstitialLoadFailedEvent, code: " + error.getCode() + ", description : " + error.getDescription());
   }

   void InterstitialInitFailEvent(SupersonicError error)
   {
      DebugLog += '\n' + "=================[ADManager]I got InterstitialInitFailEvent, code :  " + error.getCode() + ", description : " + error.getDescription();
      Debug.Log("=================[ADManager]I got InterstitialInitFailEvent, code :  " + error.getCode() + ", description : " + error.getDescription());
   }

    /// <summary>
    /// Show success and show failure both lead to Req_Replay, so the game replays whether or not
    /// the ad appeared.
    /// </summary>
    void InterstitialShowSuccessEvent() {
        DebugLog += '\n' + "=================[ADManager]I got InterstitialShowSuccessEvent";
        Debug.Log("=================[ADManager]I got InterstitialShowSuccessEvent");
        m_cGameOverCtrl.Req_Replay();
   }

    void InterstitialShowFailEvent(SupersonicError error) {
        DebugLog += '\n' + "=================[ADManager]I got InterstitialShowFailEvent, code :  " + error.getCode() + ", description : " + error.getDescription();
        Debug.Log("=================[ADManager]I got InterstitialShowFailEvent, code :  " + error.getCode() + ", description : " + error.getDescription());

        m_cGameOverCtrl.Req_Replay();
    }

    void InterstitialAdClickedEvent()
   {
      DebugLog += '\n' + "=================[ADManager]I got InterstitialAdClickedEvent";
      Debug.Log("=================[ADManager]I got InterstitialAdClickedEvent");
   }

   void InterstitialAdOpenedEvent()
   {
      DebugLog += '\n' + "=================[ADManager]I got InterstitialAdOpenedEvent";
      Debug.Log("=================[ADManager]I got InterstitialAdOpenedEvent");      
   }
   void InterstitialAdClosedEvent()
   {
      DebugLog += '\n' + "=================[ADManager]I got InterstitialAdClosedEvent";
      Debug.Log("=================[ADManager]I got InterstitialAdClosedEvent");      
   }
   #endregion
}
