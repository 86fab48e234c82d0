/*
 * Builds one vertical task row. setData resolves the spec from the task's RefId and adds award
 * icons for award entries with a nonzero amount. The spec's Type and first condition choose the
 * button caption and whether the progress view shows. It then fills the description and progress
 * and calls setReceived, which reads the stored taskData and taskSpec, so setData must run first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using FennoDex.UI;
using LitJson;
using FennoDex.Application;
using FennoDex.Util;
using com.model.bean.game.spec;
using com.model.thrift.game;


public class UIActivityVerticaltemControllercs : UIController {

	private ITask taskSpec;

	public UnityEngine.Object itemObj;

	public Transform girdTrans;

	public UILabel content;

	public UILabel maxProgress;

	public UILabel curProgress;

	public UILabel completeL;

	public UIButton complete;

	public GameObject completeClick;

	public GameObject progressView;

	public string descriptionStr { get; set; }

	public DTask taskData { get; set; }
	
	public  void setData(DTask task, string str)
	{

		this.taskData = task;

		this.descriptionStr = str;

		this.taskSpec = FennoDexApplication.getSpecItem<ITask>(task.RefId);
		
		string[] awardList = this.taskSpec.AwardList;

		for (int i = 0; i < awardList.Length; i++) {
			
			if(awardList[i] != "null"){
				
				// The amount is the part after 'X'; entries equal to "null" or with amount "0" get
				// no icon.
				string[] arry1 = awardList[i].Split('X');
				
				if(!arry1[1].Equals("0"))
				{
					GameObject gameObjec = Instantiate(itemObj) as GameObject;

					LuaUtil.initGameObject(gameObjec, girdTrans, null);

					UIAwardItemController itemController = gameObjec.GetComponent<UIAwardItemController>();
					
					Dictionary<string, object> param = new Dictionary<string, object>();
					
					param.Add("itemName", awardList[i]);
					
					itemController.InitItem(param);
					
					itemController.inintWenzi();
				}
			}
		}


		// The receive key is the default caption. Type 5 with condition "3" hides the progress
		// view. Type 7 with condition "7" also hides it and switches the caption to the exchange
		// key.
		string tag = "ui.task.receive";

		if (taskSpec.Type == 5 && taskSpec.ConditionParam [0].Equals ("3")) {

			progressView.SetActive(false);

				} else if (taskSpec.Type == 7 && taskSpec.ConditionParam [0].Equals ("7")) {

			progressView.SetActive (false);

			tag = "ui.task.exchange";

				} else {
			
			progressView.SetActive(true);

		}


		JsonData json = FennoDexApplication.Instance.Config ["string"] as JsonData;

		completeL.text = JsonUtil.getString(tag);

		// Strings starting with "ui.task" are treated as localization keys and looked up; any
		// other string is shown as given.
		if(str.StartsWith("ui.task")){

				content.text = JsonUtil.getString(str);

		}else{

				content.text = str;

		}

		
		this.maxProgress.text = taskSpec.MaxProgress;
		
		// Both counts are parsed as integers. Below the maximum, the current value shows in red (3
		// of 10 shows "3"). At or above it, the label shows the maximum in green (12 of 10 shows
		// "10").
		if(int.Parse(taskSpec.MaxProgress) > int.Parse(task.Progress))
		{
			
			curProgress.text = task.Progress;
			
			curProgress.color = Color.red;
		}
		else
		{
			
			curProgress.text = taskSpec.MaxProgress;
			
			curProgress.color = Color.green;
		}
		
		setReceived();
	}

	/// <summary>
	/// State 3 enables the button, and state 4 hides it and shows completeClick. In other states, a
	/// Type 7 exchange task enables the button when the player's CurRes[1] is at least
	/// ConditionParam[3], and otherwise leaves it as it is. Every other task gets a disabled
	/// button.
	/// </summary>
	public void setReceived()
	{
		if (taskData.State == 3) {

			complete.isEnabled = true;

			completeClick.SetActive(false);

		} else if (taskData.State == 4) {

			complete.gameObject.SetActive(false);

			completeClick.SetActive(true);

		} else if (taskSpec.Type == 7 && taskSpec.ConditionParam [0].Equals ("7")) {

			DPlayerProfile playerProfile = HomeController.getPlayerProfile();

			if(playerProfile.CurRes[1] >= int.Parse(taskSpec.ConditionParam [3])){

				complete.isEnabled = true;
				
				completeClick.SetActive(false);

			}


		} else {

			complete.isEnabled = false;

			completeClick.SetActive(false);
			
		}
	}

	void Start () {
	}

	void OnDestroy()
	{

	}
}
