/*
 * Sets up one time-limited task row from the task's pool spec. It picks the button state from the
 * owner and task state, adds up to three award icons and adds a condition item for each condition
 * in the spec. changeButton shows the stateGob entry at the given index and hides all the others.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using LitJson;

using FennoDex.Application;
using FennoDex.Event;
using FennoDex.UI;
using FennoDex.Util;
using com.model.bean.game;
using com.model.thrift.game;
using com.model.bean.game.spec;

public class UIGuildTimeLimitTaskItemController : UIController
{
  public DTask taskData { get; private set;}
  
		public UIGuildTimeLimitTaskController rootCtrl{ get; set; }
		public IGuildTimeLimitTaskPool taskInfo{ get; private set; }
    
		public GameObject[] stateGob;
		public GameObject[] selfStateGob;
    
		public Transform awardTrans;
		public GameObject awardItem;
		public Transform awardTrans1;
		public GameObject awardItem1;
    
		public void setData (UIGuildTimeLimitTaskController rootCtrl, DTask taskData)
		{
				this.taskData = taskData;
				this.rootCtrl = rootCtrl;
				DPlayerProfile profile = HomeController.getPlayerProfile ();
				if (taskData != null) {
						string refName = taskData.RefId;
						taskInfo = FennoDexApplication.getSpecItem<IGuildTimeLimitTaskPool> (refName);
						// A task with no pool spec leaves the row's buttons, awards and conditions
						// untouched.
						if (taskInfo == null) {
								return;
						}
						JsonData _string = FennoDexApplication.Instance.Config ["string"] as JsonData;
        
						// Button states: 0 when nobody owns the task; 1 or 3 when the current
						// player owns it (in progress or completed versus awarded); 2 when another
						// player owns it. Any other state leaves the buttons as they are.
						if (taskData.OwnerId_K == string.Empty) {
								changeButton (0);
						} else if (taskData.OwnerId_K == profile.Id_I) {
								if (taskData.State == (int)TaskState.TS_UNCOMPLETED || taskData.State == (int)TaskState.TS_COMPLETED) {
										//接取未完成
										changeButton (1);
								} else if (taskData.State == (int)TaskState.TS_AWARDED) {
										//领取完成
										changeButton (3);
								}
						} else {
								changeButton (2);
						}
						int j = 0;
						foreach (string award in taskInfo.AwardList) {
								// j counts the awards created, so at most three are added (j = 0,
								// 1, 2).
								if (j > 2)
										break;
								GameObject awardObj = Instantiate (awardItem) as GameObject;
                
								LuaUtil.initGameObject (awardObj, awardTrans);
								UIItemController item = awardObj.GetComponent<UIItemController> ();
                Dictionary<string, object> param = new Dictionary<string, object> ();
                param.Add ("itemName", award);
                item.InitItem (param);
								j++;
						}
						for (int i = 0; i < taskInfo.Condition.Length; i++) {
								GameObject uiObj;
								// When awardTrans1 already has a child, its first child is reused
								// instead of a new object being instantiated.
								if (awardTrans1.childCount == 0) {
										uiObj = Instantiate (awardItem1) as GameObject;
								} else {
										uiObj = awardTrans1.GetChild (0).gameObject;
								}
								LuaUtil.initGameObject (uiObj, awardTrans1);
								UIGuildTimeLimitTaskConditionItemController itemCtrl = uiObj.GetComponent<UIGuildTimeLimitTaskConditionItemController> ();
								// A condition has the form "<name>X<count>" and is split on 'X';
								// for example, "food-appleX3" gives "food-apple" and 3. A capital
								// X inside the name would split there too, and a non-numeric count
								// makes int.Parse throw.
								string[] condition = taskInfo.Condition [i].Split (new  char[]{ 'X' });
								itemCtrl.setData (this, condition [0], int.Parse (condition [1]));
						}
				}
		}
    
		/// <summary>
		/// An index outside the array hides every state object.
		/// </summary>
		public void changeButton (int index)
		{
				for (int i = 0; i < stateGob.Length; i++) {
						if (i == index)
								stateGob [i].SetActive (true);
						else
								stateGob [i].SetActive (false);
				}
		}

}
