/*
 * Pops every open UI layer at once instead of a fixed number of layers.
 */
using com.model.bean;
using com.model.bean.game.spec;
using FennoDex.Application;
using FennoDex.Delegate;
using FennoDex.Event;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.UI;
using FennoDex.Util;
using UnityEngine;
using com.model.thrift.game;
using com.message.thrift.city;
using com.model.bean.game.spec;
using com.message.thrift.battle;


public class CloseToChipDelegate : UIDelegate
{

	
	public void onClick(GameObject obj)
	{
		UIManager.Instance.popAllUI();
	}
}
