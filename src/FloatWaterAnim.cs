/*
 * Plays a two-step tween when enabled: the bottle rotates 90 degrees on z, then the drop moves to
 * local y -70, each over half a second. The second step resets both objects, asks the linked
 * Fruit_Time to run its time-reduction effect, and deactivates this object.
 */
using DG.Tweening;
using UnityEngine;

public class FloatWaterAnim : MonoBehaviour
{
    public GameObject waterBottleObj;
    public GameObject waterDrop;
    public GameObject time;

    private Fruit_Time fruitTime;

    void Awake()
    {
        fruitTime = time.GetComponent<Fruit_Time>();
    }

    void Start()
    {
       
    }

    void OnEnable()
    {
        var sequence = DOTween.Sequence();
        sequence.Append(waterBottleObj.transform.DOLocalRotate(new Vector3(0, 0, 90), 0.5f).OnComplete(dismissAnimation));
        sequence.Append(waterDrop.transform.DOLocalMoveY(-70, 0.5f).OnComplete(dismissAnimation2));
    }

    void dismissAnimation()
    {
        Debug.Log("动画完成1");
        

    }
    void dismissAnimation2()
    {
        Debug.Log("动画完成2");

        waterBottleObj.transform.rotation = Quaternion.identity;
        waterDrop.transform.localPosition=new Vector3(-40, -30, 0);
        if (fruitTime!=null)
        {
            fruitTime.showFlyTime();
        }
        gameObject.SetActive(false);
    }

}
