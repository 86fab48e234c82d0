/*
 * Routes a food button click to the food detail controller found on uiRoot, based on that
 * controller's type string.
 */
using UnityEngine;

using FennoDex.Delegate;
using FennoDex.Event;
using FennoDex.Application;
using FennoDex.UI;
using FennoDex.Util;
using FennoDex.Resource;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;

using com.message.thrift.city;
using com.model.thrift.game;
using com.message.thrift.battle;
using com.model.bean.game.spec;

using System;

public class UseFoodDelegate:UIDelegate
{
    public GameObject uiRoot;
    public UseFoodDelegate()
    {
        
    }

    public void onClick(GameObject obj)
    {
        UIFoodDetailController ctrl = uiRoot.GetComponent<UIFoodDetailController>();
        // For "selectfood" the controller handles the selection itself. For "EatFood" the food
        // spec Id is passed to the uiEvent callback, if one is set. Any other type does nothing.
        if (ctrl.type == "selectfood")
        {
            ctrl.selectFood();
            
        }
        else if (ctrl.type.Equals("EatFood"))
        {
            if (ctrl.uiEvent != null)
            {
                ctrl.uiEvent(ctrl.foodSpec.Id);
            }
        }
    }
}
