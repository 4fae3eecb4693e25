using UnityEngine;

/// <summary>
/// On Form_land: the farm's plots as a whole.
/// </summary>
public class FarmControl : MonoBehaviour
{
    /// <summary>
    /// The plot last clicked.
    /// </summary>
    public int setOnclickLandId = -1;

    /// <summary>
    /// After plot index is unlocked, the next plot, if locked (0), can be unlocked with coins (4).
    /// </summary>
    public void updateNextLand(int index)
    {
        LandEntity nextLand = LandListDataControl.GetIns().getLandData(index + 1);
        if (nextLand != null && nextLand.status == 0)
        {
            nextLand.status = 4;
            GetComponent<LandListEvent>().updateLandList(4, index + 1);
        }
    }
}
