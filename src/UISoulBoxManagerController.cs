/*
 * Runs the soul box selection screen, with three box slots and three head slots fed from the
 * player's SoulBoxHeroList. init builds or reuses the slot objects and shows the price and refresh
 * price. It then sets the buy button from VIP privilege and CurRes[1], and re-selects the box
 * whose hero matches the shared "selectSoulhero" variable. After the first init, OnEnable repeats
 * the button and selection checks with a fresh profile. Selecting a box plays its select clip and
 * puts the other two boxes into idle.
 */
using System;
using UnityEngine;
using com.model.thrift.game;
using com.model.bean.game.spec;
using FennoDex.UI;
using FennoDex.Controller;
using FennoDex.Event;
using FennoDex.Util;
using FennoDex.Application;
using System.Collections.Generic;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using LitJson;

using com.message.thrift.city;

public class UISoulBoxManagerController : UIController
{
	public UnityEngine.Object boxItem;
	public UnityEngine.Object headItem;
	public Transform boxtrans;
	public Transform headtrans;
	public UILabel price;
	public UILabel refreshPrice;
	public UIButton priceButton;

	private DPlayerProfile dp;
	private ISoulBox soulBoxInfo;
	private bool inited = false;
	private bool soulBoxState = false;
	private int selectBoxP = 0;
	
	/// <summary>
	/// Keyed 1 to 3, one entry per box slot, filled by createBox.
	/// </summary>
	public Dictionary<int, SoulBoxController> soulBoxList = new Dictionary<int, SoulBoxController>();

	// Use this for initialization
	private void Start ()
	{
		initBackground();
	}
	public override void init (object param)
	{
		dp = HomeController.getPlayerProfile(false);
		soulBoxInfo = FennoDexApplication.getSpecItem<ISoulBox>("1");
		
		createBox(dp);
		createHead(dp);
		judgePrivilege();
		price.text = soulBoxInfo.Price.ToString();
		refreshPrice.text = soulBoxInfo.RefreshPrice.ToString("F0");
		
		judgeSelectBox();
		
		inited = true;
	}
	//设置宝箱选择状态
	public void setSoulBoxState(bool state, int num)
	{
		soulBoxState = state;
		// Slots are fixed at 1 to 3. A num outside that range idles every box and leaves
		// selectBoxP unchanged. This path can enable the button but never disables it.
		for (int i = 1; i<=3; i++)
		{
			if (i == num)
			{
				soulBoxList[i].selectBox();
				selectBoxP = i;
				if(FennoDexApplication.Instance.Variables.ContainsKey("selectSoulhero") && dp.CurRes[1] >= soulBoxInfo.Price)
				{
					priceButton.isEnabled = true;
				}
			}
			else
			{
				soulBoxList[i].playIdle();
			}
		}
	}
	
	public void refreshSelectBoxState()
	{
		if (selectBoxP != 0)
		{
			soulBoxList[selectBoxP].selectBox();
		}
	}
	
	void OnEnable()
	{
		// Skipped until init has run once, since dp and soulBoxInfo are first set there.
		if(inited)
		{
			dp = HomeController.getPlayerProfile(false);
			judgePrivilege();
			judgeSelectBox();
		}
	}
	
	//创建宝箱
	public void createBox(DPlayerProfile dp)
	{
		for(int i = 1; i <= 3; ++i)
		{
			GameObject t;
			// An existing child is reused. A new item is named with the slot number, so the else
			// branch can find it by that name on later calls.
			if (boxtrans.FindChild(i.ToString()).childCount == 0)
			{
				t = Instantiate(boxItem) as GameObject;
				LuaUtil.initGameObject(t, boxtrans.FindChild(i.ToString()), i.ToString());
			}
			else
			{
				t = boxtrans.FindChild(i.ToString()).FindChild(i.ToString()).gameObject;
			}
			SoulBoxController sbc = t.GetComponent<SoulBoxController>();
			// SoulBoxHeroList needs at least three entries. A null entry leaves the box's previous
			// heroRefId in place.
			if (dp.SoulBoxHeroList[i-1] != null)
			{
				sbc.heroRefId = dp.SoulBoxHeroList[i-1].RefId;
			}			
			sbc.setBoxType(1);
			soulBoxList[i] = sbc;
		}
	}
	//创建头像
	public void createHead(DPlayerProfile dp)
	{	
		for(int i = 1; i <= 3; ++i)
		{
			GameObject t;
			if (headtrans.FindChild(i.ToString()).childCount == 0)
			{
				t = Instantiate(headItem) as GameObject;
				LuaUtil.initGameObject(t, headtrans.FindChild(i.ToString()), i.ToString());
			}
			else
			{
				t = headtrans.FindChild(i.ToString()).FindChild(i.ToString()).gameObject;
			}
			UISoulBoxHeadItemController uh = t.GetComponent<UISoulBoxHeadItemController>();
			if (dp.SoulBoxHeroList[i-1] != null)
			{
				uh.setData(dp.SoulBoxHeroList[i-1]);
			}
		}	
	}
	//判断和设置特权状态
	private void judgePrivilege()
	{
		// The button is enabled only when a hero is stored, the VIP privilege value is nonzero and
		// CurRes[1] is at least the price.
		int vipPri = VipPrivilegeManager.instance.getVipSoulBox(soulBoxInfo);
		if(FennoDexApplication.Instance.Variables.ContainsKey("selectSoulhero"))
		{
			if(vipPri == 0)
			{
				priceButton.isEnabled = false;
			}
			else if(dp.CurRes[1] >= soulBoxInfo.Price)
			{
				priceButton.isEnabled = true;
			}
			else
			{
				priceButton.isEnabled = false;
			}
		}
		else {
			priceButton.isEnabled = false;
		}
	}
	
	private void judgeSelectBox()
	{
		if (FennoDexApplication.Instance.Variables.ContainsKey("selectSoulhero"))
		{
			string hero = (string)(FennoDexApplication.Instance.Variables["selectSoulhero"]);
			// The first box whose hero matches is selected. List index 0 maps to slot 1.
			for (int i=0; i<dp.SoulBoxHeroList.Count; i++)
			{
				if (dp.SoulBoxHeroList[i] != null && dp.SoulBoxHeroList[i].RefId == hero)
				{
					setSoulBoxState(true, i+1);
					break;
				}
			}
		}
	}
}
