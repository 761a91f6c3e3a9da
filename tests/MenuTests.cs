/*
 * Checks the rewarded-ad button of the sweets menu against saved PlayerPrefs values. Open resets
 * the host, writes the charges, the sweets and the optional timestamps, builds the button and runs
 * one frame so Start reads them. Ago writes timestamps as local-time strings and HoursSince reads
 * them back, so both use the same culture format.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// The rewarded-ad button of the sweets menu.
public class MenuTests : EngineTest
{
    // The menu scene on a fresh engine with the given saved state; the first frame runs Start.
    static BtnShowAd Open(int charges = 0, double? energyAgo = null, int sweets = 0, double? loginAgo = null)
    {
        EngineHost.Reset();
        PlayerPrefs.SetInt("AdCharges", charges);
        PlayerPrefs.SetInt("SweetsLeft", sweets);
        // A null age leaves the key unset, which the tests use for the cases without a timestamp.
        if (energyAgo != null) PlayerPrefs.SetString("LastEnergyTime", Ago(energyAgo.Value));
        if (loginAgo != null) PlayerPrefs.SetString("LastLoginTime", Ago(loginAgo.Value));
        var ad = new GameObject("AdButton", typeof(RectTransform)).AddComponent<BtnShowAd>();
        ad.MenuDat = new GameObject("Menu").AddComponent<MenuData>();
        ad.MoreSweetsTomorrow = (RectTransform)new GameObject("Tomorrow", typeof(RectTransform)).transform;
        EngineHost.Frame(0.02f);
        return ad;
    }

    static string Ago(double hours) => System.Convert.ToString(System.DateTime.Now.AddHours(-hours));
    static double HoursSince(string key) => (System.DateTime.Now - System.Convert.ToDateTime(PlayerPrefs.GetString(key))).TotalHours;
    static int Sweets => PlayerPrefs.GetInt("SweetsLeft");

    [Fact]
    public void WatchedAdsAddSweetsCountChargesAndTheFifthHidesTheButton()
    {
        BtnShowAd ad = Open();
        for (int i = 1; i <= 5; i++)
        {
            ad.DownState();
            Assert.Equal(0.95f, ad.transform.localScale.x, 4);
            ad.UpState();
            Assert.Equal(1f, ad.transform.localScale.x, 4);
            // Without a login time the sweets are first refilled to 10, and each watched ad adds
            // 2, so the fifth ad leaves 20.
            Assert.Equal(10 + 2 * i, Sweets);
            Assert.Equal(i, PlayerPrefs.GetInt("AdCharges"));
            // The fifth charge moves the button to x 9999.
            Assert.Equal(i == 5 ? 9999f : 0f, ad.transform.position.x);
        }
        Assert.True(HoursSince("LastEnergyTime") < 0.01);
    }

    [Fact]
    public void StoredChargesAreResetAfter23HoursOrWithoutATimeAndKeptBefore()
    {
        // At 22.9 hours the five charges stay, the button stays hidden and the tomorrow note is
        // shown. Past 23 hours they reset to 0, the time is renewed and the note moves off.
        BtnShowAd ad = Open(5, 22.9);
        Assert.Equal(5, ad.Charges);
        Assert.Equal(new Vector2(9999, 0), ad.GetComponent<RectTransform>().anchoredPosition);
        Assert.Equal(new Vector2(-200, -164), ad.MoreSweetsTomorrow.anchoredPosition);

        ad = Open(5, 23.1);
        Assert.Equal(0, ad.Charges);
        Assert.Equal(0, PlayerPrefs.GetInt("AdCharges"));
        Assert.True(HoursSince("LastEnergyTime") < 0.01);
        Assert.Equal(Vector2.zero, ad.GetComponent<RectTransform>().anchoredPosition);
        Assert.Equal(new Vector2(9999, -164), ad.MoreSweetsTomorrow.anchoredPosition);

        ad = Open(5);
        Assert.Equal(0, ad.Charges);
        Assert.Equal(0, PlayerPrefs.GetInt("AdCharges"));
    }

    [Fact]
    public void SkippedOrFailedAdChangesNothing()
    {
        foreach (ShowResult result in new[] { ShowResult.Skipped, ShowResult.Failed })
        {
            BtnShowAd ad = Open(2, 1, 4, 1);
            // The ad result is forced, and neither outcome adds sweets or charges or renews the
            // time.
            Advertisement.TestResult = result;
            ad.DownState();
            ad.UpState();
            Assert.Equal(4, Sweets);
            Assert.Equal(2, PlayerPrefs.GetInt("AdCharges"));
            Assert.True(HoursSince("LastEnergyTime") > 0.9);
        }
    }

    [Fact]
    public void SweetsAreRefilledTo10WithoutALoginTimeOrAfter23Hours()
    {
        Open(sweets: 3);
        Assert.Equal(10, Sweets);
        // A login 22.9 hours ago keeps the 3 sweets; past 23 hours they refill to 10 and the login
        // time is renewed.
        Open(sweets: 3, loginAgo: 22.9);
        Assert.Equal(3, Sweets);
        Open(sweets: 3, loginAgo: 23.1);
        Assert.Equal(10, Sweets);
        Assert.True(HoursSince("LastLoginTime") < 0.01);
    }
}
