/*
 * Runs a pressable button that plays a rewarded video ad and keeps two daily counters in
 * PlayerPrefs. Start sets up the ad service and loads the ad count. It resets that count once 23
 * hours have passed since the stored ad time, and on its own sets SweetsLeft to 10 after 23 hours
 * since the login stamp. UpState asks for the ad, and the ad service then calls HandleShowResult.
 * A finished ad passes 2 to MenuDat.ChangeSweets and raises the count. At five ads, the button and
 * the MoreSweetsTomorrow panel trade places.
 */
using UnityEngine.Advertisements;
using UnityEngine;
using System;

public class BtnShowAd : MonoBehaviour {
/// <summary>
/// Scale the button had at Start; both press states are computed from it, so repeated presses never
/// shrink it step by step.
/// </summary>
float StartScale;
    public string gameId;
    public MenuData MenuDat;
    public RectTransform MoreSweetsTomorrow;
    public int Charges;
	void Start () {
Advertisement.Initialize(gameId, false);
StartScale = transform.localScale.x;
        // Times are written with Convert.ToString and read back with Convert.ToDateTime, both in
        // the current culture. Example: 3 charges with an ad watched 24 hours ago gives TotalHours
        // 24, so the count drops to 0; 5 charges watched 10 hours ago stays 5, and the block below
        // moves the button to x 9999.
        Charges = PlayerPrefs.GetInt ("AdCharges");
        MoreSweetsTomorrow.anchoredPosition = new Vector2(9999, -164);
        if (PlayerPrefs.GetInt ("AdCharges") > 0) {
            string LastDay = "";

            if (PlayerPrefs.GetString ("LastEnergyTime") != "") {
                LastDay = PlayerPrefs.GetString ("LastEnergyTime");
                System.TimeSpan TimePassed = System.DateTime.Now - System.Convert.ToDateTime (LastDay);

                if (TimePassed.TotalHours >= 23) {
                    PlayerPrefs.SetInt ("AdCharges", 0);
                    PlayerPrefs.SetString ("LastEnergyTime", System.Convert.ToString (System.DateTime.Now));
                    Charges = 0;
                }
            } else {
                PlayerPrefs.SetString ("LastEnergyTime", System.Convert.ToString (System.DateTime.Now));
		PlayerPrefs.SetInt("AdCharges", 0);
                Charges = 0;
            }
        }
        if (Charges >= 5) {
            GetComponent<RectTransform> ().anchoredPosition = new Vector2 (9999, 0);
            MoreSweetsTomorrow.anchoredPosition = new Vector2(-200, -164);
        }






        {
            string LastDay = "";

            // This block runs whatever the ad count is; a missing stamp counts as a new day and
            // also sets SweetsLeft to 10.
            if (PlayerPrefs.GetString ("LastLoginTime") != "") {
                LastDay = PlayerPrefs.GetString ("LastLoginTime");
                System.TimeSpan TimePassed = System.DateTime.Now - System.Convert.ToDateTime (LastDay);

                if (TimePassed.TotalHours >= 23) {
                    PlayerPrefs.SetInt ("SweetsLeft", 10);
                    PlayerPrefs.SetString ("LastLoginTime", System.Convert.ToString (System.DateTime.Now));
                }
            } else {
                PlayerPrefs.SetString ("LastLoginTime", System.Convert.ToString (System.DateTime.Now));
                PlayerPrefs.SetInt ("SweetsLeft", 10);
            }
        }
      }
 
    public void DownState (){
		transform.localScale = new Vector3(StartScale * 0.95f, StartScale * 0.95f, StartScale * 0.95f);
	}
	public void UpState (){
		transform.localScale = new Vector3(StartScale, StartScale, StartScale);
        ShowRewardedAd ();
	}
    public void ShowRewardedAd()
    {
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }
    }

    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
				MenuDat.ChangeSweets(2);
                // Stamping on every finished ad makes the 23-hour reset count from the most recent
                // ad, not the first.
                PlayerPrefs.SetString("LastEnergyTime", System.Convert.ToString(System.DateTime.Now));
                Charges++;
                PlayerPrefs.SetInt("AdCharges", Charges);
                if (Charges >= 5)
                {
                    GetComponent<RectTransform> ().anchoredPosition = new Vector2 (9999, 0);
                    MoreSweetsTomorrow.anchoredPosition = new Vector2(-200, -164);
                }
                    break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }
}
