using DG.Tweening;
using UnityEngine;

/// <summary>
/// Makes an icon bob between y 110 and 80, taking one second per cycle, with -1 meaning it loops
/// forever.
/// </summary>
public class FloatTypeAnimation : MonoBehaviour
{
    public int index = 1;

    // Start is called before the first frame update
    void Start()
    {

        var sequence = DOTween.Sequence();
        sequence.Append(transform.DOLocalMoveY(110, 0.5f));
        sequence.Append(transform.DOLocalMoveY(80, 0.5f));
        sequence.SetLoops(-1,LoopType.Restart);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void MoveTuBiao1()
    {
        index = 1;
    }
    private void MoveTuBiao2()
    {
        index = 2;
    }
}
