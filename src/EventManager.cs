using UnityEngine;

public class EventManager : MonoBehaviour
{
    public delegate void EventDelegate();
    public static EventDelegate EventUpdateLand;
    public static EventDelegate EventUpdateFloat;
    void Start()
    {
        // Both delegates are invoked without a null check, so at least one subscriber must have
        // been added before this Start runs.
        EventUpdateLand();
        EventUpdateFloat();
    }
  

}
