/*
 * Runs the player on scripted commands and checks its console output and saved prefs. Each test
 * calls Play, which writes the shipped title data with extra pairs to a temp file, points the
 * PlayFab stub at that folder, resets the rating count and captures the console. Player.Run then
 * resets the engine's shared state.
 */
using System;
using System.IO;
using System.Linq;
using System.Globalization;
using UnityEngine;
using Xunit;

public class GameTests
{
    // The shipped title data plus the pairs given; none for "fail". The locale writes 1,5.
    static string Play(string commands, string pairs = "")
    {
        CultureInfo.CurrentCulture = new("de-DE");
        // The pairs go in just before the closing brace, so each list of pairs starts with a
        // comma.
        File.WriteAllText(Path.GetTempPath() + "A1B2C.json", File.ReadAllText(AppContext.BaseDirectory + "../../../../stubs/PlayFab/A1B2C.json").Replace("\n}", pairs + "}"));
        // For fail the stub looks in a folder named none, finds no title file and reports an
        // invalid title id.
        Environment.SetEnvironmentVariable("PLAYFAB_TITLES", pairs == "fail" ? "none" : Path.GetTempPath());
        RateManager.RateCountt = 0;
        var output = new StringWriter();
        Console.SetOut(output);
        Player.Run(new StringReader(commands));
        // Unescaping turns mail bodies from EscapeURL back into plain text, such as %20 into a
        // space.
        return Uri.UnescapeDataString(output.ToString());
    }

    /// <summary>
    /// Checks activeSelf, not activeInHierarchy, and throws if no object has the name.
    /// </summary>
    static bool Shown(string name) => PlayerLoop.objects.First(o => o.name == name).activeSelf;

    /// <summary>
    /// Joins both flags: "truetrue" when both are set, and "true" when only adsbuyed is.
    /// </summary>
    static string Bought() => PlayerPrefs.GetString("adsbuyed") + PlayerPrefs.GetString("ArcadeModeBought");

    [Fact]
    public void LoadingThenHomeStartShowsTheTitleData()
    {
        string output = Play("frames 60\nshow\nframes 140\nshow\ntap MoreGames\nframes 60\nkey Escape\n");
        // The dot in 0.50 matches any character, so it also matches the comma de-DE prints.
        Assert.Matches("(?s)fill 0.50.*BG_menu.*MoreGames on\nSaleInfo\nInfo \"Half price\"\nDiscount on\nExit.*id=com.example.giftgame.*Ad shown.*Quit\n$", output);
    }

    [Fact]
    public void TitleDataBranches()
    {
        string image = Path.GetTempFileName();
        File.WriteAllText(image, "7");
        // The file holds the character 7, so the texture keeps the single byte 55.
        Assert.Contains("Home\nNoAds on\nDiscount on\nExit", Play("frames 130\nshow\n", $", \"needratebtn\": \"no\", \"infomsg\": \"null\", \"showexternalad\": \"yes_page\", \"externalimage\": \"file://{image}\""));
        Assert.Equal(new byte[] { 55 }, BmData.MenuAd_Image.GetRawTextureData());
    }

    [Fact]
    public void FailedLoginToastsTheErrorAndOpensHomeAtOnce()
    {
        Assert.Contains("Toast \"error Invalid title id A1B2C\"\nHome", Play("frames 35\nshow\n", "fail"));
    }

    [Fact]
    public void RefusedPurchaseMarksNothing()
    {
        string output = Play("frames 130\ntap NoAds\nshow\ntap Discount\ntap BuyDiscount\nshow\ntap CloseDiscount\nshow\n", ", \"needratebtn\": \"no\"");
        Assert.Matches("(?s)failed: no_ads.*failed: arcade_discount.*DiscountPanel(?!.*DiscountPanel)", output);
        Assert.Equal("falsefalse", Bought());
    }

    [Fact]
    public void PaidPurchaseMarksWhatEachProductBuys()
    {
        Billing.Paid = true;
        Play("frames 130\n");
        foreach (var (index, bought) in new[] { (2, "true"), (0, "truetrue"), (1, "truetrue") })
        {
            // Prefs are cleared before each buy, so every check shows only what that one product
            // sets.
            PlayerPrefs.prefs.Clear();
            Purchaser.mee.BuyConsumableItem(index);
            Assert.Equal(bought, Bought());
        }
        Billing.Paid = false;
        // LoadLevel only marks scene 1; the first Frame rebuilds Home, and the second runs its new
        // objects.
        Application.LoadLevel(1);
        PlayerLoop.Frame();
        PlayerLoop.Frame();
        Assert.False(Shown("SaleInfo") || Shown("Discount"));
    }

    [Fact]
    public void HighRatingOpensTheStoreAndMailsTheStars()
    {
        Assert.Matches("(?s)Cannot: tap SubmitRate.*Star4 on .* r = 1,.*Star5 on .* r = 0.5,.*market://.*body=No Issues \n Rated stars : 4", Play("frames 130\ntap SubmitRate\ntap Star4\nshow\ntap SubmitRate\n"));
        Assert.Equal("true", PlayerPrefs.GetString("rated"));
        Assert.False(Shown("Rate"));
    }

    [Fact]
    public void LowRatingAsksForAReviewLongerThanThreeCharacters()
    {
        Assert.Matches("(?s)^(?!.*market).*Cannot: tap SubmitReview.*body=too slow \n Rated stars : 2", Play("frames 130\ntap Star2\ntap SubmitRate\ntype Review bad\ntap SubmitReview\ntype Review too slow\ntap SubmitReview\n"));
        Assert.Equal("true", PlayerPrefs.GetString("rated"));
        Assert.False(Shown("Rate"));
    }

    [Fact]
    public void CloseRateMailsTheStarsOrShowsTheAd()
    {
        Assert.Contains("body=Not rated skipped \n Rated stars : 1", Play("frames 130\ntap Star1\ntap CloseRate\n"));
        Assert.False(Shown("Rate"));
        Assert.Matches("Exit on\n[^R]*Ad shown", Play("frames 130\ntap CloseRate\nshow\nframes 60\n", ", \"AddDelay_menu\": \"0\""));
    }
}
