/*
 * Tests play the game through FarmScene.Click, the coin counters and Engine.Run on the simulated
 * clock, then read back each plot's crop, view text, countdown and progress bar, and the console
 * log. FarmTest's constructor resets all process-wide state it touches before building a fresh
 * scene, so plots, counters and event handlers do not carry over between tests. JobTests follow
 * whole player actions across frames. RuleTests call LandDataControl and Fruit_Time directly to
 * check single rules.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's scene, the counters and the events are shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game as the program does: a new scene, InitGame entered and two frames run.
/// </summary>
public abstract class FarmTest
{
    /// <summary>
    /// The constructor points Console at this writer, and the Debug.Log and Log.Info stubs print
    /// through Console, so every game message can be searched in log.ToString().
    /// </summary>
    protected readonly StringWriter log = new StringWriter();
    protected readonly CoinNumControl coins = CoinNumControl.GetIns();

    protected FarmTest()
    {
        Engine.Clear();
        // Engine.Clear drops objects without sending OnDestroy, so LandListEvent's handler from
        // the previous scene would stay on the static event and log a second time; nulling both
        // events unsubscribes it.
        EventManager.EventUpdateLand = null;
        EventManager.EventUpdateFloat = null;
        coins.getMyCoin = coins.getMyWaterBottle = coins.getSubSeedVideoNum = coins.getSubAcceleratorsVideoNum = 0;
        Console.SetOut(log);
        FarmScene.Build();
        // Run rounds seconds / Step, so 2 * Step is exactly two frames, as Main runs before
        // reading input.
        Engine.Run(2 * Engine.Step);
    }

    /// <summary>
    /// These helpers expect plot n to exist; Plot gives null for an unknown id, and the call on it
    /// then throws NullReferenceException.
    /// </summary>
    protected static LandDataControl Land(int n) => FarmScene.Plot(n).GetComponent<LandDataControl>();
    protected static LandEntity Crop(int n) => Land(n).getMyLandEntity;
    protected static string View(int n) => FarmScene.Plot(n).GetComponent<LandShowControl>().landTv.text;
    protected static Fruit_Time Timer(int n) => FarmScene.Plot(n).GetComponent<Fruit_Time>();
    protected static string Countdown(int n) => Timer(n).fruitTimeTv.text;
}

public class JobTests : FarmTest
{
    [Fact]
    public void StartUpShowsNinePlotsWithTheirCrops()
    {
        Assert.Null(FarmScene.Plot(9));
        // Entity ids start at 0 and crop ids at 1, so plot n holds crop n + 1.
        for (int n = 0; n < 9; n++) Assert.Equal(n + 1, Crop(n).id);
        Assert.Equal("白菜 ready", View(0));
        Assert.Equal("番茄 growing", View(1));
        // 110 seconds left: 110 / 3600 = 0 hours, 110 / 60 % 60 = 1 minute, 110 % 60 = 50 seconds.
        Assert.Equal("00:01:50", Countdown(1));
        Assert.Equal("茄子 unlock for 500", View(5));
        Assert.Equal("西瓜 locked", View(6));
    }

    [Fact]
    public void GrowingPlotCountsDownThenTurnsReady()
    {
        FarmScene.Click("harvest", 0);
        FarmScene.Click("buy", 0);
        Engine.Run(Engine.Step);
        Assert.Equal("00:00:49", Countdown(0));
        Engine.Run(2);
        Assert.Equal("00:00:47", Countdown(0));
        // The last argument is decimal places: the share 2/49, about 0.041, must match to three.
        Assert.Equal(2f / 49, Timer(0).progressBarImg.fillAmount, 3);
        Engine.Run(49);
        Assert.Equal("白菜 ready", View(0));
        Assert.Contains("倒计时完成 变收获状态成功+ID0", log.ToString());
    }

    [Fact]
    public void HarvestPaysOnlyWhenReadyAndThePopUpRises()
    {
        FarmScene.Click("harvest", 1);
        Assert.Equal(0, coins.getMyCoin);
        FarmScene.Click("harvest", 0);
        Assert.Equal(6, coins.getMyCoin);
        var popUp = Land(0).GetComponentInChildren<FloatGetRewardAnim>(true);
        Engine.Run(2 * Engine.Step);
        Assert.Equal("6", popUp.getFruitMoneyTv.text);
        // 0.2 s in, the pop-up must be partway up; 0.5 s later it must be hidden and back at y 0.
        Assert.InRange(popUp.transform.localPosition.y, 1, 89);
        Engine.Run(0.5f);
        Assert.False(popUp.gameObject.activeSelf);
        Assert.Equal(0, popUp.transform.localPosition.y);
        Assert.Equal("白菜 empty", View(0));
    }

    [Fact]
    public void BuyingStartsAnEmptyPlotAndPlantingUsesASeed()
    {
        FarmScene.Click("buy", 0);
        Assert.Equal(3, Crop(0).status);
        FarmScene.Click("harvest", 0);
        FarmScene.Click("plant", 0);
        // With no seeds, planting logs the shortage and leaves the plot empty (1); with one seed
        // it turns growing (2) and the seed is used up.
        Assert.Contains("种子数量不足 ID0", log.ToString());
        Assert.Equal(1, Crop(0).status);
        Crop(0).seedNum = 1;
        FarmScene.Click("plant", 0);
        Assert.Equal(2, Crop(0).status);
        Assert.Equal(0, Crop(0).seedNum);
        Engine.Run(2 * Engine.Step);
        Assert.Equal("白菜 growing", View(0));
    }

    [Fact]
    public void UnlockPaysOnlyWhenItOpensAndOffersTheNextPlot()
    {
        FarmScene.Click("unlock", 5);
        Assert.Equal(4, Crop(5).status);
        coins.addMyCoin(5000);
        // Plot 7 is locked (0), not offered, so clicking it takes none of the 5000 coins; plot 5
        // then costs 500, leaving 4500, and only plot 6 becomes offered.
        FarmScene.Click("unlock", 7);
        Assert.Equal(5000, coins.getMyCoin);
        FarmScene.Click("unlock", 5);
        Assert.Equal(4500, coins.getMyCoin);
        Engine.Run(2 * Engine.Step);
        Assert.Equal("茄子 empty", View(5));
        Assert.Equal("西瓜 unlock for 1000", View(6));
        Assert.Equal("葡萄 locked", View(7));
    }

    [Fact]
    public void SpeedUpUsesABottleAndTakesTheMinutesOff()
    {
        coins.getSubAcceleratorsVideoNum = 2;
        FarmScene.Click("speed", 3);
        var dialog = GameObject.Find("dialog").transform.GetComponentInChildren<Text>(true);
        Assert.True(dialog.gameObject.activeSelf);
        Assert.Contains("2", dialog.text);

        // With one bottle the speed-up goes ahead: the bottle is used, the floating bottle hides,
        // and the flying clock later shows -5.
        Crop(3).acceleratorsSecond = 5;
        coins.getMyWaterBottle = 1;
        FarmScene.Click("speed", 3);
        Assert.Equal(0, coins.getMyWaterBottle);
        Assert.False(Timer(3).floatBottle.activeSelf);
        Engine.Run(0.5f);
        // Half a second in, the water bottle must be tipped to 90 degrees about z, compared to one
        // decimal place.
        Assert.Equal(90, Timer(3).flyWater.GetComponent<FloatWaterAnim>().waterBottleObj.transform.rotation.eulerAngles.z, 1);
        Engine.Run(0.5f);
        Assert.Equal("-5", GameObject.Find("flyClock(Clone)").GetComponent<Text>().text);
        Assert.False(Timer(3).flyWater.activeSelf);
        Engine.Run(1);
        Assert.Equal("00:04:54", Countdown(3));
        Engine.Run(4.1f);
        Assert.True(Timer(3).floatBottle.activeSelf);
        Assert.Null(GameObject.Find("flyClock(Clone)"));
    }

    [Fact]
    public void VideoSpeedsUpWithoutABottleAndAFinishedCountdownTurnsReady()
    {
        Crop(1).acceleratorsSecond = 5;
        // The video needs no bottle. A second later plot 1 still reads growing (2), though five
        // minutes exceed its 110 seconds; the next speed click turns it ready (3).
        FarmScene.Click("video", 1);
        Engine.Run(1);
        Assert.Equal(0, coins.getMyWaterBottle);
        Assert.Equal(2, Crop(1).status);
        FarmScene.Click("speed", 1);
        Assert.Equal(3, Crop(1).status);
        Crop(2).acceleratorsSecond = 5;
        FarmScene.Click("video", 2);
        Engine.Run(2);
        Assert.Equal(3, Crop(2).status);
    }

    [Fact]
    public void CloudTakesMinutesOffOnlyAGrowingPlot()
    {
        Crop(0).cloudSecond = 2;
        // Plot 0 is ready, so the cloud makes no clock; growing plot 3 gets a -2 clock and two
        // minutes off its countdown.
        FarmScene.Click("cloud", 0);
        Assert.Null(GameObject.Find("flyClock(Clone)"));
        Crop(3).cloudSecond = 2;
        FarmScene.Click("cloud", 3);
        Assert.Equal("-2", GameObject.Find("flyClock(Clone)").GetComponent<Text>().text);
        Engine.Run(1);
        Assert.Equal("00:07:55", Countdown(3));
    }

    [Fact]
    public void FloatingBottleBobsForGood()
    {
        Transform bottle = Timer(0).floatBottle.transform;
        float low = 200, high = 0;
        // Ten seconds in, a two-second window of 20 frames must still reach both 80 and 110, so
        // the bob keeps running.
        Engine.Run(10);
        for (int i = 0; i < 20; i++)
        {
            Engine.Run(Engine.Step);
            low = Math.Min(low, bottle.localPosition.y);
            high = Math.Max(high, bottle.localPosition.y);
        }
        Assert.Equal(80, low, 1);
        Assert.Equal(110, high, 1);
    }

    [Fact]
    public void EventManagerStartRaisesBothUpdates()
    {
        Assert.Contains("更新土地列表", log.ToString());
        Assert.Contains("更新浮动样式", log.ToString());

        // Start order is not guaranteed: EventManager may start before anything has subscribed.
        Engine.Clear();
        EventManager.EventUpdateLand = null;
        EventManager.EventUpdateFloat = null;
        // Engine sends Start in the order objects were made, so EventManager starts before
        // FloatType here, and FloatType must still end up subscribed.
        new GameObject("EventManager").AddComponent<EventManager>();
        new GameObject("FloatType").AddComponent<FloatType>();
        Engine.Run(Engine.Step);
        Assert.NotNull(EventManager.EventUpdateFloat);
    }

    [Fact]
    public void CountersMoveAsCoinNumControlSays()
    {
        coins.addMyCoin(10);
        // 10 coins paying 15 gives 10 - 15 = -5; using the only bottle gives 0, and with both
        // video counts at zero each look gives -1.
        Assert.Equal(-5, coins.payMyCoin(15));
        coins.getMyWaterBottle = 1;
        Assert.Equal(0, coins.useMyWaterBottle());
        Assert.Equal(-1, coins.lookSeedsVideoNum());
        Assert.Equal(-1, coins.lookAcceleratorsVideoNum());
    }
}

public class RuleTests : FarmTest
{
    [Fact]
    public void NoCropDataRefusesEveryMove()
    {
        var land = new GameObject("land").AddComponent<LandDataControl>();
        coins.addMyCoin(5000);
        // The || chain stops at the first true, so the assert holds only when every call runs and
        // each returns false.
        Assert.False(land.setLockLandData(0) || land.buySeed(0) || land.setPlantFruitData(0) || land.setSpeedFruitData(0) || land.setRewardFruitData(0));
        Assert.Equal(5000, coins.getMyCoin);
    }

    [Fact]
    public void SpeedingOnlyMovesAGrowingPlot()
    {
        Assert.False(Land(0).setSpeedFruitData(0));
        Assert.False(Land(5).setSpeedFruitData(5));
        Assert.True(Land(1).setSpeedFruitData(1));
        Assert.Equal(3, Crop(1).status);
    }

    [Fact]
    public void CountdownTimeComesFromCountDownSecondElseTheStageElseSecond()
    {
        LandEntity staged = Crop(6), plain = Crop(7), counted = Crop(8);
        staged.ownNum = 5;
        // ownNum 5 falls in the stage starting at 3 (below 9), which gives 40 seconds; plot 7
        // falls back to its second, 14400 s; plot 8's countDownSecond of 30 takes precedence.
        staged.growList = new[] { new GrowEntity { start = 0, countdown = 20 }, new GrowEntity { start = 3, countdown = 40 }, new GrowEntity { start = 9, countdown = 90 } };
        counted.countDownSecond = 30;
        Timer(6).initTime(staged, true);
        Timer(7).initTime(plain, true);
        Timer(8).initTime(counted, true);
        Assert.Equal("00:00:40", Countdown(6));
        Assert.Equal("04:00:00", Countdown(7));
        Assert.Equal("00:00:30", Countdown(8));
    }
}
