/*
 * Fills one guild ranking row from a DGuild. setData stores the guild and calls initInfo, which
 * writes the ranking, icon, name, declaration, member count against the maximum, level and an
 * optional guardian line.
 */
using UnityEngine;

using LitJson;

using FennoDex.Application;
using FennoDex.Event;
using FennoDex.UI;
using FennoDex.Util;
using com.message.thrift.city;
using com.model.bean.game;
using com.model.bean.game.spec;
using com.model.thrift.game;

public class UIGuildRankingController:UIController
{
		public UILabel guildRanking;
		public UISprite guildIcon;
		public UILabel guildNmae;
		public UILabel declaration;
		public UILabel guardianInfo;
		public UILabel peopleNum;
		public UILabel guildLv;
		public UILabel declarationL;
		public DGuild guildData{ get; set; }
    
		public void setData (DGuild guildData)
		{
				this.guildData = guildData;
				initInfo (guildData);
		}

		public void initInfo (DGuild guildData)
		{
				JsonData _string = FennoDexApplication.Instance.Config ["string"] as JsonData;
        
				guildRanking.text = guildData.Ranking.ToString ();
				guildIcon.spriteName = guildData.Icon;
				guildNmae.text = guildData.Name_K;
				declaration.text = guildData.Declaration;
        
				IGuardianEvolution guardianEvol = FennoDexApplication.getSpecItem<IGuardianEvolution> (guildData.CurGuardianOrderEtc.ToString ());
        
				// The guardian line needs both a non-empty CurGuardianRefId and an evolution spec
				// keyed by CurGuardianOrderEtc. The text key is "ui.guild." + refId + ".name" +
				// stage; for example, refId g1 at stage 2 reads "ui.guild.g1.name2" and, at
				// guardian level 5 and order 3, shows "Lv5 <name> +3".
				if (guildData.CurGuardianRefId != string.Empty && guardianEvol != null) {
						guardianInfo.text = "Lv" + guildData.CurGuardianLv.ToString () + " " + JsonUtil.getString ("ui.guild." + guildData.CurGuardianRefId + ".name" + guardianEvol.EvolutionStage.ToString (), new object[]{ }) + " +" + guildData.CurGuardianOrderEtc.ToString ();	
				} else {
						guardianInfo.text = string.Empty;	
				}
        
				// Shows current members over the limit from LuaUtil.guildMaxMemberNum, for example
				// "12/20".
				peopleNum.text = guildData.MemberList.Count.ToString () + "/" + LuaUtil.guildMaxMemberNum (guildData).ToString ();
				guildLv.text = "Lv " + guildData.Lv.ToString ();
				declarationL.text = JsonUtil.getString ("ui.guild.declaration", new object[]{ });
		}
}
