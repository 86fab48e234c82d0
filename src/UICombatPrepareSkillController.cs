/*
 * Builds the passive-skill list on the combat-prepare screen. init reads the shared hero list and
 * the team mapping of position to hero id, then creates one skill item per team hero whose spec
 * has a passive skill. Each item gets this controller and the camera transform before its InitItem
 * runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using FennoDex.Util;

using com.model.thrift.game;
using com.model.bean.game.spec;
using FennoDex.Util;
using FennoDex.Application;
using FennoDex.UI;
using FennoDex.Action;
using System.Collections;

using UnityEngine;

public class UICombatPrepareSkillController : UIController
        {
	public Transform cameraTrans;
	public GameObject skillItem;
	public UIGrid grid;
	
	public UICombatPrepareController combatPrepareCtrl
	{
		get;set;
		
	}

    /// <summary>
    /// param is expected to be the owning UICombatPrepareController; any other type leaves
    /// combatPrepareCtrl null.
    /// </summary>
    public override void init( object param )
    {
		combatPrepareCtrl = param as UICombatPrepareController;
		
		heroList = FennoDexApplication.Instance.Variables["HeroList"] as List<DHero>;
		
		gridTrans = grid.transform;

        // Without a "team" entry no items are created and the grid is not repositioned.
        if (FennoDexApplication.Instance.Variables.ContainsKey("team"))
        {

            Dictionary<string, string> team = FennoDexApplication.Instance.Variables["team"] as Dictionary<string, string>;

            foreach (string pos in team.Keys)
            {
                string heroId = team[pos];
                // The hero is found in the shared hero list by matching its "Id_I" field against
                // the id stored for this position.
                DHero dhero = (heroList as IList).getValueWithIdFromList("Id_I", heroId) as DHero;
                IHero ihero = FennoDexApplication.getSpecItem<IHero>(dhero.RefId);

                // A hero whose spec holds the literal string "null" as its passive skill gets no
                // item.
                if (!ihero.PassiveSkill.Equals("null"))
                {
                    GameObject itemObj = GameObject.Instantiate(skillItem) as GameObject;

                    itemObj.initGameObject(gridTrans, null);

                    UICombatPrepareSkillItemController itemCtrl = itemObj.GetComponent<UICombatPrepareSkillItemController>();

                    // The camera and root controller are assigned before InitItem because InitItem
                    // reads viewCameraTrans when it sets up the hero model.
                    itemCtrl.viewCameraTrans = cameraTrans;

                    itemCtrl.uiRootCtrl = this;

                    itemCtrl.InitItem(dhero);
                }
            }

            // Reposition runs once, after all items are added, to lay them out in the grid.
            grid.Reposition();
        }
    }
	
	private Transform gridTrans;
	private List<DHero> heroList;

}
