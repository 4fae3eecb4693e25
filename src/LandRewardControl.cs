using UnityEngine;

/// <summary>
/// The plot's harvest.
/// </summary>
public class LandRewardControl : MonoBehaviour
{
    /// <summary>
    /// How many fruits of this plot's crop the player owns.
    /// </summary>
    public int getFruitNum
    {
        get
        {
            return GetComponent<LandDataControl>().getMyLandEntity.ownNum;
        }
    }
}
