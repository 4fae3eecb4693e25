/*
 * Game Framework procedure whose OnEnter builds the starting land list from an embedded JSON
 * string and shows one land entity per entry; the other lifecycle hooks only call the base class
 * and log.
 */
using GameFramework.Fsm;
using GameFramework.Procedure;
using UnityEngine;
using UnityGameFramework.Runtime;

public class InitGame : ProcedureBase
{
    protected override void OnDestroy(IFsm<IProcedureManager> procedureOwner)
    {
        base.OnDestroy(procedureOwner);
        Log.Info("流程进入OnDestroy");
    }
    protected override void OnEnter(IFsm<IProcedureManager> procedureOwner)
    {
        base.OnEnter(procedureOwner);
        Log.Info("流程进入OnEnter");

        // Entities are created through the framework's EntityComponent rather than instantiated
        // directly.
        EntityComponent m_EntityComponent = GameEntry.GetComponent<EntityComponent>();
        // Nine land entries with price, profit, timing and status fields; JsonUtility maps them by
        // field name onto LandListEntity, so the key names must match its fields exactly.
        string jsonStrs = @"{""landList"":[{""countDownSecond"":49,""id"":1,""name"":""白菜"",""ownNum"":0,""profit"":6,""second"":60,""seedNum"":0,""seedPrice"":5,""status"":3,""unlockPrice"":30},{""countDownSecond"":110,""id"":2,""name"":""番茄"",""ownNum"":0,""profit"":14,""second"":120,""seedNum"":0,""seedPrice"":10,""status"":2,""unlockPrice"":50},{""countDownSecond"":106,""id"":3,""name"":""南瓜"",""ownNum"":0,""profit"":30,""second"":300,""seedNum"":0,""seedPrice"":20,""status"":2,""unlockPrice"":100},{""countDownSecond"":596,""id"":4,""name"":""萝卜"",""ownNum"":0,""profit"":60,""second"":600,""seedNum"":0,""seedPrice"":40,""status"":2,""unlockPrice"":200},{""countDownSecond"":1799,""id"":5,""name"":""玉米"",""ownNum"":0,""profit"":110,""second"":1800,""seedNum"":0,""seedPrice"":80,""status"":2,""unlockPrice"":300},{""countDownSecond"":0,""id"":6,""name"":""茄子"",""ownNum"":0,""profit"":200,""second"":3600,""seedNum"":0,""seedPrice"":160,""status"":4,""unlockPrice"":500},{""countDownSecond"":0,""id"":7,""name"":""西瓜"",""ownNum"":0,""profit"":380,""second"":7200,""seedNum"":0,""seedPrice"":320,""status"":0,""unlockPrice"":1000},{""countDownSecond"":0,""id"":8,""name"":""葡萄"",""ownNum"":0,""profit"":712,""second"":14400,""seedNum"":0,""seedPrice"":640,""status"":0,""unlockPrice"":2500},{""countDownSecond"":0,""id"":9,""name"":""草莓"",""ownNum"":0,""profit"":1352,""second"":21600,""seedNum"":0,""seedPrice"":1280,""status"":0,""unlockPrice"":5000}]}";
        // JsonUtility cannot parse a top-level array, which is why the entries sit under a
        // landList object.
        LandListEntity myLandListData = JsonUtility.FromJson<LandListEntity>(jsonStrs);

        for (int i = 0; i < myLandListData.landList.Length; i++)
        {
            // The loop index becomes the entity id starting at 0, every entity uses the same
            // prefab and the LandList group, and the entry itself is passed as user data for
            // NewLand_Logic to read.
            m_EntityComponent.ShowEntity<NewLand_Logic>(i, "Assets/Prefabs/newland/NewLand0.prefab", "LandList", myLandListData.landList[i]);
        }
    }

    protected override void OnInit(IFsm<IProcedureManager> procedureOwner)
    {
        base.OnInit(procedureOwner);
        Log.Info("流程进入OnInit");
    }

    protected override void OnLeave(IFsm<IProcedureManager> procedureOwner, bool isShutdown)
    {
        base.OnLeave(procedureOwner, isShutdown);

    }

    protected override void OnUpdate(IFsm<IProcedureManager> procedureOwner, float elapseSeconds, float realElapseSeconds)
    {
        base.OnUpdate(procedureOwner, elapseSeconds, realElapseSeconds);

    }
}
