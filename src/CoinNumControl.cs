/*
 * Holds the player's in-memory counters for coins, water bottles and two video counts behind one
 * lazily created shared instance reached through GetIns. Each mutator adjusts its field, logs the
 * new value and returns it, while the paired properties read or overwrite the field directly.
 * Nothing here bounds the values, so callers compare first, as LandDataControl does with the coin
 * total before paying.
 */
using UnityEngine;

public class CoinNumControl
{
    private int mCoinNum;
    private int mWaterBottleNum;
    /// <summary>
    /// The instance is created on the first call and reused afterwards, so every caller shares the
    /// same counters.
    /// </summary>
    public static CoinNumControl GetIns()
    {
        if (instance == null)
        {
            instance = new CoinNumControl();
        }
        return instance;
    }


    public int addMyCoin(int coinNum)
    {
        mCoinNum = mCoinNum + coinNum;
        Debug.Log("CoinNumControl++" + coinNum + "myCoinNum"+ mCoinNum);
        return mCoinNum;
    }

    public int payMyCoin(int coinNum)
    {
        // Subtracts without checking the balance; with 100 coins and a price of 30 the result is
        // 70.
        mCoinNum = mCoinNum - coinNum;
        Debug.Log("CoinNumControl--" + coinNum + "myCoinNum" + mCoinNum);
        return mCoinNum;
    }

    public int getMyCoin
    {
        get
        {
            return mCoinNum;
        }
        set
        {
            mCoinNum = value;
        }
    }

    public int useMyWaterBottle()
    {
        mWaterBottleNum = mWaterBottleNum - 1;
        Debug.Log("useMyWaterBottle--mWaterBottleNum" + mWaterBottleNum);
        return mWaterBottleNum;
    }

    public int getMyWaterBottle
    {
        get
        {
            return mWaterBottleNum;
        }
        set
        {
            mWaterBottleNum = value;
        }
    }

    private static CoinNumControl instance = null;

    private int subSeedVideoNum;



    public int lookSeedsVideoNum()
    {
        subSeedVideoNum = subSeedVideoNum - 1;
        Debug.Log("lookSeeds--subSeedVideoNum" + subSeedVideoNum);
        return subSeedVideoNum;
    }

    public int getSubSeedVideoNum
    {
        get
        {
            return subSeedVideoNum;
        }
        set
        {
            subSeedVideoNum = value;
        }
    }

    private int subAcceleratorsVideoNum;

    public int lookAcceleratorsVideoNum()
    {
        subAcceleratorsVideoNum = subAcceleratorsVideoNum - 1;
        Debug.Log("lookAcceleratorsVideoNum--subAcceleratorsVideoNum" + subAcceleratorsVideoNum);
        return subAcceleratorsVideoNum;
    }

    public int getSubAcceleratorsVideoNum
    {
        get
        {
            return subAcceleratorsVideoNum;
        }
        set
        {
            subAcceleratorsVideoNum = value;
        }
    }
}
