/*
 * Opens a reward box. onClick swaps the box art to its opened sprite and plays the opening
 * animation. It then posts an MHeroOperation of type HERO_ILLUSTRATED_REWARDS with the box type
 * and the box's index. The index comes from the name of the box's parent object, and the same name
 * also picks the opened sprite. handleHttpMessage stores the returned bag and each non-null award
 * list, turns nonzero resource amounts into award ids, hands the ids to collectAward and finally
 * deactivates boxCol.
 */
using UnityEngine;
using FennoDex.Application;
using FennoDex.Delegate;
using FennoDex.Util;
using FennoDex.UI;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using com.message.thrift.city;
using com.model.thrift.game;

public class BigOpenBoxDelegate : UIDelegate
{
    public Animator boxAni;
    public GameObject box;
    public GameObject boxCol;
    public void onClick(GameObject obj)
    {
        box.transform.FindChild("dianji2").gameObject.SetActive(true);
        // The sprite name is the fixed prefix plus the parent's name, so a box under a parent
        // named 3 uses the opened sprite ending in 3.
        box.transform.FindChild("xiangzi").GetComponent<tk2dSprite>().SetSprite("xiangkai" + box.transform.parent.name.ToString());

        boxAni.Play("UIDabaojian-1-Item-2-1Animation");
        int boxType = box.GetComponent<UIBigBoxController>().togValue;
        // The parent name must be a plain integer string, or int.Parse throws and no request is
        // sent.
        int thisIndex = int.Parse(box.transform.parent.name);

        HttpRequest request = HttpRequest.createInstance(typeof(MHeroOperation));
        request.HandleMessage = handleHttpMessage;
        MHeroOperation message = request.RequestData as MHeroOperation;
        message.OpType = MHeroOperationConstants.HERO_ILLUSTRATED_REWARDS;
        message.Pos = boxType;
        message.RePos = thisIndex;
        HttpTransport.Instance.post(request);
        UIManager.waiting.show();
    }

    void handleHttpMessage(IRequest req)
    {
        MHeroOperation res = MessageUtil.getResponseData(req) as MHeroOperation;
        // ResBag is stored unconditionally, before any award handling.
        K0Util.instance.updatePlayerData(res.ResBag);

        //奖励
        if (res.Award != null)
        {

            if (res.Award.PlayerProfile != null)
            {
                K0Util.instance.updatePlayerData(res.Award.PlayerProfile);
            }
            if (res.Award.EquipChipList != null)
            {
                K0Util.instance.updatePlayerDataList("EquipChipList", res.Award.EquipChipList);
            }
            if (res.Award.EquipList != null)
            {
                K0Util.instance.updatePlayerDataList("EquipList", res.Award.EquipList);
            }
            if (res.Award.GemList != null)
            {
                K0Util.instance.updatePlayerDataList("GemList", res.Award.GemList);
            }
            if (res.Award.MedicaList != null)
            {
                K0Util.instance.updatePlayerDataList("MedicaList", res.Award.MedicaList);
            }
            if (res.Award.PropList != null)
            {
                K0Util.instance.updatePlayerDataList("PropList", res.Award.PropList);
            }
            if (res.Award.HeroChipList != null)
            {
                K0Util.instance.updatePlayerDataList("HeroChipList", res.Award.HeroChipList);
            }

            if (res.Award.BagHeroList != null)
            {
                K0Util.instance.updatePlayerDataList("HeroBagList", res.Award.BagHeroList);
            }

            if (res.Award.BagProfile != null)
            {
                K0Util.instance.updatePlayerData(res.Award.BagProfile);
            }
        }
        // Resource labels are refreshed only after every award list has been stored, so they
        // reflect the new values.
        UIMainController.Instance.updateRes();


        // Res is read at indexes 0 to 2, so it needs at least three entries. Each nonzero amount
        // becomes an id of the form rNX plus the amount; e.g. Res[1] = 50 appends r1X50 to
        // AwardIdList.
        if (res.Award != null && res.Award.Res != null)
        {
            if (res.Award.Res[0] != 0)
            {
                res.Award.AwardIdList.Add("r0X" + res.Award.Res[0].ToString());
            }
            if (res.Award.Res[1] != 0)
            {
                res.Award.AwardIdList.Add("r1X" + res.Award.Res[1].ToString());
            }
            if (res.Award.Res[2] != 0)
            {
                res.Award.AwardIdList.Add("r2X" + res.Award.Res[2].ToString());
            }
        }
        if (res.Award != null)
        {
            // The ids, including any resource ids appended above, are passed to
            // LuaUtil.collectAward with 1 as the second argument.
            LuaUtil.collectAward(res.Award.AwardIdList.ToArray(), 1);
        }
        K0Util.instance.checkMessageExtension(res);
        UIManager.waiting.hide();
        boxCol.gameObject.SetActive(false);
    }
}
