/*
 * Drives the menu scene's plane shop, coin shop, achievements, video rewards, sound switches and
 * reset buttons, checking the shown texts and the PlayerPrefs keys each action writes. Most
 * actions go through named taps, but store purchases are made by calling the components directly,
 * since the tests show a tap on those buttons pays nothing. OpenShopAt drags the carousel by a
 * relative amount, so each drag continues from wherever the carousel last stopped.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    static int Pref(string key) => PlayerPrefs.GetInt(key);

    /// <summary>
    /// Waits 5 frames for the shop to open, drags, then 60 frames, 1.2 s, for the carousel to
    /// settle on a plane.
    /// </summary>
    static void OpenShopAt(float dx)
    {
        Tap("Shop.SetActive", "true");
        Wait(5);
        Program.Drag(dx);
        Wait(60);
    }

    [Fact]
    public void CarouselShowsTheNearestPlaneWhichIsBoughtFlownRefundedAndStaysChosen()
    {
        PlayerPrefs.SetInt("Money", 1000);
        Load(1);
        // The carousel snaps to the nearest plane: a drag of -650 ends at -700, plane 3, just as
        // -350 shows plane 2 and -2450 plane 8 in the other tests.
        OpenShopAt(-650);
        Assert.Equal(-700, Obj("Carousel").transform.localPosition.x, 0);
        Assert.Equal(("Hawk", "600", "LEVEL 3", "+3", "+2", "A sturdy fighter."), (Text("PlaneName"), Text("Price"), Text("Level"), Text("Speed"), Text("Turning"), Text("About")));
        Tap("Shop.BuyPlane");
        // 600 of the 1000 coins are spent, pl-3 marks the plane as owned and DefPlane makes it the
        // one flown.
        Assert.Equal((400, 1, 3), (Pref("Money"), Pref("pl-3"), Pref("DefPlane")));
        Assert.True(Shown("Purchased") && !Shown("Buy") && Shown("Image3") && !Shown("Shadow3"));
        Assert.Equal("400", Text("Coins"));
        Load(1);
        // A drag of 0 after reloading shows that the carousel starts on the chosen plane, at -700
        // for plane 3.
        OpenShopAt(0);
        Assert.Equal(3, Pref("DefPlane"));
        Assert.Equal(-700, Obj("Carousel").transform.localPosition.x, 0);
        Assert.True(Shown("Plane3") && !Shown("Plane1") && Shown("Motor") && !Shown("Jet"));
        // Cancel refunds the 600 and clears pl-3; a second Cancel pays nothing more.
        Tap("Shop.Cancel");
        Assert.Equal((1000, 0), (Pref("Money"), Pref("pl-3")));
        Assert.True(Shown("Buy") && !Shown("Purchased"));
        Tap("Shop.Cancel");
        Assert.Equal(1000, Pref("Money"));
    }

    [Fact]
    public void ShortOfCoinsOpensTheCoinShopAndPlaneEightTakesFlyCoinsOrOpensTheAchievements()
    {
        Load(1);
        // With no coins, buying plane 2 opens the coin shop and writes no pl-2.
        OpenShopAt(-350);
        Tap("Shop.BuyPlane");
        Assert.True(Shown("CoinShop") && !Shown("Shop"));
        Assert.Equal(0, Pref("pl-2"));
        // From -350, a further -2100 reaches -2450, plane 8, which is priced in FlyCoins rather
        // than coins.
        OpenShopAt(-2100);
        Assert.Equal(("0/10", "9.99$"), (Text("GetCount"), Text("GetPrice")));
        Tap("Shop.BuyPlane");
        Assert.True(Shown("Achievements") && !Shown("Shop"));
        PlayerPrefs.SetInt("FlyCoin", 10);
        // The reopened shop is still on plane 8, and buying it spends all 10 FlyCoins.
        OpenShopAt(0);
        Tap("Shop.BuyPlane");
        Assert.Equal((0, 1, 8), (Pref("FlyCoin"), Pref("pl-8"), Pref("DefPlane")));
        Wait(1);
        Assert.Equal(2, Pref("lvlDoubler"));
        Assert.True(Shown("Plane8") && Shown("Jet") && !Shown("Motor"));
        Tap("Bought.ShowCompele", "8");
        Assert.True(Shown("Bought8") && !Shown("Bought2"));
    }

    [Fact]
    public void AReachedGoalPaysCoinsTimesLevelAndRaisesItAndTheVideoTaskPaysAFlyCoin()
    {
        // Achive holds one digit per task, its level, and BestOfTask holds each task's progress
        // separated by semicolons.
        PlayerPrefs.SetString("Achive", "211");
        PlayerPrefs.SetString("BestOfTask", "130;5;3");
        Load(1);
        Tap("Achievements.SetActive", "true");
        Wait(1);
        Assert.Equal(("Survive 120 seconds", "+200", "130/120"), (Text("Task1"), Text("Reward1"), Text("Progress1")));
        Assert.True(Shown("TapToGet1") && !Shown("Title1") && Shown("Title2") && !Shown("TapToGet2"));
        // Task 1 is short of its goal, so tapping it pays nothing.
        Tap("Menu.TapToContuinion", "1");
        Assert.Equal(0, Pref("Money"));
        // Claiming task 0 pays the shown +200, raises its digit from 2 to 3, resets its progress
        // to 0 and moves the goal from 120 to 180 seconds.
        Tap("Menu.TapToContuinion", "0");
        Assert.Equal((200, "311", "0;5;3"), (Pref("Money"), PlayerPrefs.GetString("Achive"), PlayerPrefs.GetString("BestOfTask")));
        Assert.Equal(("Survive 180 seconds", "200"), (Text("Task1"), Text("Wallet")));
        // The video task pays one FlyCoin instead of coins, and its digit goes from 1 to 2.
        Tap("Menu.TapToContuinion", "2");
        Assert.Equal((1, "312", "0;5;0"), (Pref("FlyCoin"), PlayerPrefs.GetString("Achive"), PlayerPrefs.GetString("BestOfTask")));
        // DeleteAchive sets all three tasks back to level 1 with no progress and removes the
        // FlyCoin key.
        Tap("Menu.DeleteAchive");
        Assert.Equal(("111", "0;0;0", false), (PlayerPrefs.GetString("Achive"), PlayerPrefs.GetString("BestOfTask"), PlayerPrefs.HasKey("FlyCoin")));
    }

    [Fact]
    public void AWatchedVideoPaysRestartsTheCooldownAndCountsForTheVideoTask()
    {
        Load(1);
        // The connection text changes after 50 frames, one second.
        Assert.Equal("Not connection", Text("Connection"));
        Wait(50);
        Assert.Equal("Connected", Text("Connection"));
        Tap("CoinShop.SetActive", "true");
        Wait(2);
        Assert.Equal("WATCH", Text("Ready"));
        // Seeding Random makes the video prize repeatable: seed 1 gives 122 coins here, and seed
        // 10 in the next test gives 2 FlyCoins.
        Random.InitState(1);
        Tap("CoinShop.ShowAd");
        Assert.True(Shown("Congr") && Shown("CoinIcon") && !Shown("FlyCoinIcon") && !Shown("Items"));
        // The watched video also adds 1 to the third BestOfTask field, the video task.
        Assert.Equal(("+122", "122", 122, "0;0;1"), (Text("Prize"), Text("Wallet"), Pref("Money"), PlayerPrefs.GetString("BestOfTask")));
        Wait(2);
        // During the cooldown Ready shows a countdown instead of WATCH, and a second video pays
        // nothing.
        Assert.StartsWith("00:0", Text("Ready"));
        Tap("CoinShop.ShowAd");
        Assert.Equal(122, Pref("Money"));
    }

    [Fact]
    public void CoinsBoughtBeforeAFlyCoinRewardAreKept()
    {
        Load(1);
        Tap("CoinShop.SetActive", "true");
        Wait(2);
        Get<MoneyShopItems>("CoinShop").Segment_3(500);
        Random.InitState(10);
        Tap("CoinShop.ShowAd");
        // The 500 coins bought first are kept when the reward is FlyCoins.
        Assert.Equal((500, 2), (Pref("Money"), Pref("FlyCoin")));
        Assert.True(Shown("FlyCoinIcon") && !Shown("CoinIcon"));
    }

    [Fact]
    public void StorePurchasesSetTheDoublerAddCoinsAndGivePlaneEightButATapPaysNothing()
    {
        Load(1);
        OpenShopAt(-2450);
        // Taps on the real-money buttons change nothing; only direct calls on the components pay
        // out.
        Tap("Shop.BuyForReal");
        Tap("CoinShop.BuyDoubler");
        Tap("CoinShop.Segment_3", "500");
        Assert.Equal((0, 0, 0), (Pref("pl-8"), Pref("isDoubler"), Pref("Money")));
        Get<Shop>("Shop").BuyForReal();
        Assert.Equal((1, 8), (Pref("pl-8"), Pref("DefPlane")));
        Assert.True(Shown("Purchased") && !Shown("Get"));
        Tap("CoinShop.SetActive", "true");
        Wait(1);
        var items = Get<MoneyShopItems>("CoinShop");
        items.BuyDoubler();
        Assert.Equal(1, Pref("isDoubler"));
        Assert.True(Shown("DoublerOwned") && !Shown("DoublerBuy"));
        items.Segment_3(500);
        // Segment_3 and Segment_4 add their amounts: 500 + 2000 = 2500.
        items.Segment_4(2000);
        Assert.Equal((2500, "2500"), (Pref("Money"), Text("Coins")));
    }

    [Fact]
    public void MusicAndSoundSwitchesAreKeptAndAppliedInTheNextScene()
    {
        Load(1);
        Assert.True(Shown("MusicOn") && !Shown("MusicOff") && Shown("Clicks"));
        // Both switches store 0 at once, and the Music source goes silent immediately.
        Tap("Settings.ActiveMusic");
        Tap("Settings.ActiveSound");
        Assert.Equal((0, 0, 0f), (Pref("Music"), Pref("Sound"), Get<AudioSource>("Music").volume));
        Assert.True(Shown("MusicOff") && Shown("MusicCross") && !Shown("MusicOn") && Shown("SoundOff") && !Shown("Clicks"));
        // Fly loads the game scene, where the stored switches are applied again.
        Fly();
        Assert.Equal(0f, Get<AudioSource>("Music").volume);
        Assert.True(Shown("MusicOff") && Shown("SoundOff") && !Shown("SoundOn") && !Shown("Clicks"));
        Tap("Settings.ActiveMusic");
        Assert.Equal((1, 1f), (Pref("Music"), Get<AudioSource>("Music").volume));
        Assert.True(Shown("MusicOn") && !Shown("MusicOff"));
    }

    [Fact]
    public void ResetAndTestButtonsPutTheirValuesBack()
    {
        PlayerPrefs.SetInt("BestScore", 99);
        Load(1);
        // The test buttons give 500 coins and 10 FlyCoins.
        Tap("CoinShop.TestAdMoney");
        Tap("CoinShop.TestAdFlyCoin");
        Assert.Equal((500, 10), (Pref("Money"), Pref("FlyCoin")));
        Tap("Menu.DeleteMoney");
        Assert.Equal((0, "0"), (Pref("Money"), Text("Coins")));
        Tap("CoinShop.TestAdMoney");
        // The coin shop's DeleteMoney also zeroes Money, and it updates the Wallet text instead of
        // Coins.
        Tap("CoinShop.DeleteMoney");
        Assert.Equal((0, "0"), (Pref("Money"), Text("Wallet")));
        Tap("Menu.DeleteBest");
        Assert.Equal((0, "0"), (Pref("BestScore"), Text("BestScore")));
        Tap("CoinShop.SetActive", "true");
        Wait(2);
        Tap("CoinShop.ShowAd");
        Wait(2);
        Assert.NotEqual("WATCH", Text("Ready"));
        // DeleteDate ends the cooldown, so Ready shows WATCH again.
        Tap("CoinShop.DeleteDate");
        Wait(2);
        Assert.Equal("WATCH", Text("Ready"));
        Get<MoneyShopItems>("CoinShop").BuyDoubler();
        Tap("CoinShop.DeletePurchase");
        Assert.Equal(0, Pref("isDoubler"));
        Assert.True(Obj("DoublerBuy").activeSelf && !Obj("DoublerOwned").activeSelf);
        PlayerPrefs.SetInt("pl-3", 1);
        PlayerPrefs.SetInt("DefPlane", 3);
        // PlSkin(3) puts plane 3 on the menu plane, so the two Delete taps can be seen to bring
        // back plane 1 and clear pl-3.
        Get<Skin>("Plane").PlSkin(3);
        Tap("Shop.Delete");
        Tap("Plane.Delete");
        Assert.Equal((1, 0), (Pref("DefPlane"), Pref("pl-3")));
        Assert.True(Shown("Plane1") && !Shown("Plane3"));
    }
}
