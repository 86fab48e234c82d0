/*
 * Builds one horizontal task row. setData resolves the task spec from the task's RefId and adds an
 * award icon to the grid for each award entry with a nonzero amount. It fills the level labels
 * from a localization key, the spec's MaxProgress and the task's Progress, then lets setReceived
 * set the claim button from the task State.
 */
using System;
using System.Collections.Generic;
using FennoDex.UI;
using UnityEngine;
using com.model.bean.game.spec;
using com.model.thrift.game;
using LitJson;
using FennoDex.Application;
using FennoDex.Util;

public class UIActivityHorizontalItemControllercs : UIController {
	
	public UnityEngine.Object itemObj;
	
	public Transform girdTrans;
	
	public UILabel lv;
	
	public UILabel needLv;
	
	public UILabel curLv;
	
	public UIButton complete;

	public GameObject completeClick;


	private ITask taskSpec;
	
	public DTask taskData { get; set; }
	
	public void setData(DTask task, string str)
	{
		this.taskData = task;

		this.taskSpec = FennoDexApplication.getSpecItem<ITask>(task.RefId);

		string[] awardList = this.taskSpec.AwardList;

		for (int i = 0; i < awardList.Length; i++) {
			
			if(awardList[i] != "null"){
				
				// Each award entry is split on 'X', and the second part is read as the amount; an
				// entry ending in "X0" creates no icon.
				string[] arry1 = awardList[i].Split('X');
				
				if(!arry1[1].Equals("0"))
				{
					GameObject gameObjec = Instantiate(itemObj) as GameObject;
					LuaUtil.initGameObject(gameObjec, girdTrans, null);
					UIAwardItemController itemController = gameObjec.GetComponent<UIAwardItemController>();
					
					Dictionary<string, object> param = new Dictionary<string, object>();
					
					param.Add("itemName", awardList[i]);
					
					itemController.InitItem(param);

				
				}
			}
		}

		JsonData json = FennoDexApplication.Instance.Config ["string"] as JsonData;
		
		lv.text = JsonUtil.getString(str);
		
		needLv.text = this.taskSpec.MaxProgress;
		
		curLv.text = task.Progress;
		
		setReceived ();
	}
	
	/// <summary>
	/// State 3 shows an enabled claim button, and state 4 hides the button and shows completeClick.
	/// Any other state shows the button disabled. The method is public, so it can be run again to
	/// refresh the row after taskData.State changes.
	/// </summary>
	public void setReceived()
	{
		if(taskData.State == 3)
		{

			complete.isEnabled = true;

			complete.gameObject.SetActive(true);

			completeClick.SetActive(false);

		}else if(taskData.State == 4)
		{
			
			complete.gameObject.SetActive(false);

			completeClick.SetActive(true);
			
		}else{

			complete.isEnabled = false;

			complete.gameObject.SetActive(true);

			completeClick.SetActive(false);
			
		}
	}

	void Start () {
	}

	void OnDestroy()
	{

	}
}
