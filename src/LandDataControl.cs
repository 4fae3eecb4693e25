/*
 * Wraps one land's entry from LandListDataControl and applies status changes to it: 4 to 1 on
 * unlock, 1 to 2 on buying or planting, 2 to 3 when speeding finishes, 3 to 1 on reward. Each
 * setter returns false without changing anything when the data is missing or the status differs,
 * and updateMyLand redraws the view a frame later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 新土地2 土地数据类
/// </summary>
public class LandDataControl : MonoBehaviour
{
    public int position = -1;
    private LandEntity mLandData;
    private LandShowControl landView;
    void Awake()
    {
        landView = GetComponent<LandShowControl>();
        // position must already hold the right index when Awake runs, since the entry is fetched
        // only once here.
        mLandData = LandListDataControl.GetIns().getLandData(position);
    }

    // Start is called before the first frame update
    void Start()
    {
      
    }
    public LandEntity getMyLandEntity
    {
        get
        {
            return mLandData;
        }
    }


    public bool setLockLandData(int index)
    {
        if (mLandData == null)
        {
            Debug.Log("setLockLandData数据为空");
            return false;
        }
   

        // Coins are checked before the status, so a land in any status with too few coins also
        // returns false.
        if (CoinNumControl.GetIns().getMyCoin < mLandData.unlockPrice)
        {
            return false;
        }
        else
        {
            if (mLandData.status == 4)
            {
                mLandData.status = 1;
                // updateNextLand runs before the coins are paid; with 100 coins and an unlockPrice
                // of 30, the balance ends at 70.
                GameObject.Find("Form_land").GetComponent<FarmControl>().updateNextLand(index);
            }
            else
            {
                return false;
            }

            CoinNumControl.GetIns().payMyCoin(mLandData.unlockPrice);
            return true;




        }

    }

    public bool buySeed(int index)
    {
        if (mLandData == null)
        {
            Debug.Log("buySeed数据为空");
            return false;
        }


        {
            // Moves 1 to 2 with no coin or seed change, unlike setPlantFruitData.
            if (mLandData.status == 1)
            {
                mLandData.status = 2;

            }
            else
            {
                return false;
            }

            return true;




        }

    }


    public bool setPlantFruitData(int index)
    {
        if (mLandData == null)
        {
            Debug.Log("setPlantFruitData数据为空");
            return false;
        }

        // Planting needs at least one seed and consumes exactly one when the status is 1.
        if (mLandData.seedNum <= 0)
        {
            Debug.Log("种子数量不足 ID" + index);
            return false;
        }
        else
        {
            if (mLandData.status == 1)
            {
                mLandData.status = 2;
                mLandData.seedNum -=1;
            }
            else
            {
                return false;
            }

            return true;




        }
    }

    public bool setSpeedFruitData(int index)
    {
        if (mLandData == null)
        {
            Debug.Log("setSpeedFruitData数据为空");
            return false;
        }
        else
        {
            if (mLandData.status == 2)
            {
                mLandData.status = 3;
            }
            else
            {
                return false;
            }
            return true;
        }
    }
    public bool setRewardFruitData(int index)
    {
        if (mLandData == null)
        {
            Debug.Log("setRewardFruitData数据为空");
            return false;
        }
        else
        {
            if (mLandData.status == 3)
            {
                mLandData.status = 1;

            }
            else
            {
                return false;
            }
            // Profit is added only after the status reset succeeds.
            CoinNumControl.GetIns().addMyCoin(mLandData.profit);
            return true;
        }
    }


    public void updateMyLand()
    {
        // StartCoroutine needs this component active; the redraw happens in the next frame.
        StartCoroutine(updateUILand());
    }
    private IEnumerator updateUILand()
    {
        yield return null;//这边必须等待到LandData的Awake执行完毕才可取Config数据
        if (landView != null)
        {
            landView.updateLand2(mLandData);
        }
    }

 
}
