/*
 * Shows a single combat result. A type of 1 gets constant-47 and the occupied tip, and any other
 * type gets constant-48 and the not-occupied tip. init then writes the total damage and spawns the
 * player's kingdom character under anchor in its idle animation. The param dictionary must hold
 * type as a boxed int and damage as a boxed float, because unboxing to any other type throws.
 */
using UnityEngine;
using System.Collections.Generic;

using FennoDex.Application;
using FennoDex.UI;
using LitJson;
using FennoDex.Util;

using com.model.bean.game.spec;
using com.model.thrift.game;

public class UIGuildCombatResultController : UIController {
	
	public UILabel resLabel;
	public UILabel damageL;
	public UILabel occuptyL;
    public Transform anchor;
	public GameObject kingRolePrefab;
	public Transform viewCamera;

	#region implemented abstract members of UIController
	
	public override void init (object param)
	{
		Dictionary<string, object> dic = param as Dictionary<string, object>;
		JsonData JsonArr = FennoDexApplication.Instance.Config["string"] as JsonData;
		if ((int)dic["type"] == 1)
		{
			IConstant spec = FennoDexApplication.getSpecItem<IConstant>("constant-47");
			if (spec != null) 
			{
				// If the constant spec is missing, the label keeps whatever text it already had.
				resLabel.text = spec.Value.ToString("F0");
			}
			occuptyL.text = JsonUtil.getString("ui.guildbattle.occupytip", new object[0]);
		}
		else
		{
			IConstant spec = FennoDexApplication.getSpecItem<IConstant>("constant-48");
			if (spec != null) 
			{
				resLabel.text = spec.Value.ToString("F0");
			}
			occuptyL.text = JsonUtil.getString("ui.guildbattle.notoccupytip", new object[0]);
		}
		
		// The damage is printed with no decimals, so 1234.6 shows as 1235.
		float damage = (float)dic["damage"];
		damageL.text = JsonUtil.getString("ui.guildbattle.totaldamage", new object[0]) + damage.ToString("F0");
		
		DKingdom king = FennoDexApplication.Instance.Variables["DKingdom"] as DKingdom;
		GameObject kingobj = Instantiate(kingRolePrefab) as GameObject;
		LuaUtil.initGameObject(kingobj, anchor);
		UIKingdomController ctrl = kingobj.GetComponent<UIKingdomController>();
		ctrl.refCameraTrans = viewCamera;
		ctrl.setData(king);
		ctrl.setBaseAnimation("idle", 1f);
	}

	#endregion
	
}
