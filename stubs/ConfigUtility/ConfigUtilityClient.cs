// Stands in for the ad network's client (ConfigUtility.ConfigUtilityClient): banner, interstitial and
// rewarded video. It reports what it is asked to show and ends each ad through the listeners the game
// registered: an interstitial is shown (OnShow), a rewarded video ends with the reward (OnFinishWithReward), unless a
// test has set CloseNextVideo (the host's switch): then the player closes that video early (OnDismiss, no reward).
using System;
using StandIns;

namespace ConfigUtility
{
	public class ConfigUtilityClient
	{
		public enum BannerSize { Banner_Height_50, Banner_Height_90 }
		public enum BannerPosition { Bottom }

		public class AdListener
		{
			public event EventHandler<EventArgs> OnShow;
			public event EventHandler<EventArgs> OnClick;
			public event EventHandler<EventArgs> OnFinishWithReward;
			public event EventHandler<EventArgs> OnDismiss;

			internal void Show(object sender) => OnShow?.Invoke(sender, EventArgs.Empty);
			internal void Reward(object sender) => OnFinishWithReward?.Invoke(sender, EventArgs.Empty);
			internal void Dismiss(object sender) => OnDismiss?.Invoke(sender, EventArgs.Empty);
		}

		// the host's switch: a test's own call closes the next rewarded video before its end
		public static bool CloseNextVideo;

		public AdListener interadListener = new AdListener();
		public AdListener rewardListener = new AdListener();
		bool rewardLoaded;

		public void setPreferedBannerSize(BannerSize size) => Host.Record("Ads: banner size " + size);
		public void initialize() => Host.Record("Ads: initialize");
		public void LoadInterstitial() => Host.Record("Ads: load interstitial");
		public void LoadRewardVideo()
		{
			Host.Record("Ads: load rewarded video");
			rewardLoaded = true;
		}
		public bool IsRewardLoaded() => rewardLoaded;
		public void ShowBanner(int place, BannerPosition position) => Host.Record("Ads: show banner " + place + " " + position);
		public void SetBannerVisibility(bool show) => Host.Record("Ads: banner " + (show ? "shown" : "hidden"));

		public bool ShowInterstitial(int place)
		{
			Host.Record("Ads: show interstitial " + place);
			interadListener.Show(this);
			return true;
		}

		public void ShowRewardAd()
		{
			Host.Record("Ads: show rewarded video" + (CloseNextVideo ? ", closed early" : ""));
			rewardListener.Show(this);
			if (CloseNextVideo) rewardListener.Dismiss(this);
			else rewardListener.Reward(this);
			CloseNextVideo = false;
		}

		public void CleanUp() => Host.Record("Ads: clean up");
	}
}
