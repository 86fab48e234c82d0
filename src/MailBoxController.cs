/*
 * Opens the mail UI when the mailbox is clicked, by raising a Game.PopUI event for UIMail from the
 * Home bundle with this controller as its parameter, and shows the mark while any mail is unread.
 */
using UnityEngine;
using System.Collections.Generic;
using com.model.thrift.game;
using FennoDex.Event;
using FennoDex.Application;
using FennoDex.Util;
using FennoDex;

public class MailBoxController : MonoBehaviour, IInteractional
{
	public GameObject mark;
	private GameObject homeRoot;
	// Use this for initialization
	void Start ()
	{
		mark.SetActive (false);
	}


    /// <summary>
    /// 点击处理
    /// </summary>
    public void onClick ()
    {
		// HomeRoot is looked up from the application variables on the first click only and kept
		// for later clicks.
		if (homeRoot == null) {
				homeRoot = FennoDexApplication.Instance.Variables ["HomeRoot"] as GameObject;
		}
		GameEvent evt = LuaUtil.createGameEvent ("Game.PopUI");
		evt.Param.Add ("uiName", "UIMail");
		evt.Param.Add ("bundleName", "Home");
		evt.Param.Add ("param", this);

		EventManager.Instance.pushEvent (evt, homeRoot.gameObject);	
	
	}
	
	//设置信箱状态
	public void setMailBoxState (List<DMail> mailList)
	{
		if(mailList == null)
			return;
			
		// One unread mail turns the mark on and ends the scan. A null list leaves the mark as it
		// is, and an empty or fully read list turns it off.
		foreach(DMail mail in mailList){
			if(!mail.HaveRead){
				mark.SetActive (true);
				return;
			}
		}
		mark.SetActive (false);		
	}

}
