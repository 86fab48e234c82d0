/*
 * Fills one row of a guild list from a DGuild: name, level, declaration, guardian text and member
 * count. The join button is turned off when the local player's Id_I is already in the guild's
 * ApplicantList.
 */
using FennoDex.Application;
using FennoDex.Util;
using LitJson;

using UnityEngine;
using com.model.thrift.game;
using com.model.bean.game.spec;

public class UIGuildItemController : UIController
{
    public DGuild guildData { get; set;}

    public UILabel guildName;
    public UISprite guildIcon;
    public UILabel guildLv;
    public UILabel guildDeclaration;
    public UILabel guardian;

    public UILabel peopleNum;
    public UIButton joinButton;

    public void setData(DGuild guildData)
    {
        this.guildData = guildData;

        DPlayerProfile player = HomeController.getPlayerProfile(false);
        JsonData stringData = FennoDexApplication.Instance.Config["string"] as JsonData;

        // setData only disables the button here; it does not turn it back on.
        if(guildData.ApplicantList.Contains(player.Id_I))
        {
            joinButton.isEnabled = false;
        }
        guildName.text = this.guildData.Name_K;
        guildLv.text = guildData.Lv.ToString();
        guildDeclaration.text = guildData.Declaration;

        // The guardian text needs both a non-empty CurGuardianRefId and an evolution spec found
        // for CurGuardianOrderEtc; otherwise it is left empty.
        IGuardianEvolution spec = FennoDexApplication.getSpecItem<IGuardianEvolution>(guildData.CurGuardianOrderEtc.ToString());
        if (guildData.CurGuardianRefId != string.Empty && spec != null)
        {
            guardian.text = "Lv" + guildData.CurGuardianLv.ToString() + " " + JsonUtil.getString("ui.guild." + guildData.CurGuardianRefId + ".name"+spec.EvolutionStage.ToString()) + " +" + guildData.CurGuardianOrderEtc.ToString();
        }
        else
        {
            guardian.text = string.Empty;
        }
        // Reads as member count over LuaUtil.guildMaxMemberNum, e.g. "12/30".
        peopleNum.text = guildData.MemberList.Count.ToString() + "/" + LuaUtil.guildMaxMemberNum(guildData).ToString();
    }
}
