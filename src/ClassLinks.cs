/*
 * Holds string keys for screens and actions, opens external pages and store listings, and sends
 * analytics events. Each Analytic_ method passes one action key and one screen key to
 * SendStatistic. SendStatistic returns early when ClassFlags.IsKids is set; otherwise it sends a
 * Unity Analytics custom event named by the action. The event carries one entry that maps the
 * screen key to a platform label. The store-link methods also do nothing in kids mode.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class ClassLinks
{
    /// <summary>
    /// Screen keys, used by SendStatistic as the key of the event's single entry.
    /// </summary>
    public static string MENU = "MENU";
    public static string INTERLEVEL = "INTERLEVEL";
    public static string LEVEL = "LEVEL";
    public static string SELECTOR = "SELECTOR";
    public static string SHOP = "SHOP";
    public static string PROMO_SELECTOR = "PROMO_SELECTOR";
    public static string PROMO_LEVEL = "PROMO_LEVEL";
    public static string PAUSE = "PAUSE";
    public static string MENU_SOCIAL = "MENU_SOCIAL";

    /// <summary>
    /// Action keys, used by SendStatistic as the custom event name.
    /// </summary>
    public static string START_LEVEL = "START_LEVEL";
    public static string CLICK_SKIP = "CLICK_SKIP";
    public static string CLICK_ADS = "CLICK_ADS";
    public static string CLICK_PANCHO = "CLICK_PANCHO";
    public static string CLICK_DWS = "CLICK_DWS";
    public static string CLICK_WARDROBE = "CLICK_WARDROBE";
    public static string CLICK_MOREGAMES = "CLICK_MOREGAMES";
    public static string CLICK_RATE = "CLICK_RATE";
    public static string CLICK_SHARING = "CLICK_SHARING";
    /// <summary>
    /// Platform labels, stored as the value of the event's entry.
    /// </summary>
    private static string ANDROID = "ANDROID";
    private static string IOS = "IOS";

    public static void ClickFacebook()
    {
        Application.OpenURL("https://m.facebook.com/SampleStudioPage/");
    }

    public static void ClickTwitter()
    {
        Application.OpenURL("https://mobile.twitter.com/SampleStudioPage/");
    }

    public static void ClickSharing()
    {
    }

    public static void ClickRenvivan()
    {
        Application.OpenURL("https://studio.example/");
    }

    public static void ClickLeaderboard()
    {
        // Without a signed-in local user, no leaderboard is shown.
        if (!Social.localUser.authenticated)
            return;
        (Social.Active as GooglePlayGames.PlayGamesPlatform).SetDefaultLeaderboardForUI(ClassAchievements.HIGHSCORES);
        // The line before this one requires Social.Active to be a PlayGamesPlatform so that
        // HIGHSCORES becomes the default board shown here; any other platform makes the as-cast
        // null.
        Social.ShowLeaderboardUI();
    }

    public static void ClickAchievement()
    {
    }

    public static void ClickRate()
    {
        if (ClassFlags.IsKids)
        {
            return;
        }
        // The iOS address is the default, so every platform except Android, the editor included,
        // opens it.
        string link = "https://itunes.apple.com/us/app/sample-game-one/id1000000001";
        if (Application.platform == RuntimePlatform.Android)
        {
            link = "https://play.google.com/store/apps/details?id=com.example.gameone";
        }
        Application.OpenURL(link);
    }

    public static void ClickPancho()
    {
        if (ClassFlags.IsKids)
        {
            return;
        }
        string link = "https://itunes.apple.com/us/app/sample-game-two/id1000000002";
        if (Application.platform == RuntimePlatform.Android)
        {
            link = "https://play.google.com/store/apps/details?id=com.example.gametwo";
        }
        Application.OpenURL(link);
    }

    public static void ClickDWS()
    {
        if (ClassFlags.IsKids)
        {
            return;
        }
        string link = "https://itunes.apple.com/us/app/sample-game-three/id1000000003";
        if (Application.platform == RuntimePlatform.Android)
        {
            link = "https://play.google.com/store/apps/details?id=com.example.gamethree";
        }
        Application.OpenURL(link);
    }

    public static void Analytic_CkickAds_SELECTOR()
    {
        SendStatistic(CLICK_ADS, SELECTOR);
    }
    public static void Analytic_CkickAds_SHOP()
    {
        SendStatistic(CLICK_ADS, SHOP);
    }
    public static void Analytic_CkickAds_LEVEL()
    {
        SendStatistic(CLICK_ADS, LEVEL);
    }
    public static void Analytic_CkickAds_INTERLEVEL()
    {
        SendStatistic(CLICK_ADS, INTERLEVEL);
    }

    public static void Analytic_CkickPancho_INTERLEVEL()
    {
        SendStatistic(CLICK_PANCHO, INTERLEVEL);
    }

    public static void Analytic_CkickDws_INTERLEVEL()
    {
        SendStatistic(CLICK_DWS, INTERLEVEL);
    }

    public static void Analytic_CkickWardrobe_MENU()
    {
        SendStatistic(CLICK_WARDROBE, MENU);
    }

    public static void Analytic_CkickWardrobe_PAUSE()
    {
        SendStatistic(CLICK_WARDROBE, PAUSE);
    }

    public static void Analytic_CkickMoregames_SELECTOR()
    {
        SendStatistic(CLICK_MOREGAMES, SELECTOR);
    }

    public static void Analytic_CkickMoregames_LEVEL()
    {
        SendStatistic(CLICK_MOREGAMES, LEVEL);
    }

    public static void Analytic_CkickRate_INTERLEVEL()
    {
        SendStatistic(CLICK_RATE, INTERLEVEL);
    }

    public static void Analytic_CkickRate_PAUSE()
    {
        SendStatistic(CLICK_RATE, PAUSE);
    }

    public static void Analytic_CkickRate_MENU_SOCIAL()
    {
        SendStatistic(CLICK_RATE, MENU_SOCIAL);
    }

    public static void Analytic_CkickSharing_SELECTOR()
    {
        SendStatistic(CLICK_SHARING, SELECTOR);
    }

    public static void Analytic_CkickSharing_MENU_SOCIAL()
    {
        SendStatistic(CLICK_SHARING, MENU_SOCIAL);
    }

    public static void Analytic_CkickSkipLevel_LEVEL()
    {
        SendStatistic(CLICK_SKIP, LEVEL);
    }

    public static void Analytic_CkickStartLevel_LEVEL(int numLevel)
    {
        // Each level gets its own event name; level 7 sends START_LEVEL_7 with the LEVEL screen
        // key.
        SendStatistic(START_LEVEL + "_" + numLevel, LEVEL);
    }

    public static void Analytic_CkickStartLevel_SELECTOR(int numLevel)
    {
        SendStatistic(START_LEVEL + "_" + numLevel, SELECTOR);
    }

    /// <summary>
    /// For example, SendStatistic(CLICK_RATE, PAUSE) on an iPhone logs the call and sends event
    /// CLICK_RATE with the single entry PAUSE = IOS.
    /// </summary>
    public static void SendStatistic(string what, string where)
    {
        if (ClassFlags.IsKids)
        {
            return;
        }
        // Any platform other than IPhonePlayer, the editor included, is reported as ANDROID.
        string platform = ANDROID;
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            platform = IOS;
        }
        Debug.Log("ClassLinks SendStatistic what=" + what + "   where="+ where+ "   platform=" + platform);
        Dictionary<string, object> eventData = new Dictionary<string, object>();
        eventData.Add(where, platform);
        Analytics.CustomEvent(what, eventData);
    }

}
