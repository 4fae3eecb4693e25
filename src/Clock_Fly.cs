using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The clock that flies up from a plot when minutes come off its countdown.
/// </summary>
public class Clock_Fly : MonoBehaviour
{
    public void startMove(int minutes)
    {
        GetComponent<Text>().text = "-" + minutes;
        transform.DOLocalMoveY(transform.localPosition.y + 60, 1f).OnComplete(dismissClock);
    }

    void dismissClock()
    {
        Destroy(gameObject);
    }
}
