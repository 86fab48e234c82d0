/*
 * Opens the bag hero list from the Home scene and records the current new-hero count; in any other
 * scene a click does nothing. It sets "heroList_click_type" to "MainBagHero", pushes the
 * Game.PopUI event for "UIBagHeroList" onto HomeRoot, and then reads the DBag application
 * variable.
 */
using System.Collections.Generic;
using FennoDex.Event;
using FennoDex.Util;
using com.model.thrift.game;
using com.model.bean.game.spec;
using FennoDex.Application;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.UI;
using com.message.thrift.city;

public class OpenHeroBagListDelegate : FennoDex.Delegate.UIDelegate
{
    public void onClick(UnityEngine.GameObject obj)
    {
        string scene = FennoDexApplication.Instance.Variables["current_scene"] as string;
        Dictionary<string, object> param = new Dictionary<string ,object>();
        if (scene == "Home")
        {
            UnityEngine.GameObject root = FennoDexApplication.Instance.Variables["HomeRoot"] as UnityEngine.GameObject;
            GameEvent ev = LuaUtil.createGameEvent("Game.PopUI");
            ev.Param.Add("uiName", "UIBagHeroList");
            ev.Param.Add("bundleName", "Global");
            LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "heroList_click_type", "MainBagHero");
            EventManager.Instance.pushEvent(ev, root);

            DBag dbag = FennoDexApplication.Instance.Variables["DBag"] as DBag;

            // NewHero is cast to int and saved in PlayerPrefs under "ui-hero-mark" before
            // updateHeroIcon runs, so the icon refresh happens after the stored value changes.
            UnityEngine.PlayerPrefs.SetInt("ui-hero-mark", (int)dbag.NewHero);//保存提醒数据
            UIMainController.Instance.updateHeroIcon();
        }
    }
}
