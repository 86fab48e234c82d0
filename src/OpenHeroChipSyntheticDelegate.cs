/*
 * Opens "UIHeroChipSynthetic" for the hero chip named in a backpack slot. The slot's label text is
 * used as a key into the DBag's HeroChipList to get a chip id. That id is matched against the
 * "HeroChipList" application variable by its Id_I field, and the matching DChip is sent as "param"
 * to the current scene's root.
 */
using System.Collections.Generic;
using com.model.thrift.game;
using FennoDex.Application;
using FennoDex.Event;
using FennoDex.Util;
using UnityEngine;

public class OpenHeroChipSyntheticDelegate : FennoDex.Delegate.UIDelegate
{
    public UnityEngine.GameObject uiRoot;
    public void onClick(UnityEngine.GameObject obj)
    {
        UIBackItemController ctrl = uiRoot.GetComponent<UIBackItemController>();
        // A label of "null" or an empty label skips the click entirely.
        if(!ctrl.ItemName.text.Equals("null") && !ctrl.ItemName.text.Equals(string.Empty))
        {
            DBag dBag = FennoDexApplication.Instance.Variables["DBag"] as DBag;
            string chipId = dBag.HeroChipList[ctrl.ItemName.text];
            List<DChip> chipList = FennoDexApplication.Instance.Variables["HeroChipList"] as List<DChip>;
            DChip spec = LuaUtil.getValueWithIdFromList(chipList, "Id_I", chipId) as DChip;
            string scene = FennoDexApplication.Instance.Variables["current_scene"] as string;
            GameObject root = FennoDexApplication.Instance.Variables[scene + "Root"] as GameObject;
            GameEvent ev = LuaUtil.createGameEvent("Game.PopUI");
            ev.Param.Add("uiName", "UIHeroChipSynthetic");
            ev.Param.Add("bundleName", "Global");
            ev.Param.Add("param", spec);
            EventManager.Instance.pushEvent(ev, root);
        }
    }
}
