/*
 * Train button on the guardian page: it pushes the Global UICombatPrepare UI with a parameter
 * dictionary setting BET_GUARDIAN as the enemy type and BT_PVE_GUARDIAN as the battle type.
 */
using System.Collections.Generic;

using UnityEngine;
using FennoDex.Delegate;
using FennoDex.UI;
using FennoDex.Util;
using FennoDex.Event;
using FennoDex.Application;
using FennoDex.Network.Http.Request;

using com.model.thrift.game;
using com.message.thrift.city;
using com.model.bean.game.spec;

public class GuardianToTrainDelegate : UIDelegate
{
	public GuardianToTrainDelegate()
	{
	}

	public void onClick(GameObject obj)
	{	
		Dictionary<string,object> param = new Dictionary<string, object>();
		param.Add("EnemyType",BattleEnemyType.BET_GUARDIAN);
		param.Add("BattleType",BattleType.BT_PVE_GUARDIAN);
		UIManager.pushUI("Global","UICombatPrepare",param);
	}
}
