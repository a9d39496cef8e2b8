/*
 * Receives banner ad callbacks from Android through AndroidJavaProxy and raises them again as C#
 * events. The Java side calls onSuccess, onFailure and onClick by name, and each logs a message
 * and invokes its event if anything is subscribed.
 */
using System;
using UnityEngine;

namespace ConfigUtility
{
    /// <summary>
    /// 横幅广告的回调监听
    /// </summary>
    public class BannerAdListener : AndroidJavaProxy
    {
        public event EventHandler<EventArgs> OnSuccess;
        public event EventHandler<EventArgs> OnFailure;
        public event EventHandler<EventArgs> OnClick;
        /// <summary>
        /// The base constructor names the Java interface that this proxy implements.
        /// </summary>
        public BannerAdListener() : base("com.utility.ad.view.AdViewListener")
        {

        }

        public void onSuccess(AndroidJavaObject interstitialAd)
        {
            Debug.Log("inter ad loaded");
            OnSuccess?.Invoke(this, EventArgs.Empty);
        }

        public void onFailure(AndroidJavaObject interstitialAd)
        {
            Debug.Log("inter ad loaded");
            OnFailure?.Invoke(this, EventArgs.Empty);
        }

        public void onClick(AndroidJavaObject interstitialAd)
        {
            Debug.Log("inter ad loaded");
            OnClick?.Invoke(this, EventArgs.Empty);
        }
    }
}
