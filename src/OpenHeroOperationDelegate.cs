/*
 * Handles the hero info buttons by the clicked object's name. Each branch reads the hero from the
 * UIHeroInfoController on uiRoot and pushes its popup onto the current scene's root (scene name
 * plus "Root"). "QiangHua" always opens "UIHeroChipItemIn-1". "shengxing" and "tupo" first check
 * the hero's Star and QhLevel and show an error dialog by message key when the check fails. Names
 * other than these three do nothing.
 */
using FennoDex.Application;
using FennoDex.Event;
using FennoDex.Util;
using UnityEngine;

public class OpenHeroOperationDelegate : FennoDex.Delegate.UIDelegate
{
    public UnityEngine.GameObject uiRoot;

    public void onClick(UnityEngine.GameObject obj)
    {
        if(obj.name.Equals("QiangHua"))
        {
            UIHeroInfoController dlgCtrl = uiRoot.GetComponent<UIHeroInfoController>();
            string scene = FennoDexApplication.Instance.Variables["current_scene"] as string;
            UnityEngine.GameObject root = FennoDexApplication.Instance.Variables[scene + "Root"] as UnityEngine.GameObject;
            GameEvent ev = LuaUtil.createGameEvent("Game.PopUI");
            ev.Param.Add("uiName", "UIHeroChipItemIn-1");
            ev.Param.Add("bundleName", "Global");
            ev.Param.Add("param", dlgCtrl.HeroData);
            EventManager.Instance.pushEvent(ev, root);
        }
        else if(obj.name.Equals("shengxing"))
        {
            UIHeroInfoController dlgCtrl = uiRoot.GetComponent<UIHeroInfoController>();
            string scene = FennoDexApplication.Instance.Variables["current_scene"] as string;
            UnityEngine.GameObject root = FennoDexApplication.Instance.Variables[scene + "Root"] as UnityEngine.GameObject;
            // Star 5 is refused with "ui.hero.star.is.highest"; any other star value, for example
            // 4, opens "UIHeroStarUp-1" from the Home bundle.
            if (dlgCtrl.HeroData.Star != 5)
            {
                GameEvent ev = LuaUtil.createGameEvent("Game.PopUI");
                ev.Param.Add("uiName", "UIHeroStarUp-1");
                ev.Param.Add("bundleName", "Home");
                ev.Param.Add("param", dlgCtrl.HeroData);
                
                EventManager.Instance.pushEvent(ev, root);
            }
            else
            {
                FennoDex.UI.UIManager.Instance.popErrorDlg("ui.hero.star.is.highest");
            }
            
        }
        else if(obj.name.Equals("tupo"))
        {
            UIHeroInfoController dlgCtrl = uiRoot.GetComponent<UIHeroInfoController>();
            string scene = FennoDexApplication.Instance.Variables["current_scene"] as string;
            UnityEngine.GameObject root = FennoDexApplication.Instance.Variables[scene + "Root"] as UnityEngine.GameObject;
            // Opens "UIHeroUp-1" only when Star is 5 and QhLevel differs from the spec's
            // BreakLvLimit.
            if (dlgCtrl.HeroData.QhLevel != dlgCtrl.heroSpec.BreakLvLimit && dlgCtrl.HeroData.Star == 5)
            {
                GameEvent ev = LuaUtil.createGameEvent("Game.PopUI");
                ev.Param.Add("uiName", "UIHeroUp-1");
                ev.Param.Add("bundleName", "Home");
                ev.Param.Add("param", dlgCtrl.HeroData);
        
                EventManager.Instance.pushEvent(ev, root);
            }
            else if(dlgCtrl.HeroData.QhLevel == dlgCtrl.heroSpec.BreakLvLimit)
            {
                FennoDex.UI.UIManager.Instance.popErrorDlg("ui.hero.qhLevel.is.highest");
            }
            else if(dlgCtrl.HeroData.Star != 5)
            {
                FennoDex.UI.UIManager.Instance.popErrorDlg("ui.hero.star.is.not.hightest");
            }
        }
    }
}
