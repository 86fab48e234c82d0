/*
 * Sends a kingdom operation when the player picks a king skill, and refreshes player data when the
 * reply arrives. onClick reads the item controller on uiRoot. If its choiceCtrl holds a chosen
 * slot object, it posts an ADD_SKILL request. If not, it takes the slot from
 * choiceCtrl.iconCtrl.indexObj and posts a CHANGE_SKILL request that carries two skill ids. Both
 * paths share the same callback, and the waiting indicator shown here is hidden in handleMessage.
 */
using System;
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
public class ChooseKingSkillDelegate : UIDelegate
{
	public GameObject uiRoot;

    private GameObject objCtrl;

    private UIKingSkillIconController iconCtrl;
	public void onClick(GameObject obj)
	{
        UIKingSkillItemController kingSkillItemCtrl = uiRoot.GetComponent<UIKingSkillItemController>();
        DPlayerProfile playerProfile = FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;
        // Slot names jineng1 to jineng4 map to indices 0 to 3, so "jineng3" gives 2. A name that
        // matches none of them leaves the index at 0, which is then sent as slot 0.
        int OptionIndex = 0;

        objCtrl = kingSkillItemCtrl.choiceCtrl.obj;

        if (objCtrl != null)
        {
            if (objCtrl.name.Equals("jineng1"))
            {
                OptionIndex = 0;
            }
            else
            if (objCtrl.name.Equals("jineng2"))
            {
                OptionIndex = 1;
            }
            else
            if (objCtrl.name.Equals("jineng3"))
            {
                OptionIndex = 2;
            }
            else
            if (objCtrl.name.Equals("jineng4"))
            {
                OptionIndex = 3;
            }

            HttpRequest req = HttpRequest.createInstance(typeof(MKingdomOperation)); // 创建请求，参数是请求类
            req.HandleMessage = new RequestCallback(handleMessage); // 指定回调
            MKingdomOperation data = req.RequestData as MKingdomOperation; // 获取输出数据结构
            data.OpType = MKingdomOperationConstants.ADD_SKILL;// 设置操作类型
            data.PlayerId = playerProfile.Id_I;// 设置玩家id
            data.SkillId = kingSkillItemCtrl.skillSpec.Id;// 设置技能id
            data.IndexPoint = OptionIndex;// 设置选项索引，0，1，2，3
            HttpTransport.Instance.post(req);// 发送请求
        }
        else
        {
            iconCtrl = kingSkillItemCtrl.choiceCtrl.iconCtrl;

            if (iconCtrl.indexObj.name.Equals("jineng1"))
            {
                OptionIndex = 0;
            }
            else
            if (iconCtrl.indexObj.name.Equals("jineng2"))
            {
                OptionIndex = 1;
            }
            else
            if (iconCtrl.indexObj.name.Equals("jineng3"))
            {
                OptionIndex = 2;
            }
            else
            if (iconCtrl.indexObj.name.Equals("jineng4"))
            {
                OptionIndex = 3;
            }

            HttpRequest req = HttpRequest.createInstance(typeof(MKingdomOperation)); // 创建请求，参数是请求类
            req.HandleMessage = new RequestCallback(handleMessage); // 指定回调
            MKingdomOperation data = req.RequestData as MKingdomOperation; // 获取输出数据结构
            data.OpType = MKingdomOperationConstants.CHANGE_SKILL;// 设置操作类型
            data.PlayerId = playerProfile.Id_I;// 设置玩家id
            // SkillId takes the skill already on the slot icon, and SkillIdChange takes this
            // item's skill spec. This is the reverse of the add path, where SkillId is the item's
            // own skill.
            data.SkillId = kingSkillItemCtrl.choiceCtrl.iconCtrl.skillInfo.Id;// 设置技能id
            data.SkillIdChange = kingSkillItemCtrl.skillSpec.Id;// 设置技能id
            data.IndexPoint = OptionIndex;// 设置选项索引，0，1，2，3
            HttpTransport.Instance.post(req);// 发送请求
        }

		// The indicator is shown after posting on either path and stays up until handleMessage
		// hides it.
		UIManager.waiting.show();
	}
    // 处理返回数据
    private void handleMessage(IRequest req)
	{
        // Applies the returned kingdom before the extension check, then closes one UI layer and
        // clears the waiting indicator.
        MKingdomOperation message = MessageUtil.getResponseData(req) as MKingdomOperation;
        // 更新玩家数据
        K0Util.instance.updatePlayerData(message.ResKingdom);
        K0Util.instance.checkMessageExtension(message);
        // 关闭界面
        UIManager.Instance.popUI(1);
        UIManager.waiting.hide();
	}
}
