/*
 * Holds static state shared across scenes: ad unit ids, the chosen category and level, the ad
 * objects, and the screen size.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

public class Global : MonoBehaviour {

	public const string banner = "ca-app-pub-0000000000000000/0000000000"; 
	public const string interstitial = "ca-app-pub-0000000000000000/0000000001";
	public static string GlobalCategory;
	public static string NameCategory;
	public static string NumberLevel;
	public static int BorI;
	public static DateTime countdownInter; 
	public static BannerView bannerView;
	public static InterstitialAd interAd;
	/// <summary>
	/// Read once, when the class is first initialized, so later changes to the screen size are not
	/// picked up.
	/// </summary>
	public static int W = Screen.width; 
	public static int H =  Screen.height;
}
