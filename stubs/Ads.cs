// Stand-in for the ad SDKs (Ads, UnityAds, Adunion4Unity, AdVedioCallBack): each call logs one line;
// no ad shows and no reward is paid.
using System;
using UnityEngine;

public class Ads
{
	public static Ads ads = new Ads();

	public void displayAdmob()
	{
		Debug.Log("+++ ad: displayAdmob");
	}

	public void showAllAds()
	{
		Debug.Log("+++ ad: showAllAds");
	}
}

public class UnityAds
{
	public static UnityAds unityads = new UnityAds();

	public void ShowAds()
	{
		Debug.Log("+++ ad: ShowAds");
	}

	public void ShowRewordAds()
	{
		Debug.Log("+++ ad: ShowRewordAds");
	}

	public void VideoCallBack()
	{
		Debug.Log("+++ ad: VideoCallBack");
	}
}

public class Adunion4Unity
{
	public static Adunion4Unity Instance = new Adunion4Unity();

	public void ShowVideoAd(string id)
	{
		Debug.Log("+++ ad: ShowVideoAd " + id);
	}

	public void ShowBanner(string id)
	{
		Debug.Log("+++ ad: ShowBanner " + id);
	}

	public void ShowFullScreenAd(string id)
	{
		Debug.Log("+++ ad: ShowFullScreenAd " + id);
	}

	public void CloseBanner()
	{
		Debug.Log("+++ ad: CloseBanner");
	}

	public void MoreGame()
	{
		Debug.Log("+++ ad: MoreGame");
	}
}

public class AdVedioCallBack
{
	public static AdVedioCallBack Instance = new AdVedioCallBack();

	public void SetCallback(Action callback)
	{
		Debug.Log("+++ ad: SetCallback " + callback.Method.Name);
	}
}
