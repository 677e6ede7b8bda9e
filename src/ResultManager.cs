/*
 * Takes the store id of a completed purchase and writes unlock flags to PlayerPrefs, which Home
 * reads on start to decide whether to show the sale panel and the discount button. mee is set in
 * Start, so it is null until this object has started.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Resultmanager : MonoBehaviour
{
    public static Resultmanager mee;

    // Start is called before the first frame update
    void Start()
    {
        mee=this;
    }
    public void InAppPurchaseSuccess(string InappData)
    {
        // Ids 0 and 1 unlock arcade mode and remove ads; id 2 only removes ads.
        if (InappData == BmData.mee.StoreIds[0])
        {
            MyToast.mee.MyShowToastMethod("suces 0");
            PlayerPrefs.SetString("ArcadeModeBought", "true");
            PlayerPrefs.SetString("adsbuyed", "true");
        }
        if (InappData == BmData.mee.StoreIds[1])
        {
            MyToast.mee.MyShowToastMethod("suces 1");
            PlayerPrefs.SetString("ArcadeModeBought", "true");
            PlayerPrefs.SetString("adsbuyed", "true");
        }
        if (InappData == BmData.mee.StoreIds[2])
        {
            MyToast.mee.MyShowToastMethod("suces 2");
            PlayerPrefs.SetString("adsbuyed", "true");
        }
    }
    // Update is called once per frame
    void Update()
    {
    }
}
