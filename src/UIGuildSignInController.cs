/*
 * Fills the guild sign-in panel from the shared "DGuild" and "DGuildMember" variables. It shows
 * the streak text, today's guild-resource and diamond reward, yesterday's contribution and the
 * announcement. If the member has already signed in today, both rewards show 0 and the button is
 * disabled.
 */
using UnityEngine;
using System;

using LitJson;

using FennoDex.Application;
using FennoDex.Event;
using FennoDex.UI;
using FennoDex.Util;
using com.model.bean.game;
using com.model.bean.game.spec;
using com.model.thrift.game;

public class UIGuildSignInController : UIController
{
		public UILabel continueSigin;
		public UILabel guildRes;
		public UILabel diamond;
		public UILabel yestoday;
		public UILabel announcement;
		public UIButton signInButton;
		public DGuild guildData{ get; set; }
    
		public override void init (System.Object param)
		{
				DGuild data = FennoDexApplication.Instance.Variables["DGuild"] as DGuild;
				JsonData _string=FennoDexApplication.Instance.Config ["string"] as JsonData;
				guildData = data;
				DGuildMember memberInfo = FennoDexApplication.Instance.Variables ["DGuildMember"] as DGuildMember;
				continueSigin.text = JsonUtil.getString ("ui.guild.serial", new object[]{ memberInfo.ContinuedSignIn.ToString () });
				IGuild guild = FennoDexApplication.getSpecItem<IGuild> ("1");
				IGuildIcon icon = FennoDexApplication.getSpecItem<IGuildIcon> (guildData.Icon);
				IGuardianEvolution evo = FennoDexApplication.getSpecItem<IGuardianEvolution>(guildData.CurGuardianOrderEtc.ToString());
        int diamondC=0;
        int guardianGuildRes=0;
					if(evo!=null)
						{
							// PerAward is read as [guild resource, diamond]; without an evolution
							// spec both stay 0.
							diamondC = evo.PerAward[1]; 
							guardianGuildRes=evo.PerAward[0];
						}  
				// Clamps the streak to the last ContinueRes entry. With 5 entries, a 9-day streak
				// uses index 4 and a 2-day streak uses index 2.
				int ContinueRes=memberInfo.ContinuedSignIn>guild.ContinueRes.Length-1?guild.ContinueRes.Length-1:memberInfo.ContinuedSignIn;
				// The reward is 10% of yesterday's guild exp plus the base, streak, icon and
				// guardian parts, truncated to int. For example, 155 exp gives 15.5, and with
				// parts 20, 5, 3 and 0 the total of 43.5 shows as 43.
				guildRes.text = ((int)((memberInfo.YesterdayGuildExp * 0.1) + guild.BaseRes + guild.ContinueRes[ContinueRes] + icon.GuildRes+guardianGuildRes)).ToString ();
				diamond.text = diamondC.ToString();
				yestoday.text =JsonUtil.getString ("ui.guild.yesterday", new object[]{ memberInfo.YesterdayGuildExp.ToString("F0"), (memberInfo.YesterdayGuildExp * 0.1).ToString("F0") });
				announcement.text =JsonUtil.getString ("ui.guild.announce", new object[]{}) +":" +guildData.Announcement.ToString ();
				signInButton.isEnabled=true;
				// Checked last so that it overrides the reward values and button state set above.
				if(memberInfo.TodaySignIn==1)
				{
						guildRes.text="0";
						diamond.text="0";
						signInButton.isEnabled=false;
				}
		}
}
