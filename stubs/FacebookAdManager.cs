// Stands in for the ad service's manager: it shows no ad, prints one line and counts the
// interstitials asked for.
using UnityEngine;

public class FacebookAdManager
{
  public static FacebookAdManager Instance = new FacebookAdManager();
  public int interstitials;

  public void ShowInterstitial()
  {
    interstitials++;
    Debug.Log("Interstitial ad asked for");
  }
}
