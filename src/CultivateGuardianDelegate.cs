/*
 * Runs the guild guardian cultivation action from a grade button. onClick reads the cultivation
 * type from the root controller and the grade from the clicked object's name. It then checks the
 * per-type daily flag and the bag for the resource the spec says to consume. If both pass, it
 * posts a CULTIVATE_GUARDIAN request. handleHttpMessage merges every non-null part of the reply
 * into player data and builds effect strings for the gained properties, guild resource and
 * contribution. It plays them on the root controller. guardianCulSpec is set on click and read
 * again in the reply handler, so the spec used for the rewards is the one from the latest click.
 */
using System;
using System.Collections.Generic;
using fastJSON;
using UnityEngine;
using com.model.bean.game.spec;
using com.model.thrift.game;
using com.message.thrift.city;
using TELROLIX.Native;
using FennoDex.StateMachine;
using FennoDex.UI;
using FennoDex.Event;
using FennoDex.Util;
using FennoDex.Delegate;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.Application;

public class CultivateGuardianDelegate : UIDelegate
{
    /// <summary>
    /// Root cultivation panel; supplies the current cultivation type and receives the effect list
    /// and re-init after a reply.
    /// </summary>
    public UIGuardianCultivateController uiRootCtrl;

    private CultivateType culType;

    /// <summary>
    /// Parsed from the button's name, so each grade button must be named with a plain integer or
    /// int.Parse throws.
    /// </summary>
    private int culGrade;

    /// <summary>
    /// Spec looked up in onClick and kept for handleHttpMessage, whose GuildRes and Contribution
    /// values scale the displayed rewards.
    /// </summary>
    private IGuardianCultivate guardianCulSpec;

    public void onClick(GameObject obj){
        culType = uiRootCtrl.curCultivateType;
        culGrade = int.Parse(obj.name);
        DGuildMember guildMemberData = FennoDexApplication.Instance.Variables["DGuildMember"] as DGuildMember;
        // Small, middle and large cultivation share the CI_BIT_CULTIVATE bit of the member's
        // RedFlag, while diamond cultivation has its own DC_BIT_CULTIVATE bit; a set bit (YES)
        // means no attempts are left for that group.
        if (culType == CultivateType.CT_SMALL || culType == CultivateType.CT_MIDDLE || culType == CultivateType.CT_LARGE)
        {
            if (LuaUtil.getFlag(FiledFlag.CI_BIT_CULTIVATE, guildMemberData.RedFlag) == (int)IBoolean.YES)
            {
                UIManager.Instance.popErrorDlg("ui.guild.cultivate times is not enough");
                return;
            }
        }
        else if (culType == CultivateType.CT_DIAMOND && LuaUtil.getFlag(FiledFlag.DC_BIT_CULTIVATE, guildMemberData.RedFlag) == (int)IBoolean.YES)
        {
            UIManager.Instance.popErrorDlg("ui.guild.cultivate times is not enough");
            return;
        }
        // Spec key is the numeric type, an underscore and the button name, e.g. type value 2 with
        // button "3" gives "2_3".
        string culSpecId = (int)culType + "_" + obj.name;
        guardianCulSpec = FennoDexApplication.getSpecItem<IGuardianCultivate>(culSpecId);
        // Consume has the form "itemIdXcount", e.g. "abcX5" splits into item "abc" and a required
        // count of 5 that is compared with the bag total.
        string[] consume = guardianCulSpec.Consume.Split('X');
        int needNumber = int.Parse(consume[1]);
        if (needNumber > LuaUtil.getItemNumInBag(consume[0]))
        {
            UIManager.Instance.popErrorDlg("ui.guild.cultivate res is not enough");
            return;
        }
        cultivate ();
    }

    /// <summary>
    /// Sends type and grade only; the server decides the outcome, and the waiting indicator stays
    /// up until handleHttpMessage hides it.
    /// </summary>
    private void cultivate(){
        HttpRequest httpRequest = HttpRequest.createInstance(typeof(MGuardianOperation));
        httpRequest.HandleMessage = this.handleHttpMessage;
        MGuardianOperation msg = httpRequest.RequestData as MGuardianOperation;
        msg.OpType = MGuardianOperationConstants.CULTIVATE_GUARDIAN;
        msg.CultivateType = (int)culType;
        msg.CultivateGrade = culGrade;
        HttpTransport.Instance.post(httpRequest);
        UIManager.waiting.show();
    }

    private void handleHttpMessage(IRequest req){
        List<string> effectItems = new List<string>();
        MGuardianOperation msg = MessageUtil.getResponseData(req) as MGuardianOperation;
        if (msg.ResPlayerProfile != null)
        {
            K0Util.instance.updatePlayerData(msg.ResPlayerProfile);
        }
        if (msg.ResBag != null)
        {
            K0Util.instance.updatePlayerData(msg.ResBag);
        }
        if (msg.ResGuardian != null)
        {
            K0Util.instance.updatePlayerData("GuardianList", msg.ResGuardian);
        }
        if (msg.ResGuild != null)
        {
            K0Util.instance.updatePlayerData(msg.ResGuild);
        }
        if (msg.ResGuildMember != null)
        {
            K0Util.instance.updatePlayerData(msg.ResGuildMember);
        }
        if (msg.ResPropList != null)
        {
            K0Util.instance.updatePlayerDataList("PropList", msg.ResPropList);
        }
        if (msg.ResFoodList != null)
        {
            K0Util.instance.updatePlayerDataList("FoodList", msg.ResFoodList);
        }
        if (msg.ResGemList != null)
        {
            K0Util.instance.updatePlayerDataList("GemList", msg.ResGemList);
        }
        // Each positive entry of CulIncProperty becomes a property effect named by its 1-based
        // index, e.g. [0, 3] adds only "p_2X3".
        if (msg.CulIncProperty != null)
        {
            for (int i = 0; i < msg.CulIncProperty.Count; i++)
            {
                int getCount = msg.CulIncProperty[i];
                if (getCount > 0)
                {
                    string prop = "p_" + (i + 1) + "X" +  getCount;
                    effectItems.Add (prop);
                }
            }
        }
        K0Util.instance.checkMessageExtension(msg);
        GuildSceneController guildCtrl = FennoDexApplication.Instance.Variables["SceneCtrl"] as GuildSceneController;
        // Red flags are refreshed after RedFlag data from the reply has been merged, so the guild
        // scene shows the updated remaining-attempt state.
        guildCtrl.refreshRedFlag();
        float extraGuildRes = LuaUtil.Gain(InfoFlag.FLG_I_CUL_IEXTRA_RES, msg.ResGuild);
        // Shown guild resource is the spec value scaled by the guild's bonus and truncated, e.g.
        // GuildRes 100 with a 0.15 gain gives "rgX115".
        effectItems.Add("rgX" + (int)(this.guardianCulSpec.GuildRes * (1f + extraGuildRes)));
        float extraGuildMemberEffect = LuaUtil.Gain(InfoFlag.FLG_I_CUL_IEXTRA_GUILD_EFFECT, msg.ResGuild);
        // Contribution uses the same rule with the guild-effect bonus, e.g. 40 with a 0.5 gain
        // gives "gcX60".
        effectItems.Add("gcX" + (int)(this.guardianCulSpec.Contribution * (1f + extraGuildMemberEffect)));
        uiRootCtrl.playEffect(effectItems);
        uiRootCtrl.init(null);
        UIManager.waiting.hide();
    }
}
