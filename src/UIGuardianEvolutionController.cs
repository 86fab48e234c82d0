/*
 * Builds the guardian evolution screen, comparing the guild's current guardian on the left with
 * the same guardian one evolution level higher on the right. init reads guild, member and guardian
 * data from application variables and fills names, per-level awards, properties, evolution pips,
 * experience and a model on each side, then gates evoButton. A property below its need, a level
 * below the required level, or a member rank other than 1 or 2 each disables the button; init
 * never enables it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using FennoDex.Application;
using FennoDex.Cache;
using FennoDex.Resource;
using FennoDex.Util;
using FennoDex.UI;
using com.model.thrift.game;
using com.model.bean.game.spec;

public class UIGuardianEvolutionController : UIController
{
	/// <summary>
	/// 进化前的数据
	/// </summary>
	public UISprite elementIcon_l;
	public UILabel guardianName_l;
	public UILabel perAward_l;
	public UILabel[] propertyLabels_l;// 基础生命，基础攻击
	public UILabel gainLevel_l;
	public Transform evoBar_l;
	public Transform avatorAnchor_l; // 形象挂点
	public UILabel level_l;
	public UILabel exp_l;
	public UISlider expBar_l;	    // 信息
	/// <summary>
	/// 进化后的数值
	/// </summary>
	public UISprite elementIcon_r;
	public UILabel guardianName_r;
	public UILabel perAward_r;
	public UILabel[] propertyLabels_r; // 属性值0， 
	public UILabel gainLevel_r;
	public Transform evoBar_r;
	public Transform avatorAnchor_r; // 形象挂点
	public UILabel level_r;
	public UILabel exp_r;
	public UISlider expBar_r;

	public UILabel contribution; // 进化需要的贡献值
	public UILabel unlockedSkill; // 解锁的技能名称
	public GameObject guardianPrefab;// 直接想镜头移过来就可以
	public Transform viewCameraTrans; // 摄像头的位置处理
	public UILabel[] consumeLabels; // 消耗 资源， 玩家 铜钱，元宝

	public UIButton evoButton;

	private LitJson.JsonData str;
	private string redColor = "[ff0000]";
	private string greenColor = "[18ff00]";

	/// <summary>
	/// Maps reward kind to its localized name; init fills it with Add, which throws on a repeated
	/// key, so init can run only once per instance.
	/// </summary>
	private Dictionary< string, string > resStrDic = new Dictionary<string, string>();
	
	public override void init( object param){
		
		str = FennoDexApplication.Instance.Config [ "string" ] as LitJson.JsonData;

		resStrDic.Add( "rg", JsonUtil.getString( "ui.guild.coin") );
		resStrDic.Add( "r0", JsonUtil.getString( "ui.item.name.gold") );
		resStrDic.Add( "r1", JsonUtil.getString( "ui.item.name.diamond" ));
		// 公会信息
		DGuild guildData = FennoDexApplication.Instance.Variables ["DGuild"] as DGuild;
		// 公会会员
		DGuildMember guildMemberData =  FennoDexApplication.Instance.Variables ["DGuildMember"] as DGuildMember;
		IList guardianList = FennoDexApplication.Instance.Variables ["GuardianList"] as IList;

		string guarId = guildData.GuardianList [guildData.CurGuardianRefId];
		DGuardian guardianData = LuaUtil.getValueWithIdFromList ( guardianList, "Id_I", guarId) as DGuardian;
		IGuardian guardianSpec = FennoDexApplication.getSpecItem<IGuardian> ( guardianData.RefId);
		IGuardianExp guardianExpSpec = FennoDexApplication.getSpecItem<IGuardianExp> ( guardianData.EvoLevel + "_" + guardianData.Level);

		IGuardianEvolution guardianPreEvoSpec = FennoDexApplication.getSpecItem<IGuardianEvolution>(guardianData.EvoLevel.ToString ( )); // 进化等级
		// 左面
		elementIcon_l.spriteName = "ui-icon-buff-" +guardianSpec.Element;
		
		string guardianNameStr_l = JsonUtil.getString( "ui.guild." + guardianSpec.Id + ".name" + guardianPreEvoSpec.EvolutionStage);
		
		guardianName_l.text = guardianNameStr_l + "+" + guardianData.EvoLevel; 
		
		// 贡献度
		perAward_l.text = string.Empty;

		// PerAward is positional: index 0 uses rg, index 1 uses r1, and every later index uses r0.
		for ( int i = 0; i < guardianPreEvoSpec.PerAward.Length; ++i) {
			string gType = "r0";
			if( i == 0){
				gType = "rg";
			}else if ( i == 1){
				gType = "r1";
			}
			
			int num = guardianPreEvoSpec.PerAward[i];
			
			perAward_l.text += resStrDic[gType] + num + " "; 
		}
		
		// Current totals come from LuaUtil.guardianProperty and are shown against NeedProperty; a
		// total below its need shows in redColor and disables evolving.
		int[] preEvoProArr = LuaUtil.guardianProperty( guardianData, guildData);
		for( int i = 0; i < propertyLabels_l.Length; ++ i){
			int pro = guardianExpSpec.BaseProperty[i];
			
			int totalPro = preEvoProArr[ i ];
			
			int proLimit = guardianPreEvoSpec.NeedProperty[ i ];
			
			if( totalPro < proLimit){
				propertyLabels_l[ i ].text =redColor + totalPro + "[ffffff]/" + proLimit;

				evoButton.isEnabled = false;
			}else{
				// 超过
				propertyLabels_l[ i ].text = greenColor + totalPro + "[ffffff]/" + proLimit;
			}
		}
		// 进化等级图
		gainLevel_l.text = guardianData.EvoLevel.ToString ();
		
		// Children of the pip bar are named 1 to 9; those up to EvoLevel are shown, e.g. level 4
		// shows pips 1 to 4.
		for( int i = 1; i <= 9; ++i){
			GameObject go = evoBar_l.FindChild( i.ToString( ) ).gameObject;
			if( i <= guardianData.EvoLevel){
				go.SetActive( true);
			}else{
				go.SetActive( false);
			}
		}
		
		// 经验
		int exhautedExp = guardianExpSpec.TotalExp - guardianExpSpec.CurExp;
		// 进化前的经验信息设置
		exp_l.text = (guardianData.Exp - exhautedExp) + "/" + guardianExpSpec.CurExp;
		expBar_l.value = (float)( guardianData.Exp -exhautedExp ) / guardianExpSpec.CurExp;		
		
		// 实体展示的设定
		GameObject go_l = UnityEngine.Object.Instantiate( guardianPrefab ) as GameObject;
		LuaUtil.initGameObject( go_l, avatorAnchor_l, null);
		// 存在缩放
		go_l.transform.localScale *= ( 1f - ( guardianPreEvoSpec.EvolutionStage - 1 ) * 0.1f); // 阶数 -1 * 0.1
		UIGuardianController guardianCtrl_l = go_l.GetComponent<UIGuardianController>();
		guardianCtrl_l.refCameraTrans = viewCameraTrans;
		guardianCtrl_l.setData( guardianData );
		guardianCtrl_l.setBaseAnimation( "idle", 1.0f);
		
		
		// 右面 进化后
		int evoLevel = guardianData.EvoLevel + 1; //右面的进化后的数据
		// The right side reads level 1 of the next evolution level, so its experience starts at 0
		// of that level's CurExp.
		IGuardianExp guardianExpSpec_r = FennoDexApplication.getSpecItem<IGuardianExp> ( evoLevel + "_1" );
		IGuardianEvolution guardianEvoSpec_r = FennoDexApplication.getSpecItem<IGuardianEvolution>(evoLevel.ToString ( )); //右面的进化后的数据
		// 属性
		elementIcon_r.spriteName = "ui-icon-buff-" +guardianSpec.Element;
		
		string guardianNameStr_r = JsonUtil.getString( "ui.guild." + guardianSpec.Id + ".name" + guardianEvoSpec_r.EvolutionStage);
		
		guardianName_r.text = guardianNameStr_r + "+" + evoLevel; 
		// 贡献度
		perAward_r.text = string.Empty;
		
		for ( int i = 0; i < guardianEvoSpec_r.PerAward.Length; ++i) {
			string gType = "r0";
			if( i == 0){
				gType = "rg";
			}else if ( i == 1){
				gType = "r1";
			}
			
			int num = guardianEvoSpec_r.PerAward[i];
			
			perAward_r.text += resStrDic[gType] + num + " "; 
		}
		
		for( int i = 0; i < propertyLabels_r.Length; ++ i){
			int pro = guardianExpSpec_r.BaseProperty[i];
			int comPro = (int)guardianData.CommonCultivateProperty[ i ];
			int diamondPro = (int)guardianData.DiamondCultivateProperty[ i ];
			int proLimit = guardianEvoSpec_r.NeedProperty[ i ];
			
			// The right-hand property labels repeat the current totals.
			propertyLabels_r[i].text = preEvoProArr[ i ].ToString();
		}
		// 进化等级图
		gainLevel_r.text = evoLevel.ToString ();
		
		for( int i = 1; i <= 9; ++i){
			GameObject go = evoBar_r.FindChild( i.ToString( ) ).gameObject;
			// One more pip is shown than on the left side.
			if( i <= (guardianData.EvoLevel +1)){
				go.SetActive( true);
			}else{
				go.SetActive( false);
			}
		}
		
		// 经验
		exp_r.text = "0/" + guardianExpSpec_r.CurExp;
		expBar_r.value = 0.0f;		// 信息			

		contribution.text = guardianEvoSpec_r.Contribution.ToString();


		// A skill counts as unlocked at the first evolution or when the next level reaches a
		// higher stage, and SkillList is then indexed by that stage; otherwise the skill row's
		// parent is hidden.
		if (guardianData.EvoLevel == 0 || guardianEvoSpec_r.EvolutionStage > guardianPreEvoSpec.EvolutionStage ) {
			// 新解锁的技能
			string skillRefId = guardianSpec.SkillList [ guardianEvoSpec_r.EvolutionStage ];
			unlockedSkill.text = JsonUtil.getString ( "ui.skill.name." + skillRefId) ;
		} else{
			unlockedSkill.transform.parent.gameObject.SetActive ( false );
		}
		

		// 实体展示的设定
		GameObject go_r = UnityEngine.Object.Instantiate( guardianPrefab ) as GameObject;
		LuaUtil.initGameObject( go_r, avatorAnchor_r, null);
		// Uses the same shrink rule as the left model, applied to the next stage; setData is given
		// that stage so the cached avatar is named from it.
		go_r.transform.localScale *= ( 1f -( guardianEvoSpec_r.EvolutionStage - 1)* 0.1f);
		UIGuardianController guardianCtrl_r = go_r.GetComponent<UIGuardianController>();
		guardianCtrl_r.refCameraTrans = viewCameraTrans;
		guardianCtrl_r.setData( guardianData.RefId, guardianEvoSpec_r.EvolutionStage);
		guardianCtrl_r.setBaseAnimation( "idle", 1.0f);

		

		// The level must reach the current evolution spec's NeedLevel.
		if (guardianData.Level < guardianPreEvoSpec.NeedLevel) {
			
			level_l.text = redColor + "Lv." + guardianData.Level + "[ffffff]/Lv."+ guardianPreEvoSpec.NeedLevel;
			evoButton.isEnabled = false;
		} else {
			level_l.text = greenColor + "Lv." + guardianData.Level + "[ffffff]/Lv."+ guardianPreEvoSpec.NeedLevel;
		}

		// 合法性检测
		if (guildMemberData.Rank != 1 && guildMemberData.Rank != 2) {
			evoButton.isEnabled = false;
		}
	} // init 结束

}
