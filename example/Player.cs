// The start: plays the Unity player's part.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Turns text commands into player input: each line names an action and usually an object by name,
/// and the frames it advances decide when game code runs.
/// </summary>
public static class Player
{
    public static void Main() => Run(Console.In);

    /// <summary>
    /// Resets the engine, builds the splash scene, then reads lines until input ends or the game
    /// quits. An accepted command runs one frame, or the given count for frames. A line whose
    /// target is missing, inactive or of the wrong kind prints Cannot and runs no frame.
    /// </summary>
    public static void Run(TextReader input)
    {
        PlayerLoop.Reset();
        // Application.LoadLevel picks scenes from this list by index or by method name, so index 0
        // is Splash and 1 is HomeScene.
        PlayerLoop.scenes = new() { Splash, HomeScene };
        Splash();
        for (string line; !PlayerLoop.quit && (line = input.ReadLine()) != null;)
        {
            // Split into at most three parts so typed text keeps its spaces: "type Review too
            // slow" gives word[2] "too slow".
            string[] word = line.Split(' ', 3);
            // Only the first component of the first active object with that name is used, and it
            // is null when none matches.
            Component part = PlayerLoop.objects.FirstOrDefault(o => o.activeInHierarchy && o.name == word.ElementAtOrDefault(1))?.parts.FirstOrDefault();
            int frames = 1;
            switch (word[0])
            {
                case "frames":
                    frames = int.Parse(word[1]);
                    break;
                // A tap on a disabled button fails this guard and falls through to default.
                case "tap" when part is Button { interactable: true } button:
                    button.onClick();
                    break;
                case "type" when part is InputField field:
                    field.text = word[2];
                    break;
                case "key":
                    // Frame clears the key after its Update calls and coroutine steps, so
                    // GetKeyDown sees it for one frame only.
                    PlayerLoop.key = Enum.Parse<KeyCode>(word[1]);
                    break;
                case "show":
                    foreach (GameObject o in PlayerLoop.objects.Where(o => o.activeInHierarchy))
                    {
                        Console.WriteLine(o.name + string.Concat(o.parts.Select(Show)));
                    }
                    break;
                default:
                    Console.WriteLine("Cannot: " + line);
                    continue;
            }
            // Stops early once a frame calls Application.Quit.
            for (; frames > 0 && !PlayerLoop.quit; frames--)
            {
                PlayerLoop.Frame();
            }
        }
    }

    /// <summary>
    /// Formats one component for show; component kinds without a case add nothing.
    /// </summary>
    static string Show(Component part) => part switch
    {
        Text text => " \"" + text.text + "\"",
        Image image => " " + image.color + " fill " + image.fillAmount.ToString("0.00"),
        Button button => button.interactable ? " on" : " off",
        _ => ""
    };

    /// <summary>
    /// Builds scene 0. AddComponent runs Awake at once, so a manager that sets a static instance in
    /// Awake has it before the next line runs.
    /// </summary>
    static void Splash()
    {
        GameObject managers = new("Managers");
        // Purchaser indexes this array: 0 is arcade_mode, 1 is arcade_discount and 2 is no_ads.
        managers.AddComponent<BmData>().StoreIds = new[] { "arcade_mode", "arcade_discount", "no_ads" };
        managers.AddComponent<AudioSource>().clip = new AudioClip { name = "BG_menu" };
        managers.AddComponent<MusicController>();
        managers.AddComponent<MyToast>().toast = Hidden(new("Toast", managers)).AddComponent<Text>();
        managers.AddComponent<Resultmanager>();
        managers.AddComponent<Purchaser>();
        managers.AddComponent<LoadImageData>();
        managers.AddComponent<MailHandler>();
        // The tests write their title data to A1B2C.json and expect this id in the failed-login
        // toast.
        managers.AddComponent<PlayFabManager>().mPlayFabId = "A1B2C";
        GameObject loading = new("Loading");
        loading.AddComponent<LoadWaiting>().loadbar = new GameObject("Loadbar", loading).AddComponent<Image>();
    }

    /// <summary>
    /// Builds scene 1: the Home screen with its sale, discount and exit controls, and a Rate panel
    /// whose submit button starts disabled and whose review part starts hidden.
    /// </summary>
    static void HomeScene()
    {
        GameObject screen = new("Home");
        Home home = screen.AddComponent<Home>();
        home.Moregamesbtn = Button("MoreGames", screen, home.moreGamess);
        home.NoadsBtn = Button("NoAds", screen, home.Noadss);
        home.SaleInfo_ob = Hidden(new("SaleInfo", screen));
        home.Info_txt = new GameObject("Info", home.SaleInfo_ob).AddComponent<Text>();
        home.Discount_Btn = Hidden(Button("Discount", screen, home.OpenDiscount));
        home.Discount_ob = Hidden(new("DiscountPanel", screen));
        Button("BuyDiscount", home.Discount_ob, home.BuyDiscount);
        Button("CloseDiscount", home.Discount_ob, home.CloseDiscount);
        Button("Exit", screen, home.ExitOK);
        GameObject rate = new("Rate");
        RateManager rater = rate.AddComponent<RateManager>();
        rater.Rateobjj = rate;
        rater.RateHolder = new("RateHolder", rate);
        // Each star passes its zero-based index, so Star4 calls RateCount(3); every lambda keeps
        // its own num.
        rater.starImage = Enumerable.Range(0, 5).Select(num => Button("Star" + (num + 1), rater.RateHolder, () => rater.RateCount(num)).AddComponent<Image>()).ToArray();
        rater.submitBtns = Button("SubmitRate", rater.RateHolder, rater.OnSubmitRate).GetComponent<Button>();
        rater.submitBtns.interactable = false;
        rater.ReviewHolder = Hidden(new("ReviewHolder", rate));
        rater.Txtcontent = new GameObject("Review", rater.ReviewHolder).AddComponent<InputField>();
        rater.submitReviewBtns = Button("SubmitReview", rater.ReviewHolder, rater.SubmittReview).GetComponent<Button>();
        Button("CloseRate", rate, rater.CloseRate);
    }

    static GameObject Button(string name, GameObject parent, Action click)
    {
        GameObject o = new(name, parent);
        o.AddComponent<Button>().onClick = click;
        return o;
    }

    static GameObject Hidden(GameObject o)
    {
        o.SetActive(false);
        return o;
    }
}
