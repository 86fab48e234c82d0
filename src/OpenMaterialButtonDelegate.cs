/*
 * Opens one of two backpack detail panels for a food material item, chosen by the item's sprite
 * name. Sprites whose name starts with "meishicailiao" show UIBackpackDetail-foodMetarial with an
 * IProp spec. Every other sprite shows UIBackpackDetail-food-new with an IFood spec and reason
 * "BagType". Both events go to the application's own game object rather than to a scene root.
 */
using FennoDex.Util;
using System.Collections.Generic;
using FennoDex.Delegate;
using FennoDex.Util;
using FennoDex.Event;
using FennoDex.Application;

using UnityEngine;
using com.model.bean.game.spec;

public class OpenMaterialButtonDelegate : UIDelegate
{

    public UIFoodMaterialItemController materialItem;
    public void onClick(GameObject obj)
    {
        Debug.Log(materialItem.sp.spriteName);
        // The same refName is looked up as an IProp in this branch and as an IFood in the other,
        // so it has to exist in the spec table that matches its sprite.
        if (materialItem.sp.spriteName.StartsWith("meishicailiao"))
        {
            GameEvent evt = LuaUtil.createGameEvent("Game.PopUI");
            evt.Param.Add("uiName", "UIBackpackDetail-foodMetarial");
            evt.Param.Add("bundleName", "Global");

            Dictionary<string, object> param = new Dictionary<string, object>();
            IProp spec = FennoDexApplication.getSpecItem<IProp>(materialItem.refName);
            param.Add("spec", spec);

            evt.Param.Add("param", param);
            EventManager.Instance.pushEvent(evt, FennoDexApplication.Instance.gameObject);
        }
        else
        {

            GameEvent evt = LuaUtil.createGameEvent("Game.PopUI");
            evt.Param.Add("uiName", "UIBackpackDetail-food-new");
            evt.Param.Add("bundleName", "Global");

            Dictionary<string, object> param = new Dictionary<string, object>();
            IFood foodInfo = FennoDexApplication.getSpecItem<IFood>(materialItem.refName);
            param.Add("foodInfo", foodInfo);
            param.Add("reason", "BagType");

            evt.Param.Add("param", param);
            EventManager.Instance.pushEvent(evt, FennoDexApplication.Instance.gameObject);
        }

    }
}
