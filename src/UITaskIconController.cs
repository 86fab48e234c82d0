/*
 * Renders one task row in the list. init reads the DTask from a parameter dictionary, looks up its
 * spec, and sets localized name and description plus the progress target. It shows the go or
 * complete button by state and creates up to three award items, parsed the same way as in the
 * detail popup.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using com.model.bean.game.spec;
using com.model.thrift.game;
using FennoDex.Util;
using FennoDex.Application;
using LitJson;

public class UITaskIconController : UIController
{
	public UILabel			taskName;
	public UILabel          taskDescription;
	public UILabel			taskZShu;
	public UILabel			taskWCshu;
	public GameObject		taskTarget;
	public GameObject		buttonGo;
	public GameObject		buttonComplete;
	public Transform		awardTrans;
	public GameObject		awardItem;
	public UITaskController taskCtrl{set;get;}
	public ITask			taskInfo{ private set; get;}	
	public DTask			taskData{ private set; get; }
	
	/// <summary>
	/// The param must be a Dictionary&lt;String,object&gt;; if "taskData" is missing, any earlier
	/// taskData is kept and rendered again.
	/// </summary>
	public override void init (object param)  {
		Dictionary<String,object>	dic = param as Dictionary<String,object>;
		if (dic.ContainsKey("taskData"))
		{	taskData = dic["taskData"] as DTask;
			
		}
		if(taskData != null){
			String refId = taskData.RefId;
			taskInfo = FennoDexApplication.getSpecItem<ITask> (refId);
			if (taskInfo == null) {
				return;
			}
			JsonData strConfig = FennoDexApplication.Instance.Config ["string"] as JsonData;
			JsonData str = FennoDexApplication.Instance.Config ["string"] as JsonData;

			taskName.text = JsonUtil.getString("ui.task.name."+taskInfo.Id);
			taskDescription.text = JsonUtil.getString("ui.task.description."+taskInfo.Id);
			// A MaxProgress of the string "null" hides the progress target; otherwise the max and
			// current progress strings are shown as given.
			if(!taskInfo.MaxProgress.Equals("null")){
				taskTarget.SetActive(true);
				taskZShu.text = taskInfo.MaxProgress;
				taskWCshu.text = taskData.Progress;
			}
			else{
				taskTarget.SetActive(false);
			}
				// State 2 shows go unless StateName is "null"; state 3 shows complete; other
				// states leave both buttons as the prefab set them.
				if (taskData.State == 2) {
					buttonGo.SetActive(true);
					buttonComplete.SetActive(false);
					if (taskInfo.StateName.Equals("null")) {
						buttonGo.SetActive(false);
						buttonComplete.SetActive(false);
					}
				} else if (taskData.State == 3) {
					buttonGo.SetActive(false);
					buttonComplete.SetActive(true);
				}
			// Entries are "keyXcount" or a bare key meaning 1. r0, r1 and kexp become gold,
			// diamond and exp, and the excluded prefixes are dropped. A duplicate key makes
			// Dictionary.Add throw.
			Dictionary<String,Int32> awardDic = new Dictionary<string, Int32> ();
			int i = 0;
			foreach( String s in  taskInfo.AwardList){
				int value = 1;
				string key = s;
				if(s.Contains("X")){
					String[] str2 = s.Split('X');
					value = int.Parse(str2[1]);
					key = str2[0];
				}
				if(key.StartsWith("r0")){
					awardDic.Add("gold", value);
				}
				else if(key.StartsWith("r1")){
					awardDic.Add("diamond", value);
				}
				else if(key.StartsWith("kexp")){
					awardDic.Add("exp", value);
				}
				else if(s != null && 
				        !s.Equals("null")&& 
				        !s.Equals(String.Empty) &&
				        !s.StartsWith("r1") && 
				        !s.StartsWith("kexp") && 
				        !s.StartsWith("hexp") && 
				        !s.StartsWith("r0") &&
				        !s.StartsWith("rp") &&
				        !s.StartsWith("rg") &&
				        !s.StartsWith("rk"))
				{
					awardDic.Add(key, value);
				}
				i++;		
			}
			// j counts created items, and the check j>2 caps the row at three awards; zero-count
			// entries are skipped without using a place.
			int j = 0;
			foreach( String s in awardDic.Keys){
				int value = awardDic[s];
				if(j>2){
					break;
				}
				if(value>0){
					GameObject instance = Instantiate(awardItem) as GameObject;
					
					LuaUtil.initGameObject(instance, awardTrans, null);
					
					UIItemController itemCtrl = instance.GetComponent<UIItemController>();
					Dictionary<String,object>	param2 = new Dictionary<String,object>();
					param2.Add("itemName", s);
					param2.Add("itemNum", value);
					
					itemCtrl.InitItem(param2);
					j++;
				}
			}
		}
	}
}
