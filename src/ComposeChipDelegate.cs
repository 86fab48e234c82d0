/*
 * Composes an equipment item from its chips. onClick reads the chip from the
 * UIEquipChipSyntheticController on rootCtrl. If the player's first resource covers the equip's
 * first compose price, it posts an EQUIP_CHIP operation with the chip, bag and city ids. In the
 * same click, if the chip count reaches the spec's needed number, it pushes a Game.PopUI event for
 * the success UI without waiting for the reply. handleHttpMessage stores the returned equipment
 * and chip, applies the profile, refreshes the main UI and hides the waiting indicator.
 */
using com.model.thrift.game;
using FennoDex.Delegate;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.UI;
using com.message.thrift.city;
using FennoDex.Util;
using FennoDex.Application;
using FennoDex.Event;
using com.model.bean.game.spec;
using UnityEngine;

public class ComposeChipDelegate : UIDelegate
{
    public GameObject rootCtrl;

    /// <summary>
    /// Filled in onClick from the DCity variable; the request itself takes its city id from the
    /// home controller's data.
    /// </summary>
    private DCity cityData;

    public void onClick(GameObject obj)
    {
        UIEquipChipSyntheticController equipChipSynCtrl = rootCtrl.GetComponent<UIEquipChipSyntheticController>();
        GameObject homeRootObj = FennoDexApplication.Instance.Variables["HomeRoot"] as GameObject;
        HomeController homeCtrl = homeRootObj.GetComponent<HomeController>();
        IEquip equip = FennoDexApplication.getSpecItem<IEquip>(equipChipSynCtrl.chipData.RefId);
        cityData = FennoDexApplication.Instance.Variables["DCity"] as DCity;
        DPlayerProfile playerProfile = FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;

        // Only index 0 is compared. With 500 current and a price of 300 the difference, 200, is
        // non-negative and the request is sent; with 200 against 300 nothing happens and no
        // message is shown.
        if (playerProfile.CurRes[0] - equip.ComposePrice[0] >= 0)
        {
            HttpRequest req = HttpRequest.createInstance(typeof(MChipOperation));
            req.HandleMessage = handleHttpMessage;
            MChipOperation chipMessage = req.RequestData as MChipOperation;
            chipMessage.Id = equipChipSynCtrl.chipData.Id_I;
            chipMessage.OpType = MChipOperationConstants.EQUIP_CHIP;
            DBag bag = FennoDexApplication.Instance.Variables["DBag"] as DBag;
            chipMessage.BagId = bag.Id_I;
            chipMessage.CityId = homeCtrl.data.Id_I;
            HttpTransport.Instance.post(req);
            UIManager.waiting.show();
            // The success popup depends on the local chip count before any reply. For example,
            // ChipNum 30 with NeedNum 30 shows it and ChipNum 29 does not, though the request was
            // posted either way.
            if (equipChipSynCtrl.chipData.ChipNum >= equip.NeedNum)
            {
                string currSceneName = FennoDexApplication.Instance.Variables["current_scene"] as string;
                // The scene root key is the current_scene value followed by Root, so a scene named
                // Home gives HomeRoot.
                GameObject sceneRoot = FennoDexApplication.Instance.Variables[currSceneName + "Root"] as GameObject;
                GameEvent evt = LuaUtil.createGameEvent("Game.PopUI");
                evt.Param.Add("uiName", "UIEquipChipSuccess");
                evt.Param.Add("bundleName", "Global");
                evt.Param.Add("param", equip);
                EventManager.Instance.pushEvent(evt, sceneRoot);
            }
        }
    }

    private void handleHttpMessage(IRequest req)
    {
        MChipOperation chipMessage = MessageUtil.getResponseData(req) as MChipOperation;
        DChip resChip = chipMessage.ResChip;
        DEquip resEquip = chipMessage.ResEquip;
        DCity resCity = chipMessage.ResCity;
        K0Util.instance.updatePlayerData("EquipList", resEquip);
        UIEquipChipSyntheticController equipChipSynCtrl = rootCtrl.GetComponent<UIEquipChipSyntheticController>();
        // A chip whose count has dropped to zero is removed from the chip list rather than kept
        // with a count of zero.
        if(resChip.ChipNum == 0)
        {
            K0Util.instance.removePlayerData("EquipChipList", resChip);
        }
        else
        {
            K0Util.instance.updatePlayerData("EquipChipList", resChip);
        }
        GameObject homeRootObj = FennoDexApplication.Instance.Variables["HomeRoot"] as GameObject;
        HomeController homeCtrl = homeRootObj.GetComponent<HomeController>();
        UIMainController uiMain = homeCtrl.mainUIObject.GetComponent<UIMainController>();
        if (chipMessage.ResPlayerProfile != null)
        {
            K0Util.instance.updatePlayerData(chipMessage.ResPlayerProfile);
            uiMain.updateRes();
        }
        // The gold, diamond and friend display is refreshed even when no profile came back.
        uiMain.SetGoldAndDiamondAndFriend();
        K0Util.instance.checkMessageExtension(chipMessage);
        UIManager.waiting.hide();
    }
}
