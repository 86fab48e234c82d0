/*
 * Handles the activity list entry. Start calls initBackground. init walks the task list from the
 * player profile returned by HomeController and looks up each task's spec by RefId. Tasks with no
 * spec are skipped, and for Type 4 and Type 5 tasks the first ConditionParam is parsed as an
 * integer and compared with fixed values.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using FennoDex.UI;
using com.model.thrift.@global;
using FennoDex.Application;
using com.model.bean.game.spec;
using com.model.thrift.game;
using FennoDex.Util;

public class UIActivityItemControllercs : UIController {
	
	public object activityIconObj;

	void Start () {

		initBackground();

	}

	public override void init(object param)
	{

		DPlayerProfile playerProfile = HomeController.getPlayerProfile();

		List<DTask> taskList = playerProfile.TaskList;

		foreach(DTask task in taskList)
		{

			// A task whose RefId has no spec yields null here and is passed over.
			ITask taskConfig = FennoDexApplication.getSpecItem<ITask>(task.RefId);

			if(taskConfig == null)
			{
				continue;
			}



			if(taskConfig.Type == 4)
			{

				// ConditionParam[0] is parsed again for each comparison, so a non-numeric value
				// throws a FormatException at the first test.
				if(int.Parse(taskConfig.ConditionParam[0]) == 1)
				{

				}else if(int.Parse(taskConfig.ConditionParam[0]) == 2) {

				}else if(int.Parse(taskConfig.ConditionParam[0]) == 3) {
					
				}else if(int.Parse(taskConfig.ConditionParam[0]) == 4){
					
				}else if(int.Parse(taskConfig.ConditionParam[0]) == 5) {

				}



			}else if(taskConfig.Type == 5){

				// For Type 5 tasks whose first condition parameter is 1, 2 or 3, the loop moves
				// straight to the next task.
				if(int.Parse(taskConfig.ConditionParam[0]) == 1)
				{

					continue;
					
				}else if(int.Parse(taskConfig.ConditionParam[0]) == 2) {

					continue;
					
				}else if(int.Parse(taskConfig.ConditionParam[0]) == 3) {

					continue;
					
				}else if(int.Parse(taskConfig.ConditionParam[0]) == 4){
					
				}


			}



		}
	}


	private void adJustActivity()
	{


	}

	private void sortActivity()
	{

	}

	private void updateMarkIcon()
	{
	}

	private void initAttendanceActivity()
	{

	}
	
	//充值活动
	private void initChargeFeedBackActivity()
	{
		
	}
	
	//日常充值
	private void initDailyChargeActivity()
	{

	}

	private void initConsumerFeedBackActivity()
	{

	}

	private void initEmigratedActivity()
	{

	}

	private void initHolidayActivity()
	{

	}
	
	private void initNewWalfeActivity()
	{

	}
	
	private void initLevelAwardActivity()
	{

	}
	
	private void initVipWalfeActivity()
	{

	}
	
	private void initGrowthPlanActivity()
	{

	}
	
	private void OnDestroy()
	{

	}
	
}
