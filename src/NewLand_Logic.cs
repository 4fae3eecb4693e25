using UnityEngine;
using UnityEngine.UI;
using UnityGameFramework.Runtime;

/// <summary>
/// 新土地 Entity logic of one plot, shown by InitGame with its crop as user data. No asset can be
/// loaded, so OnInit builds the parts that NewLand0.prefab holds while the entity is still hidden;
/// their Awake runs when OnShow activates it, with every field set.
/// </summary>
public class NewLand_Logic : EntityLogic
{
    protected override void OnInit(object userData)
    {
        base.OnInit(userData);
        int position = Entity.Id;
        LandListDataControl.GetIns().setLandData(position, (LandEntity)userData);

        LandDataControl landData = gameObject.AddComponent<LandDataControl>();
        landData.position = position;
        gameObject.AddComponent<LandShowControl>().landTv = addChild("landTv", gameObject).AddComponent<Text>();

        Fruit_Time fruitTime = gameObject.AddComponent<Fruit_Time>();
        fruitTime.position = position;
        fruitTime.mLandData = landData;
        fruitTime.landReward = gameObject.AddComponent<LandRewardControl>();
        fruitTime.flyParent = gameObject;
        fruitTime.fruitTimeTv = addChild("fruitTimeTv", gameObject).AddComponent<Text>();
        fruitTime.progressBarImg = addChild("progressBar", gameObject).AddComponent<Image>();

        // The floating bottle bobs between 80 and 110, so it starts at 80.
        fruitTime.floatBottle = addChild("floatBottle", gameObject);
        fruitTime.floatBottle.transform.localPosition = new Vector3(0, 80, 0);
        fruitTime.floatBottle.AddComponent<FloatTypeAnimation>();

        fruitTime.flyWater = addChild("flyWater", gameObject);
        fruitTime.flyWater.SetActive(false);
        FloatWaterAnim water = fruitTime.flyWater.AddComponent<FloatWaterAnim>();
        water.waterBottleObj = addChild("waterBottle", fruitTime.flyWater);
        water.waterDrop = addChild("waterDrop", fruitTime.flyWater);
        water.waterDrop.transform.localPosition = new Vector3(-40, -30, 0);
        water.time = gameObject;

        fruitTime.flyClock = addChild("flyClock", gameObject);
        fruitTime.flyClock.AddComponent<Clock_Fly>();
        fruitTime.flyClock.AddComponent<Text>();

        GameObject reward = addChild("reward", gameObject);
        reward.SetActive(false);
        FloatGetRewardAnim rewardAnim = reward.AddComponent<FloatGetRewardAnim>();
        rewardAnim.getFruitMoneyTv = reward.AddComponent<Text>();
        rewardAnim.mLandData = landData;
        rewardAnim.position = position;
    }

    protected override void OnShow(object userData)
    {
        base.OnShow(userData);
        GetComponent<LandDataControl>().updateMyLand();
    }

    private GameObject addChild(string name, GameObject parent)
    {
        GameObject child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        return child;
    }
}
