/*
 * Runs the guild guardian cultivation screen. init finds the guild's current guardian and shows,
 * for each property, its cultivated value against the limit of its evolution level, plus a
 * combined diamond bar, and spawns the guardian model once. onChange reacts to a cultivation-type
 * toggle by recording curCultivateType and listing, for three spec rows, the property gains, cost
 * and guild rewards. playEffect uses that type to pick which property bars animate, sets the
 * guardian attacking until animCallback sees an over event, and queues award icons that Update
 * releases one at a time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using FennoDex.Application;
using FennoDex.Event;
using com.model.thrift.game;
using com.model.bean.game.spec;
using FennoDex.UI;
using FennoDex.Util;

/// <summary>
/// The numeric values match toggle names and spec key prefixes; onChange parses a toggle's name
/// into this type.
/// </summary>
public enum CultivateType
{
	CT_NONE = 0,
	CT_SMALL , // 小型
	CT_MIDDLE, // 中型
	CT_LARGE,  // 大型
	CT_DIAMOND, // 钻石
}

public class UIGuardianCultivateController : UIController
{
	/// 
	/// 图表类
	/// 
	public UILabel[] culPropretyLabels; // 0,1,2 为 有白属性标签，3 为 灵气标签
	public UISlider[] culPropretySliders;// 0,1,2 为 有白属性滑条，3 为 灵力条 
	public UILabel[] totalPropertyLabels;// 3 种 属性 总和
	public UILabel[] incPropertyLabels; // 3 种 产生的 属性
	public UILabel[] consumeLabels; // 3 种 消耗的 资源
	public UILabel[] getGuildResLabels; // 3 种 公会币
	public UILabel[] getGuildcontributionLabels; // 3 种 贡献度

	/// <summary>
	/// 图标
	/// </summary>
	public UISprite[] resIcons;
	/// <summary>
	/// 
	/// 3D类
	/// 
	/// </summary>
	public UILabel guardianName; // 神灵名字
	public Transform viewCameraTrans; // 前台摄像机坐标
	public Transform avatorAnchor; // 神灵动画挂点
	public GameObject guardianPrefab; // 神灵prefab
	public GameObject effectPrefab; // 培养动画 特效 prefb
	public Transform effectAnchor;  // 特效挂点
	public UISprite elementIcon; // 神灵属性图标
	public Animator[] animators; // 属性柱动画，下标0为白色属性，1为绿色属性，2为青色属性
	public GameObject culAwardItem; // 表现属性图标
	public Transform awardAnchor; // 属性图标 挂点
	// 飘动图标参数
	private List< UIAwardMovablItemController  > awardItemList = new List<UIAwardMovablItemController >();
	public float moveTime = 0.80f;
	// 数据类
	private LitJson.JsonData str;
	private UIGuardianController guardianCtrl;

	private float timer = 0.0f;

	/// <summary>
	/// Fallback sprites, indexed by cultivation type minus one, used when the cost item is neither
	/// a prop nor a food.
	/// </summary>
	private string[] iconNames = { "xingyaoshi"
									, "qianghuashi"
									, "ui-icon-daibi-1"
									, "ui-icon-daibi-2"
	};

	public CultivateType curCultivateType{ get ; private set; }
	
	public override void init( System.Object param){
		DGuild guildData = FennoDexApplication.Instance.Variables ["DGuild"] as DGuild;
		IList guardianList = FennoDexApplication.Instance.Variables["GuardianList"] as IList;
		// GuardianList is indexed by CurGuardianRefId to get the id used to find the DGuardian in
		// the player's list.
		string curGuarId = guildData.GuardianList[ guildData.CurGuardianRefId ];
		DGuardian curGuarData = LuaUtil.getValueWithIdFromList( guardianList, "Id_I", curGuarId) as DGuardian;

		IGuardian curGuarSpec = FennoDexApplication.getSpecItem<IGuardian>( curGuarData.RefId);
		IGuardianExp curGuarExpSpec = FennoDexApplication.getSpecItem<IGuardianExp>( curGuarData.EvoLevel + "_"+ curGuarData.Level);
		IGuardianEvolution curGuarPreEvoSpec = FennoDexApplication.getSpecItem<IGuardianEvolution>( curGuarData.EvoLevel.ToString ());
		// 上一进化等级的属性战斗
		IGuardianEvolution prevGuarPreEvoSpec = FennoDexApplication.getSpecItem<IGuardianEvolution>( (curGuarData.EvoLevel - 1).ToString ());

		float totalCurGresLimit = 0;
		float totalDiamondResLimit = 0;
		float totalPrevResLimit = 0;

		for( int i = 0; i < 3; ++i){
			int baseGresLimit = curGuarExpSpec.BaseProperty[ i ];
			int curGresProperty = (int)curGuarData.CommonCultivateProperty[i ];
			int diamondGresProperty = (int)curGuarData.DiamondCultivateProperty[ i ];
			// 来自进化等级的资源上限
			int curEvoGresLimit = curGuarPreEvoSpec.CommonResLimit[ i ];
			int diamondEvoGresLimit = curGuarPreEvoSpec.DiamondResLimit[ i ];
			// When no previous-level spec is returned, its limits count as 0, so the first level
			// measures from zero.
			int prevEvoGresLimit = prevGuarPreEvoSpec == null ? 0 : prevGuarPreEvoSpec.CommonResLimit[ i ];
			int prevDiamondEvoGresLimit = prevGuarPreEvoSpec == null ? 0 : prevGuarPreEvoSpec.DiamondResLimit[ i ];
			// 该进化等级 - 前继
			int curUpDiff = curGresProperty - prevEvoGresLimit;
			// 正常进化等级 - 前继
			int normalUpDiff = curEvoGresLimit - prevEvoGresLimit;
			culPropretyLabels[i].text = (baseGresLimit + curGresProperty ) + "/" + (baseGresLimit + curEvoGresLimit);

			// The slider shows progress within the current level's band: previous limit 100,
			// current limit 300 and property 200 give (200-100)/(300-100) = 0.5.
			culPropretySliders[i].value = (float)curUpDiff/(float)normalUpDiff;

			totalPropertyLabels[ i ].text = "[5CACEE]" + ( baseGresLimit + curGresProperty) + "[8A2BE2]" + "+" + diamondGresProperty;

			// These sums feed the fourth bar in the same band form: total diamond property
			// measured between the summed diamond limits of the previous and current levels.
			totalCurGresLimit += diamondEvoGresLimit;
			totalDiamondResLimit += diamondGresProperty;
			totalPrevResLimit += prevDiamondEvoGresLimit;
		}

		culPropretySliders[3].value = (totalDiamondResLimit - totalPrevResLimit)/(totalCurGresLimit - totalPrevResLimit);
		
		// The model is created only when the anchor is empty, so a repeated init keeps the
		// existing guardian.
		if (avatorAnchor.childCount == 0) {
			GameObject go = UnityEngine.Object.Instantiate( guardianPrefab ) as GameObject;
			LuaUtil.initGameObject( go, avatorAnchor, null);
			// Scale shrinks by 0.1 for each stage above 1, e.g. stage 3 gives 0.8 of the prefab's
			// scale.
			go.transform.localScale *= ( 1f - 0.1f * ( curGuarPreEvoSpec.EvolutionStage - 1));
			guardianCtrl = go.GetComponent<UIGuardianController>();
			guardianCtrl.setData( curGuarData);
			guardianCtrl.refCameraTrans = viewCameraTrans;
			guardianCtrl.setBaseAnimation( "idle", 1.0f);
			
			// animCallback returns the model to idle after the attack started in playEffect.
			guardianCtrl.animCallBack = new UIRoleController.CALLBACK( this.animCallback);
		}
		
		str = FennoDexApplication.Instance.Config [ "string" ] as LitJson.JsonData;
		elementIcon.spriteName = "ui-icon-buff-" + curGuarSpec.Element;
		string stageStr = JsonUtil.getString ( "ui.guild.form" + curGuarPreEvoSpec.EvolutionStage);
		string nameStr = JsonUtil.getString ( "ui.guild." + curGuarSpec.Id + ".name" + curGuarPreEvoSpec.EvolutionStage);
		// Reads as level, stage name in parentheses, guardian name, then + evolution level.
		guardianName.text = curGuarData.Level + "(" + stageStr + ") " + nameStr + "+" + curGuarData.EvoLevel; 
	}

	/// <summary>
	/// Plays the effect.
	/// </summary> 
	public void playEffect( List< string > itemList){
		GameObject effectGo = UnityEngine.Object.Instantiate( effectPrefab) as GameObject;
		LuaUtil.initGameObject( effectGo, effectAnchor, null);
		SkillEffectController ctrl = effectGo.GetComponent<SkillEffectController>();
		ctrl.play( false);
		
		// Diamond plays every bar; otherwise bar i plays only when i+1 equals the type, so
		// CT_SMALL (1) plays bar 0 and CT_LARGE (3) plays bar 2, and CT_NONE plays none.
		for( int i = 0; i < animators.Length; ++i){
			// 如果 钻石 或者 对应属性
			if( curCultivateType == CultivateType.CT_DIAMOND || (i+1) == (int)curCultivateType) {
				animators[i].Play("peiyang-liliangAnimation");
			}

		}

		guardianCtrl.setBaseAnimation( "attack", 1.0f);	
		
		foreach ( string itemName in itemList) {
			GameObject moveItemGo = UnityEngine.Object.Instantiate( culAwardItem ) as GameObject;
			LuaUtil.initGameObject( moveItemGo, awardAnchor, itemName );
			UIAwardMovablItemController awardItemCtrl = moveItemGo.GetComponent<UIAwardMovablItemController>();
			Dictionary<string , object >awardDic = new Dictionary<string, object>();
			awardDic.Add("itemName", itemName );
			awardItemCtrl.InitItem( awardDic );
			awardItemList.Add( awardItemCtrl);
			// 先不激活
			moveItemGo.SetActive( false );
		}
	}

	/// <summary>
	/// Raises the change event.
	/// </summary>
	/// <param name="obj">Toggle object.</param>
	public void onChange( GameObject obj){
		// change 这一次是对的， 取反的时候 是 错误的
		UIToggle tmpToggle = obj.GetComponent< UIToggle >( );
		// Toggle groups also raise this for the toggle being turned off; only the toggle being
		// turned on is handled.
		if (
			tmpToggle.value == false ){
			return;
		}
		
		DGuild guildData = FennoDexApplication.Instance.Variables ["DGuild"] as DGuild;
		curCultivateType = (CultivateType)int.Parse ( obj.name); // 注意，我把培养类型定义成 枚举数值， 这样 toggle 标签名 对应  表格 spec 的数据
		for ( int i = 0; i < 3; ++i){
			// Spec keys are the toggle name plus row 1 to 3, e.g. toggle 2 reads 2_1, 2_2 and 2_3.
			IGuardianCultivate culSpec = FennoDexApplication.getSpecItem< IGuardianCultivate >( obj.name + "_" + (i+1));
			int[] minProArr = culSpec.MinProperty;
			int[] maxProArr = culSpec.MaxProperty;
			
			string strProperty = string.Empty;
			for(int j = 0; j < maxProArr.Length; ++ j){
				int minPro = minProArr[j];
				int maxPro = maxProArr[j];
				// Attributes with a maximum of 0 are skipped; a fixed value prints once and a
				// range prints as min~max.
				if (maxPro > 0)
					if (minPro == maxPro) {
					strProperty += JsonUtil.getString("ui.commom.attribute." + (j+1)) + maxPro + " ";
					} else{
						strProperty += JsonUtil.getString("ui.commom.attribute." + (j+1)) + minPro + "~" + maxPro + " ";
						}
			}
			
			incPropertyLabels[i].text = strProperty;
			// Consume holds an item id and an amount separated by 'X'; index 1 is the amount shown
			// here and index 0 is the id used for the icon.
			int gresNum = int.Parse( culSpec.Consume.Split ( 'X' )[ 1 ] );
			consumeLabels[i].text = gresNum.ToString ();
			
			//自己生成图标
			string strType = culSpec.Consume.Split ( 'X' )[ 0 ];
			
			// Cost icons come from the prop or food spec chosen by id prefix; any other id falls
			// back to iconNames by type, e.g. CT_MIDDLE (2) picks iconNames[1].
			if ( strType.StartsWith( "prop-" ) ) {
				IProp spec = FennoDexApplication.getSpecItem<IProp>( strType );
				resIcons [i].spriteName = spec.Icon;
			} else if ( strType.StartsWith( "food-" )){
				IFood  spec = FennoDexApplication.getSpecItem<IFood>( strType );
				resIcons [i].spriteName = spec.Icon;
			} else {
				// 下标从 0开始
				resIcons[i].spriteName = iconNames[ (int)curCultivateType - 1 ];
			}

			// Rewards are scaled by 1 plus the guild gain LuaUtil.Gain returns and truncated to
			// int, e.g. 100 with a gain of 0.5 shows +150.
			getGuildResLabels[i].text = JsonUtil.getString("ui.guild.coin") + "+" + (int)(culSpec.GuildRes * ( 1 + LuaUtil.Gain(7, guildData)));
			
			getGuildcontributionLabels[i].text =  JsonUtil.getString("ui.guild.contribution") + "+" + (int)(culSpec.Contribution * ( 1 + LuaUtil.Gain(8, guildData))) ;
		}
		
	}

	private void animCallback( string eve){
		
		// Event names are split at the first '-'; only a suffix of over, as in attack-over,
		// switches back to idle, and names without '-' are ignored.
		int pos = eve.IndexOf ("-");
		
		if( pos < 0){
			return;
		}
		
		string key = eve.Substring ( pos + 1);
		
		if ( key.Equals( "over")) {
			if( guardianCtrl != null)
				guardianCtrl.setBaseAnimation( "idle"	, 1.0f);
		}
		
		
	}
	
	
	void Update(){
		if (awardItemList.Count > 0) {
			// While icons are queued, the timer adds fixedDeltaTime once per frame; when it passes
			// moveTime it resets, and the oldest icon is shown and sent moving.
			timer += Time.fixedDeltaTime;
			
			if( timer > moveTime){
				timer = 0;
				UIAwardMovablItemController itemCtrl = awardItemList[0];
				itemCtrl.gameObject.SetActive( true );
				itemCtrl.moveItem();
				awardItemList.RemoveAt(0);
			}
		}
		
	}
}
