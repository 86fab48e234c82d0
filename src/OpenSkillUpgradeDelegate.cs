/*
 * Opens the UISkillUP panel for a hero skill, but only in the "Home" scene. It reads the hero from
 * uiRootCtrl and picks the active or passive skill id from the hero's spec, based on the name of
 * the clicked object's parent. It then passes the hero, the skill id, both skill states and the
 * controller itself in one dictionary.
 */
using UnityEngine;
using System.Collections.Generic;
using FennoDex.Application;
using com.message.thrift.city;
using FennoDex.Network.Http;
using FennoDex.Network;
using FennoDex.Network.Http.Request;
using com.model.thrift.game;
using com.model.bean.game.spec;
using FennoDex.UI;
using FennoDex.Util;
using FennoDex.Event;
using FennoDex.Delegate;


public class OpenSkillUpgradeDelegate : UIDelegate
{

    public UIHeroInfoController uiRootCtrl;

    public void onClick(GameObject obj)
    {
        // An explicit cast throws if the stored value is not a string, where an as-cast would give
        // null instead.
        string current = (string)FennoDexApplication.Instance.Variables["current_scene"];
        if (!current.Equals("Home"))
        {
            return;
        }
        
        GameObject currentRoot = FennoDexApplication.Instance.Variables[current + "Root"] as GameObject;       
       
        DHero hero = this.uiRootCtrl.HeroData;
        IHero specData = FennoDexApplication.getSpecItem<IHero>(hero.RefId);

        //取得自身的另外一个技能id
        string objName = obj.transform.parent.name;
        string skillId;
        // A parent named "1" selects the active skill; any other name, such as "2", selects the
        // passive skill.
        if (objName.Equals("1"))
	    {
		    skillId = specData.ActiveSkill;
	    }
	    else
	    {
		    skillId = specData.PassiveSkill;
	    }
        
        
        Dictionary<string, object> ui = new Dictionary<string, object>();
        ui.Add("HeroData", hero);
        ui.Add("SkillId",skillId);       
        ui.Add("ActiveSkillState", this.uiRootCtrl.activeSkillState);
        ui.Add("PassiveSkillState", this.uiRootCtrl.passiveSkillState);
        ui.Add("HeroInfoCtrl", this.uiRootCtrl);

        GameEvent evt1 = LuaUtil.createGameEvent("Game.PopUI");
        evt1.Param.Add("uiName", "UISkillUP");
        evt1.Param.Add("bundleName", "Global");
        evt1.Param.Add("param", ui);
        EventManager.Instance.pushEvent(evt1, currentRoot);
      
        
    }
}
