/*
 * Performs an equipment star-up and plays its result effect. onClick posts EQUIP_STAR_UP with the
 * equip, city, bag and hero ids. It also disables the upgrade button so the request cannot be sent
 * twice while waiting. handleHttpMessage merges the returned gem, prop, profile, hero or equip and
 * city data and starts the stone effect. It then sets isBegin, after which Update waits about four
 * seconds before calling confirmEquipStarUp on the same controller.
 */
using fastJSON;
using UnityEngine;
using com.model.thrift.game;
using com.message.thrift.city;
using com.model.bean.game.spec;
using FennoDex.StateMachine;
using FennoDex.Network.Http.Request;
using FennoDex.UI;
using FennoDex.Util;
using FennoDex.Delegate;
using FennoDex.Network.Http;
using FennoDex.Application;

public class EquipStarUpDelegate : UIDelegate
{	
	public GameObject uiRoot;

    private UIEquipStarUpController ctrl;

    /// <summary>
    /// Set by the reply handler; while true, Update accumulates time toward the confirmation call.
    /// </summary>
    private bool isBegin;

    /// <summary>
    /// Seconds elapsed since the effect started; reset to 0 once the confirmation fires.
    /// </summary>
    private float timer;

    public void onClick(GameObject obj)
    {	//强化按鈕
        ctrl = uiRoot.GetComponent<UIEquipStarUpController>();
        DCity city = FennoDexApplication.Instance.Variables["DCity"] as DCity;
        DBag bag = FennoDexApplication.Instance.Variables["DBag"] as DBag; 
        //消息发送
        HttpRequest request = HttpRequest.createInstance(typeof(MEquipOperation));
        request.HandleMessage = this.handleHttpMessage;
        MEquipOperation msg = request.RequestData as MEquipOperation;
        msg.OpType = MEquipOperationConstants.EQUIP_STAR_UP;
        msg.ResEquip = ctrl.equipData;
        msg.CityId = city.Id_I;
        msg.BagId = bag.Id_I;
        msg.HeroId = ctrl.equipData.HeroId;
        HttpTransport.Instance.post(request);
        UIManager.waiting.show();
        //强化后，强化按钮变灰
        GameObject upBtn = ctrl.canUp;
        upBtn.GetComponent<UIButton>().isEnabled = false;
    }

    private void handleHttpMessage(IRequest req)
    {
        //响应消息
        MEquipOperation msg = MessageUtil.getResponseData(req) as MEquipOperation;
        //更新宝石背包
        if (msg.ResGemList != null)
        {
            // After merging the returned gem list, every gem the panel was using that the server
            // no longer lists is removed, so consumed gems disappear from player data.
            K0Util.instance.updatePlayerDataList("GemList", msg.ResGemList);
            for (int i = 0; i < ctrl.gemList.Count; i++)
            {
                if (msg.ResGemList.Contains(ctrl.gemList[i]) == false)
                {
                    K0Util.instance.removePlayerData("GemList", ctrl.gemList[i]);
                }
            }
        }
        if (msg.ResPropList != null)
        {
            // Same rule for props: items shown by the panel but absent from the reply are removed
            // as consumed.
            K0Util.instance.updatePlayerDataList("PropList", msg.ResPropList);
            for (int i = 0; i < ctrl.propList.Count; i++)
            {
                if (msg.ResPropList.Contains(ctrl.propList[i]) == false)
                {
                    K0Util.instance.removePlayerData("PropList", ctrl.propList[i]);
                }
            }
        }
        //更新玩家数据
        if (msg.ResPlayerProfile != null)
        {
            K0Util.instance.updatePlayerData(msg.ResPlayerProfile);
            GameObject uiMainRoot = UIManager.Instance.uiMainAttach.FindChild("MainUI").gameObject;
            UIMainController mainCtrl = uiMainRoot.GetComponent<UIMainController>();
            // Main UI resource display is refreshed only when a new profile arrived, since the
            // star-up may have spent currency.
            mainCtrl.updateRes();
        }
        //更新佣兵数据
        if (msg.ResHero != null)
        {
            K0Util.instance.updatePlayerData("HeroList", msg.ResHero);
        }
        //更新装备
        if (msg.ResHero == null)
        {
            K0Util.instance.updatePlayerData("EquipList", msg.ResEquip);
        }
        K0Util.instance.updatePlayerData(msg.ResCity);
        UIMainController.Instance.SetGoldAndDiamondAndFriend();
        K0Util.instance.checkMessageExtension(msg);
        UIManager.waiting.hide();
        isBegin = true;
        ctrl.playStoneEffect();
        GameObject obj = FennoDexApplication.Instance.Variables["HomeRoot"] as GameObject;
        HomeController ctrl1 = obj.GetComponent<HomeController>();
        AudioManager.instance.playSound(("weapUp-1"), this.gameObject);
    }

    void Update()
    {
        if (isBegin == true)
        {
            timer += Time.deltaTime;
            // Confirmation runs on the first frame past 4 seconds, letting the stone effect play
            // before the panel shows the result.
            if (timer > 4)
            {
                ctrl.confirmEquipStarUp();
                isBegin = false;
                timer = 0f;
            }
        }
    }
}
