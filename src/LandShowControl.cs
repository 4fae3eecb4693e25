using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 土地显示 The plot's view: its crop's name and state in words; a growing crop counts down.
/// </summary>
public class LandShowControl : MonoBehaviour
{
    public Text landTv;

    public void updateLand2(LandEntity entity)
    {
        // Indexed by status: 0 locked, 1 empty, 2 growing, 3 ready, 4 can be unlocked with coins.
        string[] states = { "locked", "empty", "growing", "ready", "unlock for " + entity.unlockPrice };
        landTv.text = entity.name + " " + states[entity.status];
        if (entity.status == 2)
        {
            GetComponent<Fruit_Time>().initTime(entity, true);
        }
    }
}
