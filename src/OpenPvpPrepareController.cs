/*
 * On interaction, pushes a "Game.PopUI" event from root to open the "UIPvpzhenrong-1" popup from
 * the PvpScene bundle. Root's PvpRoleItemController is passed as the popup's "param" entry.
 */
using FennoDex.Application;
using FennoDex.Controller;
using FennoDex.Event;
using FennoDex.Util;
using FennoDex.UI;
using UnityEngine;
using com.model.thrift.game;


public class OpenPvpPrepareController : AbstractController, IInteractional
{
	public bool isEnemy = false;
	
	public GameObject root;
	
    public OpenPvpPrepareController()
		:base()
	{
	}
	
	public override void onClick ()
    {
		PvpRoleItemController pvpenemyprepare = root.GetComponent<PvpRoleItemController>();
		
        GameEvent e = LuaUtil.createGameEvent("Game.PopUI");
        e.Param.Add("uiName", "UIPvpzhenrong-1");
        e.Param.Add("bundleName", "PvpScene");
		e.Param.Add("param",pvpenemyprepare);
        EventManager.Instance.pushEvent(e, root);
	}
}
