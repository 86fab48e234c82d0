/*
 * Shows one activity tab icon. chose switches the icon to its selected look. setData stores the
 * tab's tasks and shows iconMark when at least one task has State 3; updateMarkIcon can be rerun
 * after task states change.
 */
using System.Collections.Generic;
using FennoDex.UI;
using UnityEngine;
using com.model.bean.game.spec;
using com.model.thrift.game;

public class UIActivityIconItemControllercs : UIController {
	
	public object activityIconObj;
	
	
	public UISprite icon;
	
	public GameObject noChose;
	
	public GameObject haveChose;
	
	public GameObject iconMark;

	private List<DTask> taskList;
	
	public UIActivityController ctrl { get; set; }
	
	void Start () {
	}

	void OnDestroy()
	{

	}
	
	public void chose(){
		
		noChose.SetActive(false);
		
		haveChose.SetActive(true);
	}

	public void setData(List<DTask> taskList)
	{
		this.taskList = taskList;

		updateMarkIcon ();
	}

	public void updateMarkIcon()
	{
		
		// An empty task list leaves the mark hidden.
		bool bx = false;
		
		foreach(DTask task in taskList)
		{
			if(task.State == 3)
			{
				bx = true;

				break;
			}
		}

		iconMark.SetActive(bx);
	}
}
