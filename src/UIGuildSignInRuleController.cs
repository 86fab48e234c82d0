/*
 * Builds a rules text from six localized lines. In GuildScene it uses the sign-in tips; in any
 * other scene it uses the guild battle rules.
 */
using UnityEngine;
using System;

using LitJson;

using FennoDex.Application;
using FennoDex.Event;
using FennoDex.UI;
using FennoDex.Util;
using com.model.thrift.game;

public class UIGuildSignInRuleController : UIController
{
		public UILabel content;
		public GameObject mask;

		private void Start ()
		{
		}

		public override void init (System.Object param)
		{
				JsonData jsonData = FennoDexApplication.Instance.Config ["string"] as JsonData;
				string result=string.Empty;
				string curScene=FennoDexApplication.Instance.getCurSceneName();
				string key=string.Empty;
				if( curScene=="GuildScene")
                key="ui.guild.signtips";
            else
                key="ui.guildbattle.rule";
        // Keys run from 1 to 6, for example "ui.guild.signtips1" to "ui.guild.signtips6". Each
        // line is followed by a newline, including the last.
        for (int i = 1; i <= 6; i++) {
            result += JsonUtil.getString (key + i.ToString (), new object[]{ }) + "\n";
        }
        content.text = result;			
		}
}
