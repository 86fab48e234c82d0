/*
 * On each timer tick, finds the dungeons that are on screen and in FightState 1, sends them in a
 * Game.DungeonBuff event, and steps layer to the next such dungeon. execute supplies the candidate
 * list, which each tick prunes and sorts by Layer. A dungeon's view is the child of
 * underGroundTrans named by its layer number.
 */
using UnityEngine;
using System.Collections.Generic;
using FennoDex.Action;
using FennoDex.Application;
using FennoDex.Util;
using com.model.thrift.game;
using FennoDex.Event;

public class DungeonBuffAction : TimingAction
{	
	public Transform underGroundTrans;
	
	public float cameraPosOffset = 160;
	
	public float cameraViewPortHeight = 689;
	
	private int layer = 0; 
	
	//逻辑中的副本数据
	private List<DDungeon> visibleDunList = new List<DDungeon>();
	private List<DDungeon> tempVisibleDunList = new List<DDungeon>();
	private Transform cameraTrans;
	
	void Start()
	{
		cameraTrans = underGroundTrans.GetComponent<UndergroundController>().CameraTrans;
	}
	
	//对应的UI层的副本是否为可视
	private bool isDungeonVisible(Transform dunTrans)
	{
		// The visible band is cameraViewPortHeight tall, centred cameraPosOffset above the camera,
		// bounds included: with the camera at y 0 it spans -184.5 to 504.5.
		float dungeonPosY = dunTrans.position.y;
		float camPosy = cameraTrans.position.y + cameraPosOffset;
		float minViewY = camPosy - cameraViewPortHeight * 0.5f;
		float maxViewY = camPosy + cameraViewPortHeight * 0.5f;
		if(dungeonPosY > maxViewY || dungeonPosY < minViewY)
		{
			return false;
		}
		return true;
	}
	
	public override void execute (IEvent e)
	{
		base.execute (e);
		object temp = null;
		if(e.Param.ContainsKey("dunList"))
		{
			List<DDungeon> dunList = e.Param["dunList"] as List<DDungeon>;
			// The event's list is copied so that later pruning leaves the caller's list unchanged.
			visibleDunList.Clear();
			//copy
			foreach(DDungeon dd in dunList)
			{
				visibleDunList.Add(dd);
			}
		}
	}
	
	protected override void handleInvoke ()
	{
		DDungeon data = null;
		Transform dungeonTrans = null;
		List<DDungeon> tempDungeonList = FennoDexApplication.Instance.Variables["DungeonList"] as List<DDungeon>;
		int num = tempDungeonList.Count;
		//遍历出可以自动战斗的副本
		
		tempVisibleDunList.Clear();
		
		for(int i = 0; i < num;i++)
		{
			data = tempDungeonList[i];
			dungeonTrans = underGroundTrans.FindChild(data.Layer.ToString());
			if(dungeonTrans != null)
			{
				bool isVisible = isDungeonVisible(dungeonTrans);
				if(isVisible && data.FightState == 1)
				{
					tempVisibleDunList.Add(data);
				}
			}
		}
		
		//SendMsg to Server
		//发送的buffDungeon列表是兼容自动添加的
		GameEvent ge = LuaUtil.createGameEvent("Game.DungeonBuff");
		// The same tempVisibleDunList object goes into the event each tick and is cleared at the
		// start of the next tick.
		ge.Param.Add("dunList",tempVisibleDunList);
		
		//if dunList is empty, delay no meaning
		ge.Param.Add("delay",10);
		
		EventManager.Instance.pushEvent(ge,underGroundTrans.gameObject);
		
		LuaUtil.RemoveAllFromList(visibleDunList,delegate(DDungeon dungeon) {
			dungeonTrans = underGroundTrans.FindChild(dungeon.Layer.ToString());
			bool isVisible = isDungeonVisible(dungeonTrans);
			if(!isVisible || dungeon.FightState != 1)
			{
				return true;
			}
			return false;
		});
		
		//获取下一个层数
		if(visibleDunList.Count == 0)
		{
			layer = 0;
			base.handleInvoke ();
			return;
		}
		
		visibleDunList.Sort(delegate(DDungeon left, DDungeon right) {
			if(left.Layer == right.Layer)
			{
				return 0;
			}
			else if(left.Layer > right.Layer)
			{
				return 1;
			}
			return -1;
		});
		
		// layer advances to the next higher visible layer and wraps to the lowest: with layers 2,
		// 4, 7, layer 4 becomes 7 and layer 7 becomes 2; an empty list resets it to 0.
		if(layer >= visibleDunList[visibleDunList.Count-1].Layer)
		{
			layer = visibleDunList[0].Layer;
		}
		else
		{
			for(int i = 0;i < visibleDunList.Count;i++)
			{
				data = visibleDunList[i];
				if(data.Layer > layer)
				{
					layer = data.Layer;
					break;
				}
			}
		}

		DungeonController tempDunCtrl = underGroundTrans.FindChild(layer.ToString()).GetComponent<DungeonController>();
		
		int rd = UnityEngine.Random.Range(0,10);
		
		base.handleInvoke ();
	}
}
