/*
 * Tells the player why a chip compose cannot go ahead. onClick uses the name of the clicked
 * object's parent to choose between the hero chip panel and the equipment chip panel. It fires
 * Game.NumNotEnough when the chip count is below the spec's needed number, or otherwise
 * Game.BuyField when the first compose price exceeds the player's first resource. When both checks
 * pass, or the parent has another name, nothing is fired.
 */
using System;
using com.model.bean.game.spec;
using com.model.thrift.game;
using FennoDex.Application;
using FennoDex.Delegate;
using FennoDex.Event;
using FennoDex.Util;
using UnityEngine;

public class ComposeFieldDelegate : UIDelegate
{
    public GameObject uiRoot;

    public void onClick(GameObject obj)
    {
        DPlayerProfile playerProfile = FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;
        if (obj.transform.parent.gameObject.name.Equals("UIHeroChipSynthetic"))
        {
            UIHeroChipSyntheticController ctrl = uiRoot.GetComponent<UIHeroChipSyntheticController>();
            DChip chipData = ctrl.chipData;
            IHero hero = FennoDexApplication.getSpecItem<IHero>(chipData.RefId);
            // Count is checked before price, so a player short on both receives only the count
            // event. For example, 8 of 10 chips fires NumNotEnough even if resources are also
            // short.
            if(chipData.ChipNum < hero.NeedNum)
            {
                GameEvent evt = LuaUtil.createGameEvent("Game.NumNotEnough");
                EventManager.Instance.pushEventAndExcute(evt, uiRoot);

            }
            else if(hero.HeroComposePirce[0] > playerProfile.CurRes[0])
            {
                GameEvent evt = LuaUtil.createGameEvent("Game.BuyField");
                EventManager.Instance.pushEventAndExcute(evt, uiRoot);
            }
        }
        else if (obj.transform.parent.gameObject.name.Equals("UIEquipChipSynthetic"))
        {
            UIEquipChipSyntheticController ctrl = uiRoot.GetComponent<UIEquipChipSyntheticController>();
            DChip chipData = ctrl.chipData;
            IEquip equip = FennoDexApplication.getSpecItem<IEquip>(chipData.RefId);
            // Same order as the hero branch, using the equipment spec's ComposePrice.
            if (chipData.ChipNum < equip.NeedNum)
            {
                GameEvent evt = LuaUtil.createGameEvent("Game.NumNotEnough");
                EventManager.Instance.pushEventAndExcute(evt, uiRoot);
                
            }
            else if (equip.ComposePrice[0] > playerProfile.CurRes[0])
            {
                GameEvent evt = LuaUtil.createGameEvent("Game.BuyField");
                EventManager.Instance.pushEventAndExcute(evt, uiRoot);
            }
        }
    }
}
