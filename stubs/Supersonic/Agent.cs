// Stand-in for the Supersonic ad SDK (namespace Supersonic): no ad is shown; each call raises at
// once the events that a real show raises, in the same order.
using System;
using UnityEngine;

namespace Supersonic
{
	public static class Agent
	{
		static bool m_bRewardedVideo;
		static bool m_bOfferwall;
		static bool m_bInterstitialReady;

		public static void start()
		{
		}

		public static void reportAppStarted()
		{
		}

		/// <summary>
		/// Gives the device's unique identifier, not an advertising ID as the real SDK call does.
		/// </summary>
		public static string getAdvertiserId()
		{
			return SystemInfo.deviceUniqueIdentifier;
		}

		public static void validateIntegration()
		{
		}

		/// <summary>
		/// appKey and userId are ignored here, and init always succeeds with a video available,
		/// whereas the real SDK uses the app key to reach its service and can raise the init-fail
		/// event.
		/// </summary>
		public static void initRewardedVideo(string appKey, string userId)
		{
			m_bRewardedVideo = true;
			SupersonicEvents.onRewardedVideoInitSuccessEvent?.Invoke();
			SupersonicEvents.onVideoAvailabilityChangedEvent?.Invoke(true);
		}

		public static void initOfferwall(string appKey, string userId)
		{
			m_bOfferwall = true;
		}

		public static void initInterstitial(string appKey, string userId)
		{
			SupersonicEvents.onInterstitialInitSuccessEvent?.Invoke();
		}

		public static bool isRewardedVideoAvailable()
		{
			return m_bRewardedVideo;
		}

		public static bool isOfferwallAvailable()
		{
			return m_bOfferwall;
		}

		public static bool isInterstitialReady()
		{
			return m_bInterstitialReady;
		}

		public static void loadInterstitial()
		{
			m_bInterstitialReady = true;
			SupersonicEvents.onInterstitialReadyEvent?.Invoke();
		}

		public static void showInterstitial()
		{
			if (!m_bInterstitialReady)
			{
				SupersonicEvents.onInterstitialShowFailedEvent?.Invoke(new SupersonicError(509, "No interstitial ready"));
				return;
			}
			m_bInterstitialReady = false;
			SupersonicEvents.onInterstitialOpenEvent?.Invoke();
			SupersonicEvents.onInterstitialShowSuccessEvent?.Invoke();
			SupersonicEvents.onInterstitialCloseEvent?.Invoke();
		}

		public static void showRewardedVideo()
		{
			if (!m_bRewardedVideo)
			{
				return;
			}
			SupersonicEvents.onRewardedVideoAdOpenedEvent?.Invoke();
			SupersonicEvents.onVideoStartEvent?.Invoke();
			SupersonicEvents.onVideoEndEvent?.Invoke();
			SupersonicEvents.onRewardedVideoAdRewardedEvent?.Invoke(new SupersonicPlacement("DefaultRewardedVideo", 1));
			SupersonicEvents.onRewardedVideoAdClosedEvent?.Invoke();
		}
	}

	public class SupersonicConfig
	{
		public static SupersonicConfig Instance { get; } = new SupersonicConfig();

		public void setClientSideCallbacks(bool status)
		{
		}
	}

	public static class SupersonicEvents
	{
		public static Action onRewardedVideoInitSuccessEvent;
		public static Action<SupersonicError> onRewardedVideoInitFailEvent;
		public static Action onRewardedVideoAdOpenedEvent;
		public static Action onRewardedVideoAdClosedEvent;
		public static Action<bool> onVideoAvailabilityChangedEvent;
		public static Action onVideoStartEvent;
		public static Action onVideoEndEvent;
		public static Action<SupersonicPlacement> onRewardedVideoAdRewardedEvent;

		public static Action onInterstitialInitSuccessEvent;
		public static Action<SupersonicError> onInterstitialInitFailedEvent;
		public static Action onInterstitialReadyEvent;
		public static Action<SupersonicError> onInterstitialLoadFailedEvent;
		public static Action onInterstitialShowSuccessEvent;
		public static Action<SupersonicError> onInterstitialShowFailedEvent;
		public static Action onInterstitialClickEvent;
		public static Action onInterstitialOpenEvent;
		public static Action onInterstitialCloseEvent;
	}

	public class SupersonicError
	{
		int m_nCode;
		string m_strDescription;

		public SupersonicError(int code, string description)
		{
			m_nCode = code;
			m_strDescription = description;
		}

		public int getCode()
		{
			return m_nCode;
		}

		public string getDescription()
		{
			return m_strDescription;
		}
	}

	public class SupersonicPlacement
	{
		string m_strName;
		int m_nAmount;

		public SupersonicPlacement(string name, int amount)
		{
			m_strName = name;
			m_nAmount = amount;
		}

		public int getRewardAmount()
		{
			return m_nAmount;
		}

		public string getRewardName()
		{
			return m_strName;
		}
	}
}
