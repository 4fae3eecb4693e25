using DG.Tweening;
using GameFramework;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Coin pop-up shown after a harvest; position -1 means it is not bound to any land.
/// </summary>
public class FloatGetRewardAnim : MonoBehaviour
{
    public Text getFruitMoneyTv;
    public LandDataControl mLandData;
    public int position = -1;
    // Start is called before the first frame update
    void Start()
    {
        Debug.Log("Start");
        if (position !=-1)
        {
            getFruitMoneyTv.text = mLandData.getMyLandEntity.profit.ToString();
        }
    }

    void OnEnable()
    {

        // Rises 90 local units over half a second; dismissAnim then resets it, so it replays each
        // time it is enabled.
        transform.DOLocalMoveY(90, 0.5f).OnComplete(dismissAnim);
    }

    void dismissAnim()
    {
        // The position is reset before the object is hidden, so the next OnEnable starts from the
        // origin.
        transform.localPosition = new Vector3(0, 0, 0);
        Debug.Log("动画完成");
        if (position != -1 )
        {
           var land = GameObject.Find("Form_land")?.GetComponent<LandListEvent>();
            // State code 3 asks the land list to refresh this plot after the harvest.
            land?.updateLandList(3, position);
            mLandData.updateMyLand();
        }
        gameObject.SetActive(false);
    }

}
