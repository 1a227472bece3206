/*
 * Randomly picks one ad type at start and stores the choice, the ad object and the start time in
 * shared Global fields. A banner is created at the bottom, loaded and kept hidden; an interstitial
 * is loaded and reloaded after each close.
 */
using UnityEngine;
using System;
using GoogleMobileAds.Api;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ConfigAd : MonoBehaviour
{
    void Start(){
        Global.countdownInter=DateTime.Now;
        System.Random rand = new System.Random();
        // Next(0,2) returns 0 or 1, giving each ad type even odds.
        Global.BorI = rand.Next(0,2);
        if(Global.BorI == 0){
        Global.bannerView = new BannerView(Global.banner,AdSize.Banner, AdPosition.Bottom);
        AdRequest request = new AdRequest.Builder().Build();
        Global.bannerView.LoadAd(request);
        Global.bannerView.Hide();
        }
        else{
        Global.interAd = new InterstitialAd("ca-app-pub-0000000000000000/1111111111");
        // Reloading on close keeps an interstitial ready for its next showing.
        Global.interAd.OnAdClosed += OnAdClosed;
        requestNewInterstitial();    
        }   

    }


    public void OnAdClosed(object sender, System.EventArgs args){
        requestNewInterstitial();
    }

    private void requestNewInterstitial(){
        AdRequest request = new AdRequest.Builder().Build();
        Global.interAd.LoadAd(request);
    }

    void Update()
    {

    }

   
}
