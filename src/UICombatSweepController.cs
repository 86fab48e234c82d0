/*
 * Plays the sweep result list one entry at a time. init stores the per-round award dictionaries
 * and schedules addSweepItem through LuaUtil.timingCallBack. Each call adds one entry to the grid
 * and schedules the next, until all rounds, a finish entry and an extra-award entry have been
 * shown.
 */
using System;
using System.Collections.Generic;
using FennoDex.Action;

using com.model.thrift.game;
using com.model.bean.game.spec;
using FennoDex.UI;
using FennoDex.Util;

using UnityEngine;




public class UICombatSweepController : UIController
{
    public GameObject sweepItem;
    public GameObject finishSweepItem;
    public GameObject extraAward;
    public Transform gridTrans;
    public Transform actionAnchor;
	
	public ActionProcessor processor;
	
	/// <summary>
	/// Keyed by round number starting at 1, because addSweepItem reads awardList[index] with index
	/// counting up from 1.
	/// </summary>
	private Dictionary<int, Dictionary<string, object>> awardList;
	/// <summary>
	/// The next entry to show; positions past the round count select the finish entry and then the
	/// extra-award entry.
	/// </summary>
	private int index = 1;

    public override void init( object param )
    {
        awardList = param as Dictionary<int, Dictionary<string, object>>;
		
		LuaUtil.timingCallBack( processor, actionAnchor, 1, "Game.addSweepItem", addSweepItem);
    }
	
	/// <summary>
	/// Example with three rounds: calls 1 to 3 add round items, call 4 adds the finish item, call 5
	/// adds the extra award, and index 6 then stops the rescheduling.
	/// </summary>
	private void addSweepItem()
	{
		if( index <= awardList.Count )
		{
		

			GameObject itemObj = GameObject.Instantiate(sweepItem) as GameObject;

			itemObj.initGameObject( gridTrans, index.ToString());

			UICombatSweepItemController itemCtrl = itemObj.GetComponent<UICombatSweepItemController>();

            // The round number is set before InitItem because InitItem writes it into the round
            // label.
            itemCtrl.index = index;

			itemCtrl.InitItem( awardList[index] );
		}
		else if( index == awardList.Count + 1 )
		{
            GameObject itemObj = GameObject.Instantiate(finishSweepItem) as GameObject;

            itemObj.initGameObject(gridTrans, index.ToString());
		}
        else if (index == awardList.Count + 2)
        {
            GameObject itemObj = GameObject.Instantiate(extraAward) as GameObject;

            itemObj.initGameObject(gridTrans, index.ToString());
        }

        gridTrans.GetComponent<UIGrid>().Reposition();

        index++;

        // Only reschedules while an entry is still left, so the chain ends after the extra-award
        // entry.
        if (index <= awardList.Count + 2)
		    LuaUtil.timingCallBack( processor, actionAnchor, 1, "Game.addSweepItem", addSweepItem);
	}

    public void popUI()
    {
        UIManager.Instance.popUI(1 );
    }


}
