using System;

/// <summary>
/// One plot's crop, as InitGame's JSON gives it: the field names are the JSON keys. Times are in
/// seconds, but acceleratorsSecond and cloudSecond, which Fruit_Time applies as minutes.
/// </summary>
[Serializable]
public class LandEntity
{
    public int countDownSecond;
    public int id;
    public string name;
    public int ownNum;
    public int profit;
    public int second;
    public int seedNum;
    public int seedPrice;
    public int status;
    public int unlockPrice;
    public GrowEntity[] growList = new GrowEntity[0];
    public int acceleratorsSecond;
    public int cloudSecond;
}

/// <summary>
/// A growing stage: from `start` fruits on, a crop grows in `countdown` seconds.
/// </summary>
[Serializable]
public class GrowEntity
{
    public int start;
    public int countdown;
}

[Serializable]
public class LandListEntity
{
    public LandEntity[] landList;
}
