using UnityEngine;

public class EventManager : MonoBehaviour
{
    public delegate void EventDelegate();
    public static EventDelegate EventUpdateLand;
    public static EventDelegate EventUpdateFloat;
    void Start()
    {
        // Start order is not guaranteed, so a delegate with no subscriber yet is skipped.
        EventUpdateLand?.Invoke();
        EventUpdateFloat?.Invoke();
    }
  

}
