/*
 * Fills one ranking row from a DGuild: setData keeps the guild in guildData, then initInfo writes
 * its ranking, icon sprite and name into the row; the level and point labels are not set here.
 */
using UnityEngine;
using FennoDex.UI;
using com.model.thrift.game;
using FennoDex.Application;
using LitJson;


public class UIGuildBattleRankingItemController : UIController {
    public UILabel guildRanking;
    public UISprite guildIcon;
    public UILabel guildNmae;
    public UILabel guildLv;
    public UILabel point;
    public DGuild guildData{get;set;}
    
    public void setData(DGuild guildData) {
        this.guildData = guildData;
        initInfo(guildData);
    }

    public void initInfo(DGuild guildData) {
        JsonData str = FennoDexApplication.Instance.Config["string"] as JsonData;
        guildRanking.text = guildData.Ranking.ToString();
        guildIcon.spriteName = guildData.Icon;
        guildNmae.text = guildData.Name_K;
    }
}
