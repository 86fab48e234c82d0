/*
 * Drives one day cell of the sign-in calendar. DetailAward stores the parent controller, the state
 * and the zero-based day, then loads the IDaySignIn spec keyed by day + 1. It creates the award
 * icon, shows the VIP double marker, and enables the box according to the state. changeState
 * updates an existing cell after a sign-in.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;

using FennoDex.Application;
using FennoDex.Util;

using com.model.bean.game.spec;
using com.model.thrift.game;

public class UIEveryDaySignInItemController : UIController {
	
	public Object	itemObj;
	public Transform itemTrans;
	public GameObject vipDouble;
	public GameObject haveSiginGameObj;
	public UIButton box;
	public UILabel	vipLv;
	public UILabel	dayName;
	public IDaySignIn	signInInfo;
	/// <summary>
	/// Values 0, 1 and 2 match the states that the parent reads from SignInList.
	/// </summary>
	private enum signInSate
	{
		SIGNIN_STATE_NOT,
		SIGNIN_STATE_SIGNGLE,
		SIGNIN_STATE_DOUBLE,
	};
	
	private int		state;
	private int		day;
	
	public UIEveryDaySignInController uirootctrl{get; set;}
	
	
	private JsonData	str;	
	
	
	public void DetailAward(UIEveryDaySignInController ctrl,int state,int day)
	{

		this.uirootctrl	=ctrl;
		this.state		=state;
		this.day		=day;
		signInInfo		=FennoDexApplication.getSpecItem<IDaySignIn>((day+1).ToString());
		str	=FennoDexApplication.Instance.Config["string"] as JsonData;
		
		dayName.text=(day+1).ToString();
		
		createAward();
		vipCorrelation();
		showState();
	}
	
	public void	changeState(int state ,DPlayerProfile profile)
	{
		switch ((signInSate)state)
		{
		case  signInSate.SIGNIN_STATE_NOT:
			haveSiginGameObj.SetActive(false);
			// In this case the box can only be disabled, for days past SignInNum; it is never
			// enabled here.
			if(day>uirootctrl.playerProfile.SignInNum)
			{
				box.isEnabled=false;
			}
			
			break;
		case  signInSate.SIGNIN_STATE_SIGNGLE:
			// A singly signed day stays claimable only when vipDouble is shown, which
			// vipCorrelation sets from the spec.
			if(vipDouble.activeSelf)
			{
				box.isEnabled=true;
			}
			else
			{
				box.isEnabled=false;
			}
			haveSiginGameObj.SetActive(true);
			break;
		case signInSate.SIGNIN_STATE_DOUBLE:
			haveSiginGameObj.SetActive(true);
			box.isEnabled=false;
			break;
		}
	}
	
	private void showState()
	{
		switch ((signInSate)state)
		{
		case  signInSate.SIGNIN_STATE_NOT:
			haveSiginGameObj.SetActive(false);
			// && binds before ||. The box is disabled when the day is unsigned and is not the next
			// one (index equal to SignInNum), or whenever HaveSignIn is non-zero. For example,
			// SignInNum 3, day 3 and HaveSignIn 0 enable the box.
			if(uirootctrl.playerProfile.SignInList[day]==0 && day !=uirootctrl.playerProfile.SignInNum || uirootctrl.playerProfile.HaveSignIn!=0)
			{
				box.isEnabled=false;
			}
			else
			{
				box.isEnabled=true;
			}
			break;
		case  signInSate.SIGNIN_STATE_SIGNGLE:
			haveSiginGameObj.SetActive(true);
			box.isEnabled=false;
			break;
		case signInSate.SIGNIN_STATE_DOUBLE:
			haveSiginGameObj.SetActive(true);
			box.isEnabled=false;
			break;
		}
	}
	
	private void createAward()
	{
		GameObject	item=Instantiate(itemObj) as GameObject;
		LuaUtil.initGameObject(item, itemTrans,null);
		UIItemController  itemCtrl = item.GetComponent<UIItemController>();
		Dictionary<string,object> info	=new Dictionary<string,object>();
		info.Add("itemName",signInInfo.Award);
		itemCtrl.InitItem(info);
		
	}
	private void vipCorrelation()
	{
		// A VipLevel of 0 means there is no double-reward marker.
		if(signInInfo.VipLevel==0)
		{
			vipDouble.SetActive(false);
		}
		else
		{
			vipDouble.SetActive(true);
			vipLv.text=JsonUtil.getString("ui.sign.vipDouble",signInInfo.VipLevel.ToString());
		}
	}
}
