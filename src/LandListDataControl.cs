using System.Collections.Generic;

/// <summary>
/// Process-wide store of each plot's crop by position, reached through the lazily created GetIns
/// singleton.
/// </summary>
public class LandListDataControl
{
    private Dictionary<int, LandEntity> mLandList = new Dictionary<int, LandEntity>();

    public static LandListDataControl GetIns()
    {
        if (instance == null)
        {
            instance = new LandListDataControl();
        }
        return instance;
    }

    private static LandListDataControl instance = null;

    public void setLandData(int position, LandEntity entity)
    {
        mLandList[position] = entity;
    }

    /// <summary>
    /// Gives null when no crop is stored for the position.
    /// </summary>
    public LandEntity getLandData(int position)
    {
        LandEntity entity;
        mLandList.TryGetValue(position, out entity);
        return entity;
    }
}
