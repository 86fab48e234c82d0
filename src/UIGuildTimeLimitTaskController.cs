/*
 * Lists the guild's time-limited tasks from the shared "DGuild" variable. On every enable, the old
 * item objects are destroyed, one item is created per task and the grid is repositioned. A red
 * marker shows if any task with a known spec is completed, and disabling destroys the items again.
 * The class also remembers the food name picked in a condition item for the detail view, and each
 * frame copies the countdown text from the guild scene controller.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

using FennoDex.Application;
using FennoDex.Event;
using FennoDex.UI;
using FennoDex.Util;
using com.model.bean.game;
using com.model.thrift.game;
using com.model.bean.game.spec;

public class UIGuildTimeLimitTaskController:UIController
{
		public DTask[] taskData {
				get;
				set;
		}
		
		public GameObject itemPrefab1;
		public GameObject redIcon;
		public GameObject detailInfo;
    
		public Transform gridTrans1;
		public UILabel countDownl;
    
		private JsonData str;
		private GuildSceneController sceneCtrl;
		private string selectFoodName = string.Empty;
    
		private List<GameObject> itemList = new List<GameObject> ();

		/// <summary>
		/// Tasks are laid out in list order. itemList keeps the created objects so that destroyItem
		/// can remove them before the next refresh.
		/// </summary>
		public void refreshTask ()
		{
				List<DTask> taskResult = null;
				DGuild guildInfo = FennoDexApplication.Instance.Variables ["DGuild"] as DGuild;
				taskResult = guildInfo.TimeLimitTaskList;
				if (taskResult == null)
						return;
				for (int i = 0; i < taskResult.Count; i++) {
						GameObject uiobj = Instantiate (itemPrefab1) as GameObject;
						LuaUtil.initGameObject (uiobj, gridTrans1, taskResult [i].RefId);
						itemList.Add (uiobj);
						UIGuildTimeLimitTaskItemController itemCtrl = uiobj.GetComponent<UIGuildTimeLimitTaskItemController> ();
						itemCtrl.setData (this, taskResult [i]);
				}
				UIGrid uiGrid = gridTrans1.gameObject.GetComponent<UIGrid> ();
				uiGrid.Reposition ();
		}
    
		public void destroyItem ()
		{
				if (itemList == null || itemList.Count == 0)
						return;
				for (int i = 0; i < itemList.Count; i++) {
						// DestroyImmediate removes the objects at once instead of at the end of
						// the frame, so a Reposition in the same frame no longer sees them.
						GameObject.DestroyImmediate (itemList [i]);
				}
				itemList.Clear ();
		}
    
		private void Start ()
		{
				initBackground ();
				str = FennoDexApplication.Instance.Config ["string"] as JsonData;
				// If the stored "SceneCtrl" is not a GuildSceneController, the cast gives null and
				// Update leaves the countdown label unchanged.
				sceneCtrl = FennoDexApplication.Instance.Variables ["SceneCtrl"] as GuildSceneController;
		}
    
		private void OnEnable ()
		{
				// Destroying first keeps a re-enable from stacking a second set of items on the
				// grid.
				destroyItem ();
				refreshTask ();
				updateRedIcon ();
		}
    
		/// <summary>
		/// Removes, in place, each task whose RefId has no ITask spec and returns the same list.
		/// Removals are collected first because a List cannot be changed while it is being
		/// enumerated.
		/// </summary>
		private List<DTask> inspectTask (List<DTask> taskList)
		{
				List<DTask>.Enumerator it = taskList.GetEnumerator ();
				List<DTask> removeList = new List<DTask> ();
				while (it.MoveNext()) {
						DTask task = it.Current;
						ITask spec = FennoDexApplication.getSpecItem<ITask> (task.RefId);
						if (spec == null) {
								removeList.Add (task);
						}
				}
				foreach (DTask task1 in removeList) {
						taskList.Remove (task1);
				}
				return taskList;
		}
    
		void OnDisable ()
		{
				destroyItem ();

		}

		/// <summary>
		/// Orders tasks by their spec Ranking, ascending; equal rankings compare as 0.
		/// </summary>
		private int ListCamparer (DTask left, DTask right)
		{
				ITask leftS = FennoDexApplication.getSpecItem<ITask> (left.RefId);
				ITask rightS = FennoDexApplication.getSpecItem<ITask> (right.RefId);
				if (leftS.Ranking > rightS.Ranking) {
						return 1;
				} else if (leftS.Ranking < rightS.Ranking) {
						return -1;
				} else
						return 0;
		}
    
		public void onRefreshTask ()
		{
				UIGrid uiGrid = gridTrans1.gameObject.GetComponent<UIGrid> ();
				uiGrid.Reposition ();
		}
    
		private void updateRedIcon ()
		{
				DGuild guildInfo = FennoDexApplication.Instance.Variables ["DGuild"] as DGuild;
				List<DTask> taskResult = guildInfo.TimeLimitTaskList;
				if (taskResult == null)
						return;
				bool hasPerform = false;
				// Tasks without a spec are skipped, and the loop stops at the first completed
				// task.
				foreach (DTask task in taskResult) {
						ITask spec = FennoDexApplication.getSpecItem<ITask> (task.RefId);
						if (spec == null) {
								continue;
						}
						if (task.State == (int)TaskState.TS_COMPLETED) {
								hasPerform = true;
								break;
						}
				}
				if (hasPerform) {
						redIcon.SetActive (true);
				} else {
						redIcon.SetActive (false);
				}
		}
    
		/// <summary>
		/// Stores the food name that getCurFoodName later returns, then shows the detail object.
		/// </summary>
		public void setDetaiInfo (string foodName)
		{
				selectFoodName = foodName;
				detailInfo.SetActive (true);
		}
    
		public string getCurFoodName ()
		{
				return selectFoodName;
		}
    
		private void Update ()
		{
				if (sceneCtrl != null) {
						countDownl.text = sceneCtrl.taskCountDownL.text;
				}
		}
}
