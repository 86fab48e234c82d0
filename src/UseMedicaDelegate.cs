/*
 * Uses one of two battle potion slots when its button, named "medica1" or "medica2", is clicked.
 * The potion's spec Type decides what it does to every hero in the BattleController's team list.
 * Types 1 and 2 play an effect and change battle property 3 or 4 by the spec's Vault value. Types
 * 3–5 play an effect and insert a skill bubble, and type 6 calls fuhuo. These effects happen on
 * the client before a USE_MEDICA request is posted. The response handler then updates or clears
 * that slot, using the name saved at click time.
 */
using System;

using UnityEngine;

using FennoDex.Delegate;
using FennoDex.Event;
using FennoDex.Application;
using FennoDex.UI;
using FennoDex.Util;
using FennoDex.Resource;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using com.message.thrift.city;

using com.message.thrift.battle;
using com.model.bean.game.spec;
using com.model.thrift.game;

public class UseMedicaDelegate : UIDelegate
{
    /// <summary>
    /// Battle UI controller that holds the two slots' potion data and their count and icon widgets.
    /// It is separate from the BattleController found through the shared "BattleRoot" variable,
    /// which supplies the team list and bubble methods.
    /// </summary>
    public UIBattleController ctrl;
    public DMedica data;
    /// <summary>
    /// Set on each click so handleHttpMessage knows which slot the reply belongs to. Any name other
    /// than "medica1" is treated as slot 2 there.
    /// </summary>
    public String name;
    public UseMedicaDelegate()
    {
    }

    public void onClick(GameObject obj)
    {
        GameObject battleRoot = FennoDexApplication.Instance.Variables["BattleRoot"] as GameObject;
        DBag bag = FennoDexApplication.Instance.Variables["DBag"] as DBag;
        BattleController ctrl1 = battleRoot.GetComponent<BattleController>();

        name = obj.name;
        // A slot is used only if its name matches and it still holds data. Any other click returns
        // before a request is built.
        if (obj.name.Equals("medica1") && ctrl.medicaData1 != null)
        {
            data = ctrl.medicaData1;

            string refId = ctrl.medicaData1.RefId;
            IMedica medica = FennoDexApplication.getSpecItem<IMedica>(refId);
            foreach (BattleHeroController hero in ctrl1.teamList)
            {
                if (medica.Type == 1)
                {
                    // Slot 1 passes "ae-2" and slot 2 passes "ae-3" as the second effect argument.
                    // Apart from that and the bubble indices, the two branches are the same.
                    hero.medicaEffect("Medicine-huixue", "ae-2");
                    hero.modifyBattleProperty(3, medica.Vault, false);
                }
                else if (medica.Type == 2)
                {
                    hero.medicaEffect("Medicine-huilan", "ae-2");
                    hero.modifyBattleProperty(4, medica.Vault, false);
                }
                else if (medica.Type == 3)
                {
                    hero.medicaEffect("Medicine-zhanshi", "ae-2");
                }
                else if (medica.Type == 4)
                {
                    hero.medicaEffect("Medicine-fashi", "ae-2");
                }
                else if (medica.Type == 5)
                {
                    hero.medicaEffect("Medicine-mushi", "ae-2");
                }
                else if (medica.Type == 6)
                {
                    hero.fuhuo();
                }
            }

            // Types 3, 4 and 5 each insert one bubble with the value 10. Slot 1 uses indices 0, 1
            // and 2 for those types, while slot 2 uses 1, 2 and 3. Example: a type 4 potion in
            // slot 1 calls insertBubble(1, 10).
            if (medica.Type > 2 && medica.Type < 6)
            {
                if (medica.Type == 3)
                {
                    BattleWithSkillBubbleController controller = ctrl1 as BattleWithSkillBubbleController;
                    controller.insertBubble(0, 10);
                }
                else if (medica.Type == 4)
                {
                    BattleWithSkillBubbleController controller = ctrl1 as BattleWithSkillBubbleController;
                    controller.insertBubble(1, 10);
                 
                }
                else if (medica.Type == 5)
                {
                    BattleWithSkillBubbleController controller = ctrl1 as BattleWithSkillBubbleController;
                    controller.insertBubble(2, 10);
                }
            }
        }
        else if (obj.name.Equals("medica2") && ctrl.medicaData2 != null)
        {
            data = ctrl.medicaData2;
            string refId = ctrl.medicaData2.RefId;
            IMedica medica = FennoDexApplication.getSpecItem<IMedica>(refId);
            foreach (BattleHeroController hero in ctrl1.teamList)
            {
                if (medica.Type == 1)
                {
                    hero.medicaEffect("Medicine-huixue", "ae-3");
                    hero.modifyBattleProperty(3, medica.Vault, false);
                }
                else if (medica.Type == 2)
                {
                    hero.medicaEffect("Medicine-huilan", "ae-3");
                    hero.modifyBattleProperty(4, medica.Vault, false);
                }
                else if (medica.Type == 3)
                {
                    hero.medicaEffect("Medicine-zhanshi", "ae-3");
                }
                else if (medica.Type == 4)
                {
                    hero.medicaEffect("Medicine-fashi", "ae-3");
                }
                else if (medica.Type == 5)
                {
                    hero.medicaEffect("Medicine-mushi", "ae-3");
                }
                else if (medica.Type == 6)
                {
                    hero.fuhuo();
                }
            }

            if (medica.Type > 2 && medica.Type < 6)
            {
                GameObject item = (GameObject.Instantiate(ctrl1.bubblePrefab)) as GameObject;
                if (medica.Type == 3)
                {
                    BattleWithSkillBubbleController controller = ctrl1 as BattleWithSkillBubbleController;
                    controller.insertBubble(1, 10);
                }
                else if (medica.Type == 4)
                {
                    BattleWithSkillBubbleController controller = ctrl1 as BattleWithSkillBubbleController;
                    controller.insertBubble(2, 10);
                }
                else if (medica.Type == 5)
                {
                    BattleWithSkillBubbleController controller = ctrl1 as BattleWithSkillBubbleController;
                    controller.insertBubble(3, 10);
                }
            }
        }
        else
        {
            return;
        }

        HttpRequest request = HttpRequest.createInstance(typeof(MMedicaOperation));
        request.HandleMessage = handleHttpMessage;
        MMedicaOperation m = request.RequestData as MMedicaOperation;

        m.OpType = MMedicaOperationConstants.USE_MEDICA;
        // data was set by the slot branch above, so the request names the potion that was just
        // applied.
        m.MedicaId = data.Id_I;
        m.BagId = bag.Id_I;
        HttpTransport.Instance.post(request);
    }

    /// <summary>
    /// Runs when the USE_MEDICA reply arrives. The slot is chosen from the saved name and not from
    /// the reply.
    /// </summary>
    private void handleHttpMessage(IRequest req)
    {
        MMedicaOperation m = MessageUtil.getResponseData(req) as MMedicaOperation;

        if (name.Equals("medica1"))
        {
            // When no potions are left, both slot widgets are hidden and the slot data is nulled,
            // so later clicks on it return early. The potion is also removed from the shared
            // variables and from MedicaList.
            if (m.MedicaNum == 0)
            {
                ctrl.medica1L.gameObject.SetActive(false);
                ctrl.medica1S.gameObject.SetActive(false);
                ctrl.medicaData1 = null;
                FennoDexApplication.Instance.Variables.Remove("medica1");
                K0Util.instance.removePlayerData("MedicaList", m.ResMedica);  
            }
            else
            {
				// Otherwise the returned potion replaces the shared slot variable and the label
				// shows the new count.
				FennoDexApplication.Instance.Variables["medica1"] = m.ResMedica;
                ctrl.medica1L.text = m.MedicaNum.ToString();
            }


        }
        else
        {
            if (m.MedicaNum == 0)
            {
                ctrl.medica2L.gameObject.SetActive(false);
                ctrl.medica2S.gameObject.SetActive(false);
                ctrl.medicaData2 = null;
                FennoDexApplication.Instance.Variables.Remove("medica2");
                K0Util.instance.removePlayerData("MedicaList", m.ResMedica);
            }
            else
            {
				FennoDexApplication.Instance.Variables["medica2"] = m.ResMedica;
                ctrl.medica2L.text = m.MedicaNum.ToString();
            }
        }

        TELROLIX.Native.GameDataStatistics.onUse(m.ResMedica.RefId, 1);

        K0Util.instance.checkMessageExtension(m);
    }
}
