using UnityEngine;
using UnityGameFramework.Runtime;

public class FloatType : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Subscribes in Start, so it only receives updates raised after this point; OnDestroy
        // unsubscribes.
        EventManager.EventUpdateFloat += UpdateFloat;
    }

    void OnDestroy()
    {
        EventManager.EventUpdateFloat -= UpdateFloat;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void UpdateFloat()
    {
        // Runs whenever EventManager raises EventUpdateFloat.
        Log.Info("更新浮动样式");
    }
}
