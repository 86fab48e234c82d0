/*
 * Renders one guild technology entry, chosen by type, from the guild's SkillLvList. The raw skill
 * level is split into a display level and progress within that level using GuildTechnologhUpTimes.
 * The technology spec for that display level supplies the text, costs and icon. The member's
 * TechnologyUpTimes and TechnologyUpType pairs (index 0 for exp donation, 1 for diamond) decide
 * which button object shows and whether it is enabled, and both buttons are disabled at the top
 * level.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using LitJson;

using FennoDex.Application;
using FennoDex.Event;
using FennoDex.UI;
using FennoDex.Util;
using com.model.bean.game;
using com.model.bean.game.spec;
using com.model.thrift.game;

public class UIGuildTechnologyController : UIController
{
		public UILabel nologyContent;
		public UILabel nologyLv;
		public UILabel nologyScheduleL;
		public UILabel needExp;
		public UILabel needDiamond;
		public UISlider nologyScheduleSlider;
		public UISprite nologyIcon;
		public UIButton donateGuildExpButton;
		public UIButton donatediamondButton;
		public int type;
		public GameObject[] expObj;
		public GameObject[] diamondObj;
		private JsonData str;
		public UIGuildIManageController rootCtrl;

		public DGuild guildData {
				get;
				set;
		}

		private void start ()
		{
		}

		/// <summary>
		/// Uses the number of ITechnology spec entries as the top technology level, so the entries
		/// are assumed to be numbered from 1 without gaps.
		/// </summary>
		public static int getMaxGuildTechnologhLv ()
		{
				Dictionary<string, object>.ValueCollection spec = FennoDexApplication.getAllSpecItem<ITechnology> ();
				return spec.Count;
		}
    
		public void setData (DGuild guildData, int type, UIGuildIManageController rootCtrl)
		{
				this.type = type;
				this.rootCtrl = rootCtrl;
				this.guildData = guildData;
				str = FennoDexApplication.Instance.Config ["string"] as JsonData;
				IGuild guild = FennoDexApplication.getSpecItem<IGuild> ("1");
				// Display level = (raw - 1) / upTimes + 1 with integer division. With upTimes 5,
				// raw levels 1 to 5 map to level 1 and raw level 6 maps to level 2.
				ITechnology itech = FennoDexApplication.getSpecItem<ITechnology> ((((guildData.SkillLvList [type] - 1) / guild.GuildTechnologhUpTimes) + 1).ToString ());
				string res = JsonUtil.getString (itech.StrName [type], new object[]{ });
        // A text with a "{0:P" percent placeholder gets the value parsed to float so that it
        // formats as a percentage. Any other text gets the raw string.
        if(res.Contains("{0:P"))
            nologyContent.text = JsonUtil.getString (itech.StrName [type], new object[]{ float.Parse(itech.TechnologyList [type]) });
        else
            nologyContent.text = JsonUtil.getString (itech.StrName [type], new object[]{itech.TechnologyList [type] });
				// The exp cost is reduced by the fraction from LuaUtil.downUptechRes and truncated
				// to long; for example, 1000 with 0.15 gives 850.
				needExp.text = ((long)(itech.ConstructionValue * (1f - LuaUtil.downUptechRes ()))).ToString ();				
				needDiamond.text = (itech.Diamond).ToString ();
				nologyLv.text = "Lv." + (((guildData.SkillLvList [type] - 1) / guild.GuildTechnologhUpTimes) + 1).ToString ();
				// Progress within the level is ((raw - 1) % upTimes) / upTimes. Raw level 8 with
				// upTimes 5 gives 2/5, shown with P0 as 40% and set on the slider as 0.4.
				nologyScheduleL.text = (((float)((guildData.SkillLvList [type] - 1) % guild.GuildTechnologhUpTimes) / (float)(guild.GuildTechnologhUpTimes))).ToString ("P0");
				nologyScheduleSlider.value = ((float)((guildData.SkillLvList [type] - 1) % guild.GuildTechnologhUpTimes) / (float)(guild.GuildTechnologhUpTimes));
				nologyIcon.spriteName = itech.Icon [type];
				DGuildMember memberInfo = FennoDexApplication.Instance.Variables ["DGuildMember"] as DGuildMember;        
				// No uses yet means the normal button is shown and enabled. If the use went to
				// this type, the second object is shown instead. If it went to another type, the
				// normal button is shown disabled.
				if (memberInfo.TechnologyUpTimes [0] == 0) {
						expObj [1].SetActive (false);
						expObj [0].SetActive (true);
						expObj [0].GetComponent<UIButton> ().isEnabled = true;
				} else if (memberInfo.TechnologyUpType [0] == type) {
						expObj [1].SetActive (true);
						expObj [0].SetActive (false);
				} else {
						expObj [1].SetActive (false);
						expObj [0].SetActive (true);
						expObj [0].GetComponent<UIButton> ().isEnabled = false;
				}
				// Same three-way choice as for exp, but for the diamond donation slot at index 1.
				if (memberInfo.TechnologyUpTimes [1] == 0) {
						diamondObj [1].SetActive (false);
						diamondObj [0].SetActive (true);
						diamondObj [0].GetComponent<UIButton> ().isEnabled = true;
				} else if (memberInfo.TechnologyUpType [1] == type) {
						diamondObj [1].SetActive (true);
						diamondObj [0].SetActive (false);
				} else {
						diamondObj [1].SetActive (false);
						diamondObj [0].SetActive (true);
						diamondObj [0].GetComponent<UIButton> ().isEnabled = false;
				}
				// At the top level both normal buttons are disabled, overriding the state set
				// above. The second objects are left as chosen.
				if ((((guildData.SkillLvList [type] - 1) / guild.GuildTechnologhUpTimes) + 1) == getMaxGuildTechnologhLv ()) {
						diamondObj [0].GetComponent<UIButton> ().isEnabled = false;
						expObj [0].GetComponent<UIButton> ().isEnabled = false;
				}
		}
}
