/*
 * Opens an item detail panel from the hero and equipment upgrade screens, choosing what to show by
 * uiRoot's name. UIHeroStarUp-1 and UIEquipUPUP show a prop. UIHeroUp-1 shows a prop unless the
 * clicked object is named "yinghun", in which case it shows the hero chip. UIEquipUP shows a gem,
 * and any other root name does nothing. openProp reads the spec field, which onClick sets just
 * before the call, while openGem and openChip take their spec as an argument.
 */
using FennoDex.Util;
using System.Collections.Generic;
using FennoDex.Delegate;
using FennoDex.Util;
using FennoDex.Event;
using FennoDex.Application;

using UnityEngine;
using com.model.bean.game.spec;

public class OpenPropDetailFromHeroInfoDelegate : UIDelegate
{
    /// <summary>
    /// This field is shared between onClick and openProp, and each prop branch overwrites it before
    /// calling openProp.
    /// </summary>
    private IProp spec;
    public GameObject uiRoot;
    public void onClick(GameObject obj)
    {
        if(uiRoot.name == "UIHeroStarUp-1")
        {
            UIHeroStarUpController logic = uiRoot.GetComponent<UIHeroStarUpController>();
            // Only the first entry of StarUpProp is shown.
            spec = FennoDexApplication.getSpecItem<IProp>(logic.starUpSpec.StarUpProp[0]);
            openProp();
        }
        else if(uiRoot.name == "UIHeroUp-1")
        {
            UIHeroUpController logic = uiRoot.GetComponent<UIHeroUpController>();
            if (obj.name != "yinghun")
            {
                spec = FennoDexApplication.getSpecItem<IProp>(logic.heroBreakSpec.BreakProp[0]);
                openProp();
            }
            else
            {
                // This local hides the spec field, so the field keeps whatever value it had before
                // on this path.
                IHero spec = FennoDexApplication.getSpecItem<IHero>(logic.heroData.RefId);
                openChip(spec);
            }
        }
        else if(uiRoot.name == "UIEquipUP")
        {
            UIEquipUpController logic = uiRoot.GetComponent<UIEquipUpController>();
            // The entry is split on 'X' and only the part before it is looked up: an entry such as
            // "200X3" gives "200".
            string[] tmep = logic.equipLvInfo.ConsumeProp[0].Split('X');
            IGem spec = FennoDexApplication.getSpecItem<IGem>(tmep[0]);
            openGem(spec);
        }
        else if(uiRoot.name == "UIEquipUPUP")
        {
            UIEquipRefineController logic = uiRoot.GetComponent<UIEquipRefineController>();
            spec = FennoDexApplication.getSpecItem<IProp>(logic.propId);
            openProp();
        }
    }

    void openProp()
    {
        GameEvent evt = LuaUtil.createGameEvent("Game.PopUI");
        evt.Param.Add("uiName", "UIBackpackDetail-2");
        evt.Param.Add("bundleName", "Global");

        Dictionary<string, object> param = new Dictionary<string, object>();
        param.Add("spec", spec);
        param.Add("reason", "bag");

        evt.Param.Add("param", param);
        EventManager.Instance.pushEvent(evt, FennoDexApplication.Instance.gameObject);
    }

    void openGem(IGem gemInfo)
    {
        GameEvent evt = LuaUtil.createGameEvent("Game.PopUI");
        evt.Param.Add("uiName", "UIBackpackDetail-1");
        evt.Param.Add("bundleName", "Global");

        Dictionary<string, object> param = new Dictionary<string, object>();
        param.Add("spec", gemInfo);
        param.Add("reason", "bag");

        evt.Param.Add("param", param);
        EventManager.Instance.pushEvent(evt, FennoDexApplication.Instance.gameObject);
    }

    /// <summary>
    /// Shows a hero spec, rather than a prop or gem, in the UIBackpackDetail-hero panel with reason
    /// "bag".
    /// </summary>
    void openChip(IHero chip)
    {
        GameEvent evt = LuaUtil.createGameEvent("Game.PopUI");
        evt.Param.Add("uiName", "UIBackpackDetail-hero");
        evt.Param.Add("bundleName", "Global");

        Dictionary<string, object> param = new Dictionary<string, object>();
        param.Add("spec", chip);
        param.Add("reason", "bag");

        evt.Param.Add("param", param);
        EventManager.Instance.pushEvent(evt, FennoDexApplication.Instance.gameObject);
    }
}
