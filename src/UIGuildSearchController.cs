/*
 * Displays one guild's details in the search view. init expects a dictionary with "guild" and
 * "guardian" entries and passes them to initInfo. initInfo shows the icon, name, level, experience
 * progress within the current level, master, member count, guardian line, announcement and
 * declaration.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using LitJson;

using FennoDex;
using FennoDex.Application;
using FennoDex.Event;
using FennoDex.Util;
using com.model.bean.game;
using com.model.bean.game.spec;
using com.model.thrift.game;

public class UIGuildSearchController:UIController
{
		public UISprite icon;
		public UILabel guildName;
		public UILabel guildLv;
		public UILabel guildExp;
		public UILabel masterName;
		public UILabel peopleNum;
		public UILabel guardianInfo;
		public UILabel announment;
		public UILabel declaration;
		public UISlider slider;
		public DGuild guild{ get; set; }
    
		public override void init (System.Object param)
		{
				// A missing "guild" or "guardian" key makes the indexer throw
				// KeyNotFoundException. A guardian that is present but null only hides the
				// guardian line.
				Dictionary<string,object> dict = param as Dictionary<string, object>;
				DGuild guildParam = dict ["guild"] as DGuild;
				DGuardian guardianParam = dict ["guardian"] as DGuardian;
				initInfo (guildParam, guardianParam);
		}

		public void initInfo (DGuild guild, DGuardian guardian)
		{
				this.guild = guild;
				JsonData _string = FennoDexApplication.Instance.Config ["string"] as JsonData;
				icon.spriteName = guild.Icon;
				guildName.text = guild.Name_K;
				guildLv.text = "LV" + guild.Lv.ToString ();
				IGuildExp guildExp = FennoDexApplication.getSpecItem<IGuildExp> (guild.Lv.ToString ());
				IGuardianEvolution evo= FennoDexApplication.getSpecItem<IGuardianEvolution>(guild.CurGuardianOrderEtc.ToString());
				// Exp is treated as cumulative, so progress in the current level is Exp minus the
				// TotalExp of level Lv-1. Levels of 1 and below start from 0.
				double preLvTotalExp=0;
				if(guild.Lv<=1)
						preLvTotalExp=0;
				else
				{ 
						IGuildExp preGuildExp = FennoDexApplication.getSpecItem<IGuildExp> ((guild.Lv-1).ToString ());
						preLvTotalExp=preGuildExp.TotalExp;
				}
				// Example: at Lv 3 with Exp 1500, a level-2 TotalExp of 1200 and a level-3 CurExp
				// of 600, the label shows "300/600" and the slider is set to 0.5.
				this.guildExp.text = (guild.Exp-preLvTotalExp).ToString () + "/" + guildExp.CurExp.ToString ();
				slider.value = (float)(guild.Exp-preLvTotalExp)/ guildExp.CurExp;
				masterName.text = guild.MasterName;
				peopleNum.text =  guild.MemberList.Count.ToString () + "/" + LuaUtil.guildMaxMemberNum (guild).ToString ();
				// The guardian line is shown only when a guardian object was passed in and its
				// evolution spec exists, not when CurGuardianRefId is set.
				if(guardian!=null && evo!=null)
						this.guardianInfo.text = "Lv"+guild.CurGuardianLv.ToString()+" "+JsonUtil.getString("ui.guild." + guild.CurGuardianRefId + ".name" + (evo.EvolutionStage).ToString(), new object[]{})+" +"+guild.CurGuardianOrderEtc.ToString();
				else
						this.guardianInfo.text =string.Empty;
        
				this.announment.text = guild.Announcement;
				this.declaration.text = guild.Declaration;
		}
}
