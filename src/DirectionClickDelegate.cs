/*
 * Toggles an Animator integer parameter on a configured object each time it is clicked, flipping
 * "clickSwitch" between 2 and 1.
 */
using System;
using com.model.bean.game.spec;
using com.model.thrift.game;
using com.message.thrift.city;
using UnityEngine;
using FennoDex.Application;
using FennoDex.UI;
using FennoDex.Event;
using FennoDex.Util;
using FennoDex.Delegate;
public class DirectionClickDelegate : FennoDex.Delegate.UIDelegate
{
    public GameObject clickObject;

    private Animator directionAnimator;

    private  int animKey;

    public void onClick(GameObject obj)
    {
        directionAnimator =clickObject.GetComponent<Animator>();
        animKey = directionAnimator.GetInteger("clickSwitch");
        // Any value other than 2 (including the starting 0) becomes 2, and 2 becomes 1, so
        // repeated clicks alternate 2, 1, 2, 1.
        if(animKey!=2){
            directionAnimator.SetInteger("clickSwitch",2);
        }else if(animKey!=1){
            directionAnimator.SetInteger("clickSwitch",1);
        }
    }
}
