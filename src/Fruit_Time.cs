/*
 * Runs one land's growth countdown and the ways to shorten it. initTime picks the total from the
 * entity's grow list and starts a coroutine that ticks once per real second, updating the label
 * and progress bar; at zero it calls onClickSpeedFruit, which moves the land data to the next
 * status and refreshes the list. Before zero, that same method spends a water bottle or opens a
 * dialog, and showFlyTime and showCloudSpeedFlyTime subtract minutes from the remaining time.
 * fruitTime starts at -3 to mark that no countdown has run yet.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Fruit_Time : MonoBehaviour
{
	public int position = -1;
	public GameObject flyParent;
	public GameObject flyClock;
	public GameObject flyWater; 
	public GameObject floatBottle;
	public LandRewardControl landReward;
	private Coroutine timeControl;
	private int fruitTime=-3;
	private int totalTime;
	public UnityEngine.UI.Image progressBarImg;
	public UnityEngine.UI.Text fruitTimeTv;
	private LandListEvent landEvent;
	private FarmControl landFarm;
    public LandDataControl mLandData;

    void Awake()
	{
		landEvent = GameObject.Find("Form_land")?.GetComponent<LandListEvent>();
		landFarm = GameObject.Find("Form_land")?.GetComponent<FarmControl>();
    }

	//激励视频
	public void onVideoBottle()
	{
        //看完视频如果已经完成 那么amar变化成收获
        if (fruitTime <= 0)
        {

         
               // Only a land in status 2 advances to 3; any other status returns false and nothing
               // is refreshed.
               if (mLandData.setSpeedFruitData(position))
               {
                   landEvent.updateLandList(2, position);
                  mLandData.updateMyLand();
                Debug.Log("看视频回来 正好变收获状态+ID" + position);
               }
               else
               {
                   Debug.Log("看视频回来 正好变收获状态失败+ID" + position);
               }

        }
        else
        {
            //显示 开始使用加速瓶子
            flyWater.SetActive(true);
            // The bottle icon stays hidden until waitFiveSeconds re-enables it five seconds after
            // showFlyTime runs.
            floatBottle.SetActive(false);
        }

    }

	//立即生产
	public void onClickSpeedFruit()
	{

		if (position!=-1)
		{
			// Records which land was tapped on the shared FarmControl before either branch runs.
			landFarm.setOnclickLandId = position;
            //先判断时间的大小 而不是看是否有瓶子了

            if (fruitTime <= 0)
            {
               if (mLandData.setSpeedFruitData(position))
                {
                    landEvent.updateLandList(2, position);
					mLandData.updateMyLand();
                    Debug.Log("倒计时完成 变收获状态成功+ID" + position);
                   
                }
                else
                {
					Debug.Log("倒计时完成 变收获状态失败+ID" + position);
				}
            }
            else
            {
                //时间大于0的情况再判断是不是有水壶

                if (CoinNumControl.GetIns().getMyWaterBottle <= 0)
                {
                   Debug.Log("加速剂不足了");
                    // With no bottles left, the dialog is shown with the remaining accelerator
                    // video count and nothing is spent.
                    GameObject.Find("dialog").GetComponent<DialogControl>().showGetJiasu(6, CoinNumControl.GetIns().getSubAcceleratorsVideoNum);
                }
                else
                {
                    //消耗加速水瓶
                    CoinNumControl.GetIns().useMyWaterBottle();

                    Debug.Log("加速水果成功 减少时间");
                    //显示 开始使用加速瓶子
                    flyWater.SetActive(true);
                    floatBottle.SetActive(false);

                
                   landEvent.updateLandList(-2, position);
                
                }

            }

        }

    }

	public void showFlyTime()
    {
		int acceleratorsSecond = mLandData.getMyLandEntity.acceleratorsSecond;
		Debug.Log("执行减少分钟动画");
		StartCoroutine(waitFiveSeconds());
		Vector3 target = new Vector3(0, 0, -20);
		GameObject luodi = Instantiate(flyClock, target, Quaternion.identity);
		luodi.transform.SetParent(flyParent.transform);
		luodi.transform.localPosition = target;
		luodi.GetComponent<Clock_Fly>().startMove(acceleratorsSecond);
		// Minutes become seconds: an acceleratorsSecond of 5 removes 300 seconds from the
		// countdown that timeController keeps ticking.
		fruitTime = fruitTime - acceleratorsSecond * 60;
		Debug.Log("加速水果成功 减少时间成功");
	}
	
	//云朵加速
	public void showCloudSpeedFlyTime()
	{
		int cloudSecond = mLandData.getMyLandEntity.cloudSecond;
		// Only applies while the countdown is still running and the entity grants a positive
		// amount.
		if (fruitTime >0 && cloudSecond > 0)
		{
			Vector3 target = new Vector3(0, 0, -20);
			GameObject luodi = Instantiate(flyClock, target, Quaternion.identity);
			luodi.transform.SetParent(flyParent.transform);
			luodi.transform.localPosition = target;
			luodi.GetComponent<Clock_Fly>().startMove(cloudSecond);
			fruitTime = fruitTime - cloudSecond * 60;
            Debug.Log("云朵加速水果成功 减少时间成功");
		}
		
	}


	IEnumerator waitFiveSeconds()
    {
		yield return new WaitForSeconds(5);
		
		floatBottle.SetActive(true);
	}
	
	// Start is called before the first frame update
	void Start()
	{
		
	}

	//时间的变化 第一次 倒计时时间 和 变化的百分比
	public void initTime(LandEntity entity,bool isUpdate)
	{
        Debug.Log("Position" + position + "fruitTime" + fruitTime);
        //玩家刚开始加载时候的时间初始化
        if (fruitTime == -3)
		{
			if (entity.countDownSecond <= 0)
			{
				// Every entry whose start is at or below the fruit count overwrites totalTime, so
				// the last match wins; with starts 0 and 10 and a count of 12, the second entry's
				// countdown is used.
				for (int i = 0; i < entity.growList.Length; i++)
				{
					if (landReward.getFruitNum >= entity.growList[i].start)
					{
						totalTime = entity.growList[i].countdown;
					}
				}

				// When no entry matched, the entity's base second value is the fallback.
				if (totalTime <= 0)
				{
					totalTime = entity.second;
				}
			}
			else
			{
				// A saved countDownSecond resumes from there instead of the grow list.
				totalTime = entity.countDownSecond;
			}

			// Stopping any running coroutine keeps two countdowns from decrementing the same
			// field.
			if (null != timeControl)
			{
				StopCoroutine(timeControl);
			}
			timeControl = StartCoroutine(timeController());
		}
		else
		{
			//从-2和-1进来的解锁过程
			if (fruitTime <= 0)
			{
				//根据水果的果实数量 获取正在生产的时间
				for (int i = 0; i < entity.growList.Length; i++)
				{
					if (landReward.getFruitNum >= entity.growList[i].start)
					{
						totalTime = entity.growList[i].countdown;
					}
				}

				if (null != timeControl)
				{
					StopCoroutine(timeControl);
				}
				timeControl = StartCoroutine(timeController());
			}
		}
	}

	private IEnumerator timeController()
	{

        fruitTime = totalTime;

		fruitTimeTv.text = UnityUtil.getCountdown(fruitTime);
		//一开始给值 根据传下的时间

		while (fruitTime >= 0)
		{
            //改变进度条


            if (progressBarImg != null)
			{
                // Fill rises from 0 to 1 as time runs out; with totalTime 60 and 45 seconds left
                // it is 0.25.
                progressBarImg.fillAmount = 1 - ((float)fruitTime / totalTime);
			}


			// The realtime wait keeps the countdown unaffected by Time.timeScale.
			yield return new WaitForSecondsRealtime(1f);
			//到指定时间停止
			if (fruitTime > 0)
			{
				fruitTime--;
			}
			else
			{
                // At zero the coroutine stops itself and reuses the tap handler, whose zero branch
                // advances the land's status.
                StopCoroutine(timeControl);
                onClickSpeedFruit();
				
			}

			fruitTimeTv.text = UnityUtil.getCountdown(fruitTime);
		}

	}
}
