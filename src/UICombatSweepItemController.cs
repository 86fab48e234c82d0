/*
 * Shows one round of a sweep: its round number, gold, experience and the item rewards.
 * UICombatSweepController sets index and then calls InitItem with that round's award dictionary.
 * The reward items are laid out once all keys are read.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using com.model.thrift.game;
using com.model.bean.game.spec;
using FennoDex.Util;
using System.Collections;
using FennoDex.Application;

using UnityEngine;

public class UICombatSweepItemController : UIItemController
{
    public GameObject awardItemPrefab;
    public UILabel battleTimes;
    public UILabel expLabel;
    public UILabel goldLabel;
    public Transform awardAnchor;

    public int index
    {
        get; set;
    }

	public override void InitItem( object param )
	{
		Dictionary<string, object> param1 = param as Dictionary<string, object>;
		
        // The prefab's label text must contain a '#', which is replaced by the round number. For
        // example, "Round #" becomes "Round 2". The '#' is gone afterward, so the replacement
        // happens once per item.
        string[] cstringtab = battleTimes.text.Split( '#' );

        battleTimes.text = cstringtab[0] + index + cstringtab[1];


		// Only "gold", "exp" and "itemIdList" are read; gold and exp must be boxed ints, and other
		// keys are ignored.
		foreach( string key in param1.Keys )
		{
			if( key.Equals("gold") )
			{
				int gold = (int)param1["gold"];
				
				goldLabel.text = gold.ToString();
				
			}
			else if( key.Equals("exp"))
			{
				int exp = (int)param1["exp"];
				
				expLabel.text = exp.ToString();
			}
			else if( key.Equals("itemIdList"))
			{
				IList itemList = param1[key] as IList;
				
				// A value that is not a list is skipped rather than failing.
				if( itemList == null )
					continue;
				
				foreach( string itemName in itemList )
				{
                    // Empty and literal "null" names produce no item.
                    if (!itemName.Equals(string.Empty) && !itemName.Equals("null"))
                    {
                        GameObject itemObj = GameObject.Instantiate(awardItemPrefab) as GameObject;

                        itemObj.initGameObject(awardAnchor, itemName);

                        UIGameItemController itemCtrl = itemObj.GetComponent<UIGameItemController>();

                        Dictionary<string, object> param2 = new Dictionary<string, object>();

                        param2.Add("itemName", itemName);

                        itemCtrl.InitItem(param2);
                    }
				}
			}
		}

        // Repositioned once, after all reward items are created.
        awardAnchor.GetComponent<UIGrid>().Reposition();
	}
}
