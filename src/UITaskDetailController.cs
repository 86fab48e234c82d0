/*
 * Fills the task detail popup from the DTask passed in transData. Start looks up the task spec and
 * sets localized name, description and requirement texts keyed by the spec Id. It shows buttons by
 * state, then parses AwardList into a name-to-count dictionary and creates one award item per
 * positive count. The award parsing matches UITaskIconController's.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using com.model.bean.game.spec;
using com.model.thrift.game;
using FennoDex.Util;
using FennoDex.Application;
using LitJson;


public class UITaskDetailController : UIController
{
	public UILabel		taskName;
	public UILabel      taskDescription;
	public UILabel		wenzi;
	public UILabel		wanchengLabel;
	public UILabel		zongshuLabel;
	public UILabel		wenziMidLabel;
	public Transform	duihaoTrans;
	public Transform    jinduTrans;
	public GameObject	awardItem;
	public Transform	gridTrans;
	public Transform    qianwangButton;
	public Transform	acceptMission;
	public Transform	confirmMission;
	public Transform	submitMission;
	public DTask	                  taskData{set;get;}
	public ITask		              taskInfo{set;get;}

	void Start()
    {
		initBackground();
		taskData = transData as  DTask;
		string refId = taskData.RefId;
		taskInfo = FennoDexApplication.getSpecItem<ITask> (refId);
		if (taskInfo == null) {
			// Without a spec, the labels, buttons and awards stay as the prefab set them.
			return;
		}
		JsonData strConfig = FennoDexApplication.Instance.Config ["string"] as JsonData;
		taskName.text = JsonUtil.getString("ui.task.name."+taskInfo.Id);
		taskDescription.text = JsonUtil.getString("ui.task.description."+taskInfo.Id);
		wenziMidLabel.text = JsonUtil.getString("ui.task.requirement."+taskInfo.Id);
		// State 2 shows confirm and go unless StateName is the string "null", which hides all
		// buttons. State 3 shows only submit; other states leave the prefab defaults.
		if (taskData.State == 2) {
			acceptMission.gameObject.SetActive(false);
			confirmMission.gameObject.SetActive(true);
			submitMission.gameObject.SetActive(false);
			qianwangButton.gameObject.SetActive(true);
			if (taskInfo.StateName.Equals("null")) {
				acceptMission.gameObject.SetActive(false);
				confirmMission.gameObject.SetActive(false);
				submitMission.gameObject.SetActive(false);
				qianwangButton.gameObject.SetActive(false);
			}
		} else if (taskData.State == 3) {
			acceptMission.gameObject.SetActive(false);
			confirmMission.gameObject.SetActive(false);
			submitMission.gameObject.SetActive(true);
			qianwangButton.gameObject.SetActive(false);
		}
		// Entries are "keyXcount", or a bare key meaning 1. For example "r0X200" becomes gold 200.
		// Prefixes r0, r1 and kexp map to gold, diamond and exp; hexp, rp, rg, rk, "null" and
		// empty entries are dropped. Dictionary.Add throws ArgumentException when two entries map
		// to the same key, and int.Parse throws on a non-numeric count.
		Dictionary<String,Int32> dic = new Dictionary<string, Int32> ();
		int i = 0;
		foreach( String s in  taskInfo.AwardList){
			int value = 1;
			string key = s;
			if(s.Contains("X")){
				String[] str = s.Split('X');
				value = int.Parse(str[1]);
				key = str[0];
			}
			if(key.StartsWith("r0")){
				dic.Add("gold", value);
			}
			else if(key.StartsWith("r1")){
				dic.Add("diamond", value);
			}
			else if(key.StartsWith("kexp")){
				dic.Add("exp", value);
			}
			else if(s != null &&
			        !s.Equals("null") &&
			        !s.Equals(String.Empty) &&
			        !s.StartsWith("r1") && 
			        !s.StartsWith("kexp") && 
			        !s.StartsWith("hexp") &&
			        !s.StartsWith("r0") &&
			        !s.StartsWith("rp") &&
			        !s.StartsWith("rg") &&
			        !s.StartsWith("rk"))
			{
				dic.Add(key, value);
			}
			i++;		
		}
		// Only positive counts create an award item; zero counts are left out.
		foreach( String s in dic.Keys){
			int value = dic[s];
			if(value>0){
				GameObject instance = Instantiate(awardItem) as GameObject;
				
				LuaUtil.initGameObject(instance, gridTrans, null);
				
				UIItemController itemCtrl = instance.GetComponent<UIItemController>();
				Dictionary<String,object>	param = new Dictionary<String,object>();
				param.Add("itemName", s);
				param.Add("itemNum", value);
				
				itemCtrl.InitItem(param);
			}
		}
		
    }
}
