/*
 * Handles a click on a medica bag slot and ignores slots with no item. In any scene whose name
 * contains "Home", it shows the medica detail panel. Elsewhere, a slot whose logic.name is null
 * uses a type-7 medica at once by posting an MMedicaOperation USE_MEDICA request. Slots named
 * "yaoshui1" or "yaoshui2" instead store their item as "medica1" or "medica2" and call popUI.
 * handleHttpMessage applies the reply: it updates player data, then either stores the returned
 * medica or removes usedMedica from "MedicaList".
 */
using UnityEngine;
using System.Collections.Generic;

using FennoDex.Util;
using FennoDex.Event;
using FennoDex.Application;
using FennoDex.Delegate;
using FennoDex.UI;
using com.model.thrift.game;
using com.model.bean.game.spec;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using com.message.thrift.city;

public class OpenMedicaDetailDelegate : UIDelegate
{
    public GameObject uiRoot;

    /// <summary>
    /// Holds the medica sent in the last use request, so it is set before the request is posted.
    /// The reply handler needs it to remove that medica when the server returns no updated one.
    /// </summary>
    private DMedica usedMedica;

    public void onClick(GameObject obj)
    {
        UIBackItemController logic = uiRoot.GetComponent<UIBackItemController>();

        if (logic.ItemData == null)
        {

            return;                       
        }
        string current = FennoDexApplication.Instance.Variables["current_scene"] as string;
        // Contains is used rather than equality, so any scene name that includes "Home" takes this
        // branch.
        if (current.Contains("Home"))
        {
            GameEvent evt = LuaUtil.createGameEvent("Game.PopUI");
            evt.Param.Add("uiName", "UIBackpackDetail-medica");
            evt.Param.Add("bundleName", "Global");

            DMedica dmedica = logic.ItemData as DMedica;
            IMedica spec = FennoDexApplication.getSpecItem<IMedica>(dmedica.RefId);
            Dictionary<string, object> param = new Dictionary<string, object>();
            param.Add("spec", spec);
            param.Add("reason", "bag");

            evt.Param.Add("param", param);
            EventManager.Instance.pushEvent(evt, FennoDexApplication.Instance.gameObject);
        }
        else if (logic.name == null)
        {
            DMedica dmedica = logic.ItemData as DMedica;
            IMedica spec = FennoDexApplication.getSpecItem<IMedica>(dmedica.RefId);
            // Only spec type 7 is used directly from this path; other types do nothing on this
            // click.
            if (spec.Type==7) {
                DBag bag = FennoDexApplication.Instance.Variables["DBag"] as DBag;
                HttpRequest req1 = HttpRequest.createInstance(typeof(MMedicaOperation));
                req1.HandleMessage = handleHttpMessage;
                MMedicaOperation message1 = req1.RequestData as MMedicaOperation;
                message1.OpType = MMedicaOperationConstants.USE_MEDICA;
                message1.MedicaId = dmedica.Id_I;
                // The request names both the medica and the player's bag, which is read from the
                // "DBag" variable.
                message1.BagId = bag.Id_I;
                usedMedica = dmedica;
                HttpTransport.Instance.post(req1);
                UIManager.waiting.show();
            }
        }
        else if (logic.name.Equals("yaoshui1")) {
            LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "medica1", logic.ItemData);
            UIManager.Instance.popUI(1);
        }
        else if (logic.name.Equals("yaoshui2")) {
            LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "medica2", logic.ItemData);
            UIManager.Instance.popUI(1);
        }
    }


    private  void handleHttpMessage(IRequest req)
    {
        MMedicaOperation message = MessageUtil.getResponseData(req) as MMedicaOperation;

        K0Util.instance.updatePlayerData(message.ResPlayer);

        // A returned medica updates its "MedicaList" entry. A reply without ResMedica is treated
        // as the medica being used up, so the stored usedMedica is removed instead.
        if (message.ResMedica != null)
        {
            K0Util.instance.updatePlayerData("MedicaList", message.ResMedica);
        }
        else
        {
            K0Util.instance.removePlayerData("MedicaList", usedMedica);
        }
        UIManager.waiting.hide();
        K0Util.instance.checkMessageExtension(message);
	}
}
