using UnityEngine;
using UnityGameFramework.Runtime;

/// <summary>
/// On Form_land: refreshes a plot's view when its state changes.
/// </summary>
public class LandListEvent : MonoBehaviour
{
    void Awake()
    {
        // Subscribes in Awake, before EventManager.Start raises the update.
        EventManager.EventUpdateLand += UpdateLand;
    }

    void OnDestroy()
    {
        EventManager.EventUpdateLand -= UpdateLand;
    }

    public void UpdateLand()
    {
        // Runs whenever EventManager raises EventUpdateLand.
        Log.Info("更新土地列表");
    }

    /// <summary>
    /// state is the change's code (2 ready, -2 bottle used, 3 harvested, 4 can be unlocked);
    /// position is the plot's entity id.
    /// </summary>
    public void updateLandList(int state, int position)
    {
        Debug.Log("updateLandList state" + state + "+ID" + position);
        Entity land = GameEntry.GetComponent<EntityComponent>().GetEntity(position);
        land?.GetComponent<LandDataControl>().updateMyLand();
    }
}
