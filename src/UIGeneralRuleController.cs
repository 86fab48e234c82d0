/*
 * Builds a rules screen from localized strings; param is a dictionary holding num, rule and title.
 */
using System.Collections.Generic;
using UnityEngine;
using FennoDex.Application;
using FennoDex.UI;
using FennoDex.Event;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.Util;
using com.model.thrift.game;
using com.model.bean.game.spec;
using LitJson;

public class UIGeneralRuleController : UIController
{
	public UILabel title;
	public UILabel content;
	
	void Start()
	{
		 
	}
	
	public override void init( object param )
	{ 		
		Dictionary<string, object> dataDic = param as Dictionary<string, object>;
		
		int ruleNum = ( int )dataDic["num"];
		string ruleKey = ( string )dataDic["rule"];
		string titleKey = ( string )dataDic["title"];
		
		JsonData str = FennoDexApplication.Instance.Config[ "string" ] as JsonData;
			
		string ruleText = string.Empty;
		
		// Keys are the rule key with 1 to num appended, e.g. num 3 yields three lines, each ending
		// in a newline; num 0 leaves the content empty.
		for(int i = 1; i <= ruleNum; i++)
		{			
			ruleText += JsonUtil.getString( ruleKey + i ) + "\n";
		}
		
		content.text = ruleText;
		title.text = JsonUtil.getString( titleKey );
	}	
}
