/*
 * Opens the shared naming screen from the Global bundle with type change_king_name, without any
 * checks.
 */
using UnityEngine;
using com.message.thrift.city;
using com.model.thrift.game;
using FennoDex.Application;
using FennoDex.Delegate;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.UI;
using System.Collections.Generic;

public class ChangeKingNameDelegate:UIDelegate
{
	public void onClick(GameObject obj)
	{
		Dictionary<string,object> data = new Dictionary<string, object>();
		data.Add("type","change_king_name");
		UIManager.pushUI("Global","UIKingName",data);
	}
}
