/*
 * Runs a five-star rating dialog. Tapping a star records the rating. Submitting sends 4 or 5 stars
 * to the store page and lower ratings to a written review form. Submitting, reviewing or closing
 * after picking a star mails the result through MailHandler.
 */
using UnityEngine;
using UnityEngine.UI;
public class RateManager : MonoBehaviour
{
    public Image[] starImage;
    public Button submitBtns, submitReviewBtns;
    public GameObject ReviewHolder, RateHolder, Rateobjj;
    public InputField Txtcontent;
    public static int RateCountt = 0;
    // Start is called before the first frame update
    void Start()
    {

    }
    /// <summary>
    /// num is a zero-based star index: stars 0 to num turn white and the rest grey, and RateCountt
    /// becomes num + 1, so tapping the third star (num 2) stores 3.
    /// </summary>
    public void RateCount(int num)
    {
        for (int a = 0; a < 5; a++)
        {
            starImage[a].color = Color.grey;
            if (a <= num)
            {
                starImage[a].color = Color.white;
            }


        }
        RateCountt = num + 1;
        submitBtns.interactable = true;
    }
    public void OnSubmitRate()
    {
        RateHolder.SetActive(false);
        // Ratings of 1 to 3 open the review form instead of the store page.
        if (RateCountt > 3)
        {
            Application.OpenURL("market://details?id=com.selvovio.jewelsclassic2019");
            PlayerPrefs.SetString("rated", "true");

            Rateobjj.SetActive(false);
            MailHandler.mee.SendMail("No Issues \n Rated stars : " + RateCountt);
        }
        else
        {
            ReviewHolder.SetActive(true);
        }

    }
    public void SubmittReview()
    {
        Rateobjj.SetActive(false);
        MailHandler.mee.SendMail(Txtcontent.text + " \n Rated stars : " + RateCountt);
        PlayerPrefs.SetString("rated", "true");
    }
    public void CloseRate()
    {
        Debug.Log("rate close " + RateCountt);
        Rateobjj.SetActive(false);
        // A nonzero count means a star was picked before closing, so that rating is mailed; with
        // no star picked, an ad is scheduled after the failure delay instead.
        if (RateCountt != 0)
        {

            MailHandler.mee.SendMail("Not rated skipped \n Rated stars : " + RateCountt);
        }
        else if (RateCountt == 0)
        {
            BmData.mee.Invoke("CallMyAds", BmData.AddDelay_fail);
        }

    }
    // Update is called once per frame
    void Update()
    {
        // The review submit button stays disabled until the text is longer than three characters.
        if (Txtcontent.text.Length > 3)
        {
            submitReviewBtns.interactable = true;
        }
        else
        {
            submitReviewBtns.interactable = false;
        }
    }
}
