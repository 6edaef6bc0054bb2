/*
 * Checks the Service script on the main camera: each SDK request appears as an "sdk" line in
 * Engine.log, and the test then calls the matching callback by hand to see coins, records and
 * GlobalValue change. Coins are read from PlayerPrefs through Play's Coin.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class ServiceTests : Play
{
    /// <summary>
    /// Looked up again on each use, since every Start loads a new scene with its own camera.
    /// </summary>
    static Service Service => Camera.main.GetComponent<Service>();

    [Fact]
    public void PurchasesReachTheSdkAndOnlyAPaidAnswerGivesCoins()
    {
        Start("MainMenu1");
        Do("send \"Main Camera\" CallPay1 7");
        // The SDK line puts the count first and the item last: CallPay1 7 logs "SDKPay 7 1".
        Assert.Equal(1, Heard("sdk SDKPay 7 1"));
        Assert.Equal(0, Coin);
        Service.GetPayCallback("true");
        // Coins come only after the "true" answer; item 1 gives 500, sets record slot 0 and hides
        // its Buy button.
        Assert.Equal(500, Coin);
        Assert.Equal(1, PlayerPrefsExtend.GetIntArray("TheRecordNumber", 0, 10)[0]);
        Assert.False(Obj("Canvas/MainMenuBackground/Shop/MainMenuShop(Clone)/Commodity1/Buy1").activeSelf);
        // Totals are cumulative, so items 2 to 5 give 1000, 5000, 10000 and 20000 (500 + 1000 =
        // 1500, and so on).
        foreach ((string pay, int coins) in new[] { ("CallPay2", 1500), ("CallPay3", 6500), ("CallPay4", 16500), ("CallPay5", 36500) })
        {
            Do("send \"Main Camera\" " + pay + " 1");
            Service.GetPayCallback("true");
            Assert.Equal(coins, Coin);
        }
        Do("send \"Main Camera\" CallPay9 1");
        Assert.Equal(1, Heard("sdk SDKPay 1 9"));
    }

    [Fact]
    public void RestoredOrderIsPaidOutTheSameWay()
    {
        Start("MainMenu1");
        Do("send \"Main Camera\" CallBudan");
        Assert.Equal(1, Heard("sdk check_Budan_Now"));
        Assert.Equal(0, Coin);
        // Restored item 3 pays 5000, the same as buying item 3.
        Service.GetBudanCallback("3");
        Assert.Equal(5000, Coin);
    }

    [Fact]
    public void SdkSwitchesLandInGlobalValue()
    {
        Start("MainMenu1");
        // The records start as ten zeros; a stored array is read back on the move to Loading.
        Assert.Equal(new int[10], GlobalValue.TheRecordNumber);
        PlayerPrefsExtend.SetIntArray("TheRecordNumber", new[] { 4, 5 });
        Do("tap Smoky/BackToLoading");
        Assert.Equal(new[] { 4, 5 }, GlobalValue.TheRecordNumber);
        foreach ((string query, string call, Func<int> field) in new (string, string, Func<int>)[]
        {
            ("get_Show_Video_Button", "CallVideoAppeared", () => GlobalValue.VideoAppear),
            ("get_Show_Cm_Button", "CallCommentAppeared", () => GlobalValue.CommentAppear),
            ("get_NoTest_BL", "CallGetNoTest_BL", () => GlobalValue.GetNoTest_BL),
            ("get_Show_Ad_Level", "CallShowAdsLevel", () => GlobalValue.GetShowAdsLevel),
            ("get_UI_Type", "CallUIType", () => GlobalValue.UITypeAppear),
        })
        {
            // Each query is answered 2, and its call copies the answer into the matching
            // GlobalValue field.
            Do("answer " + query + " 2", "send \"Main Camera\" " + call);
            Assert.Equal(2, field());
        }
    }

    [Fact]
    public void RatingGivesCoinsOrARecordAndAsksTheSwitchAgain()
    {
        Start("MainMenu1");
        Do("send \"Main Camera\" CallComment 1");
        // Rating 1 gives 5000 coins and asks the comment switch a second time; rating 2 sets
        // record slot 6.
        Assert.Equal(5000, Coin);
        Assert.Equal(2, Heard("sdk get_Show_Cm_Button"));
        Do("send \"Main Camera\" CallComment 2");
        Assert.Equal(1, PlayerPrefsExtend.GetIntArray("TheRecordNumber", 0, 10)[6]);
    }

    [Fact]
    public void ExchangeCodeGivesCoinsOnlyForARedeemedCode()
    {
        Start("MainMenu1");
        Do("send \"Main Camera\" CallCdkey");
        Assert.Equal(1, Heard("sdk show_Ex_Dialog"));
        Assert.Equal(0, Coin);
        Service.GetEx_ID("1");
        Assert.Equal(500, Coin);
        // Code 10 adds 5000 to the 500 from code 1, making 5500.
        Service.GetEx_ID("10");
        Assert.Equal(5500, Coin);
    }

    [Fact]
    public void AdsToastAndMoreGamesReachTheSdk()
    {
        Start("MainMenu1");
        foreach (string call in new[] { "CallInMenu", "CallInGame", "CallShowAds", "CallCheckAgain", "CallShowToast hi", "OpenMoreGame" })
            Do("send \"Main Camera\" " + call);
        // get_ queries are left out, since loading the scene may already ask them.
        Assert.Equal(new[] { "sdk in_Maps_Screen", "sdk in_Game_Screen", "sdk show_Inter_Ad", "sdk checkSendFlag_Again", "sdk showToast hi", "sdk JD_MoreGame" },
            Engine.log.Where(l => l.StartsWith("sdk ") && !l.StartsWith("sdk get_")));
    }

    [Fact]
    public void GameExitDependsOnTheScene()
    {
        Start("Loading");
        Do("send \"Main Camera\" GameExit");
        Assert.Equal(1, Heard("sdk gameExit"));
        Start("MainMenu1");
        // From MainMenu1, exit destroys the Smoky and GameManager objects that outlive loads and
        // opens Loading; from Loading it asks the SDK to quit.
        GameObject smoky = Obj("Smoky"), manager = Obj("GameManager");
        Do("send \"Main Camera\" GameExit");
        Assert.False(smoky || manager);
        Assert.Equal("Loading", Scene);
        Start("MainMenu");
        Do("send \"Main Camera\" GameExit");
        Assert.Equal("Loading", Scene);
    }

    [Fact]
    public void OpenInfoShowsTheInformationPanel()
    {
        Start("MainMenu1");
        Do("send \"Main Camera\" OpenInfo");
        Assert.True(Obj("Canvas/Information").activeSelf);
    }

    [Fact]
    public void VideoFiveGivesThreeMoreBalls()
    {
        Start("GamePlay");
        GameManagerNew gm = Obj("GameManager").GetComponent<GameManagerNew>();
        gm.gameOver = true;
        Do("send \"Main Camera\" CallVideo 5");
        // Video 5 sets the ball count to 3, clears game over and hides the dialog.
        Assert.Equal(3, gm.noOfBalls);
        Assert.False(gm.gameOver);
        Assert.False(ButtonCanvas.instance.dialoge.activeSelf);
    }
}
