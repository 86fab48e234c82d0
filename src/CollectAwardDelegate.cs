/*
 * Turns the reward reference ids shown by the common reward controller into hero records. If any
 * hero matches, it opens the hero chip compound screen. Otherwise it closes popUINumber layers.
 * After that, a wild adventure scene, if one is present, either asks for win confirmation or pops
 * one more layer. Both steps can run on a single click.
 */
using FennoDex.Application;
using FennoDex.Delegate;
using FennoDex.Event;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.UI;
using FennoDex.Util;
using UnityEngine;
using System.Collections.Generic;
using com.model.thrift.game;
using com.message.thrift.city;
using com.model.bean.game.spec;
using com.message.thrift.battle;
public class CollectAwardDelegate : UIDelegate
{
    public UICommonHuoDeController ctrl;
    public int popUINumber = 1;
    /// <summary>
    /// Rebuilt on each click with the heroes matched by the current rewards.
    /// </summary>
    private List<DHero> heroList = new List<DHero>();
	public void onClick(GameObject obj)
	{
		if (ctrl.refIdList.Count > 0) {
			heroList = new List<DHero>();
			DBag bag = FennoDexApplication.Instance.Variables["DBag"] as DBag;
			List<DHero> backHeorList = FennoDexApplication.Instance.Variables ["HeroBagList"] as List<DHero>;
            List<DHero> bagHeroList = FennoDexApplication.Instance.Variables["HeroList"] as List<DHero>;
			// Each ref id is looked up in DheroList and then in HeroList. Because HeroList is
			// checked second, it wins when both hold the key. Ids found in neither map are
			// skipped.
			for (int i=0; i<ctrl.refIdList.Count; i++) {
                string currHeroId=string.Empty;
                if (bag.DheroList.ContainsKey(ctrl.refIdList[i]))
                {
                    currHeroId = bag.DheroList[ctrl.refIdList[i]];
                }
                if (bag.HeroList.ContainsKey(ctrl.refIdList[i]))
                {
                    currHeroId = bag.HeroList[ctrl.refIdList[i]];
                }
                if (currHeroId==string.Empty)
                {
                    continue;
                }
                // The hero record is searched in HeroBagList first and falls back to HeroList. For
                // example, refIdList ["a","b"] where only "b" resolves to a record gives a
                // one-hero list, so the compound screen opens.
                DHero dhero = LuaUtil.getValueWithIdFromList(backHeorList, "Id_I", currHeroId) as DHero;
                if (dhero == null)
                {
                    dhero = LuaUtil.getValueWithIdFromList(bagHeroList, "Id_I", currHeroId) as DHero;
                }
                
                if(dhero!=null)
                {
                    heroList.Add(dhero);
                }
            }
			if(heroList.Count != 0){
				GameEvent ge = LuaUtil.createGameEvent("Game.PopUI");
		        ge.Param.Add("uiName", "UIHeroChipCompound");
		        ge.Param.Add("bundleName", "Home");
		        ge.Param.Add("param", heroList);
		        EventManager.Instance.pushEvent(ge, FennoDexApplication.Instance.gameObject);
			}else{
				UIManager.Instance.popUI(popUINumber);
			}
		}else{
			UIManager.Instance.popUI(popUINumber);
		}
        // 锦绣长安
        if (FennoDexApplication.Instance.Variables.ContainsKey("WildAdventureRoot"))
        {
            WildAdventureSceneController sceneCtrl = FennoDexApplication.Instance.Variables["SceneCtrl"] as WildAdventureSceneController;
            int param = sceneCtrl.getCurrentWildStateMethod();
            // State 1 asks for confirmation. On confirm, the callback pushes task guide step
            // "state-8" and closes all UI. Any other state pops one layer.
            if (param == 1)
            {
                UIManager.Instance.popConfirmDlg("ui.explore.win"
                    , delegate
                    {
                        // 派发事件，完成任务项
                        GameEvent ged = LuaUtil.createGameEvent("Game.TaskGuide");
                        ged.Param.Add("functionName", "state-8");
                        EventManager.Instance.pushEvent(ged, FennoDexApplication.Instance.gameObject);
                        UIManager.Instance.popAllUI();
                    }, null, "CommonConfirm");
            }
            else
            {
                UIManager.Instance.popUI(1, true);
            }
        }
	}
}
