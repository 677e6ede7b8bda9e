/*
 * Holds game settings as statics, plus the store product ids, and in Awake keeps its instance
 * across scene loads. On a first run GetString gives "" for the unset key, so both purchase flags
 * are stored as "false". Interstitials show only while ads are unbought and showads is not "no".
 */
using UnityEngine;

public class BmData : MonoBehaviour
{
    public static BmData mee;
    public static string NeedMenuAd, needratebtn, infomsg = "null", isinsale, showads, needExternalAd, MenuAdUrl, MenuAdImage, GameToDownload, NeedRate;
    public static int noadsstore = 2, RateAtNum;
    public static float AddDelay, AddDelay_menu, MAddDelay, AddDelay_levelpage, AddDelay_fail;
    public static Texture2D MenuAd_Image = new(2, 2);
    public string[] StoreIds;
    public float Addtoadddelay;

    void Awake()
    {
        mee = this;
        DontDestroyOnLoad(gameObject);
        if (PlayerPrefs.GetString("adsbuyed") == "")
        {
            PlayerPrefs.SetString("adsbuyed", "false");
            PlayerPrefs.SetString("ArcadeModeBought", "false");
        }
    }

    public void CallMyAds()
    {
        if (PlayerPrefs.GetString("adsbuyed") != "true" && showads != "no")
        {
            AdNetwork.ShowInterstitial();
        }
    }
}
