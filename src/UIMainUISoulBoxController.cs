/*
 * Fills the soul box info panel with the VIP levels needed to see and to use the box, drawn as
 * digit sprites, and with the next refresh time.
 */
using UnityEngine;
using FennoDex.Util;
using FennoDex.Application;
using com.model.thrift.game;
using com.model.bean.game.spec;
using LitJson;

public class UIMainUISoulBoxController : UIController
{
	public Transform minVipL;
	public Transform maxVipL;
	public UILabel refreshTime;
	
	// Use this for initialization
	private void Start ()
	{
		initBackground ();
	}
	
	public override void init (object param)
	{
		ISoulBox soulBoxInfo = FennoDexApplication.getSpecItem<ISoulBox>("1");
		detailInfo(minVipL, soulBoxInfo.SeeVipLv);
		detailInfo(maxVipL, soulBoxInfo.UseVipLv);
		DPlayerProfile dp = HomeController.getPlayerProfile(false);
		JsonData str = FennoDexApplication.Instance.Config ["string"] as JsonData;
		// Converts the spec's Day count to milliseconds and adds it to the player's SoulBoxTime,
		// e.g. Day 3 adds 259,200,000 ms.
		long endTime = soulBoxInfo.Day * 24 * 60 * 60 * 1000 + dp.SoulBoxTime;
		long[] content = LuaUtil.getTimeDayToHourString(endTime);
		refreshTime.text = JsonUtil.getString ("ui.box.updatecycle", content[0], content[1]);
	}
	private void detailInfo(Transform trans, int vipLevel)
	{
		//获取属性
		DVip d = FennoDexApplication.Instance.Variables["DVip"] as DVip;
		// Levels of 10 and up use child "1" for the first digit and "2" for the second, e.g. 12
		// gives vipshuzi-1 and vipshuzi-2. Lower levels hide "2".
		if (vipLevel >= 10)
		{
			trans.FindChild ("2").gameObject.SetActive (true);
			trans.FindChild ("1").gameObject.SetActive (true);
			trans.FindChild ("1").GetComponent<UISprite>().spriteName = "vipshuzi-" + vipLevel.ToString().Substring(0,1);
			trans.FindChild ("2").GetComponent<UISprite>().spriteName = "vipshuzi-" + vipLevel.ToString().Substring(1,1);
		}
		else
		{
			trans.FindChild ("2").gameObject.SetActive (false);
			trans.FindChild ("1").gameObject.SetActive (true);
			trans.FindChild ("1").GetComponent<UISprite>().spriteName = "vipshuzi-" + vipLevel.ToString();
		}
	}
	
}
