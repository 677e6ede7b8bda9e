/*
 * Runs the home menu. On start it plays menu music, may schedule an ad, and shows or hides buttons
 * and a sale panel based on shared settings and stored purchase flags. Button handlers open the
 * store page, start purchases, toggle the discount panel or quit.
 */
using UnityEngine;

public class Home : MonoBehaviour
{
    public GameObject Moregamesbtn, NoadsBtn;
    public GameObject SaleInfo_ob, Discount_ob, Discount_Btn;
    public UnityEngine.UI.Text Info_txt;
    // Start is called before the first frame update
    void Start()
    {
        MusicController.Music.BG_menu();
        // A delay of zero or less schedules no ad; otherwise CallMyAds runs on BmData.mee after
        // that many seconds.
        if (BmData.AddDelay_menu > 0)
        {
            BmData.mee.Invoke("CallMyAds", BmData.AddDelay_menu);
        }
        if (BmData.needratebtn == "no")
        {
            Moregamesbtn.SetActive(false);
            NoadsBtn.SetActive(true);
        }
        else
        {
            Moregamesbtn.SetActive(true);
            NoadsBtn.SetActive(false);
        }
        if (BmData.infomsg != "null")
        {
            // GetString returns an empty string for a missing key, so the sale panel shows only
            // once the flag has been stored as exactly "false".
            if (PlayerPrefs.GetString("adsbuyed") == "false")
            {
                SaleInfo_ob.SetActive(true);
                Info_txt.text = BmData.infomsg;
            }
        }
        if (PlayerPrefs.GetString("ArcadeModeBought") == "false")
        {
            Discount_Btn.SetActive(true);
        }

    }
    // Update is called once per frame
    void Update()
    {
        // On Android the back button arrives as Escape, so pressing it quits the app at once.
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            ExitOK();
        }
    }



    public void moreGamess()
    {
        Application.OpenURL("market://details?id=" + AppChecker.GiftGamePackage);
    }
    public void Noadss()
    {
        Purchaser.mee.BuyConsumableItem(BmData.noadsstore);
    }

    public void BuyDiscount()
    {
        Purchaser.mee.BuyConsumableItem(1);
    }

    public void OpenDiscount()
    {
        Discount_ob.SetActive(true);

    }

    public void CloseDiscount()
    {
        Discount_ob.SetActive(false);
        
    }

    public void ExitOK()
    {
        Application.Quit();
    }

}
