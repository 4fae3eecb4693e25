/*
 * Entity logic whose init, show and hide hooks only forward to the base class, adding no behavior
 * of its own.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityGameFramework.Runtime;

public class FloatTip_Logic : EntityLogic
{

    protected override void OnHide(bool isShutdown, object userData)
    {
        base.OnHide(isShutdown, userData);
    }

    protected override void OnInit(object userData)
    {
        base.OnInit(userData);

    }


    protected override void OnShow(object userData)
    {
        base.OnShow(userData);

    }


}
