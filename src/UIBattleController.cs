/*
 * Drives the main battle HUD. init picks the visible panels from the battle root's enemy type
 * (PVP, king, guardian, king season or any other) and sets the auto-battle toggle. It then builds
 * the skill buttons: a per-hero grid when skillItemType is 1, otherwise the three job panels laid
 * side by side. During the battle, outside calls update timers, skill points, halos and marks.
 * Update animates interrupted casts and refreshes buff icons every frame. startMark and endMark
 * flip markForward, which decides what onFinish does.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using com.model;
using com.model.thrift.game;
using UnityEngine;
using com.model.bean.game.spec;
using FennoDex.Util;
using FennoDex;
using FennoDex.Application;
using FennoDex.UI;

public class UIBattleController : UIController
{
	public Transform skillRootAnchor1;
	public Transform skillRootAnchor2;
	public Transform skillRootAnchor3;
	/// <summary>
	/// Holds the three monster skill anchors in order. updateMonsterSkillTiming only uses the
	/// first, while Update walks all three.
	/// </summary>
	private List<Transform> skillAnchorList;

	public UISlider curHeroHp;
	public UISlider monsterHp;
	public UITexture curTarget;
	public GameObject kingHead;
	public GameObject monsterHead;
	public GameObject guardianHead;
	//Buff
	public Transform[] heroBuffIcons;
	public Transform monsterDebuff;

	//标志
	public GameObject ready;
	public GameObject bossMark;
	public GameObject warriorSkill;
	public GameObject wizardSkill;
	public GameObject priestSkill;
	public GameObject mark;

	public UILabel monstername;
	public UILabel limitTiming;
	public UILabel pvpLimitTiming;
	public UILabel chestNum;
	public UIButton autoButton;

	public GameObject pveBattle;
	public GameObject pvpBattle;
	public UILabel enemyName;
	public UILabel playerName;

	//主角战斗控制台
	public Transform gridTrans;
	public GameObject kingBattleSkillItem;
	public GameObject kingBattleQuitButton;
	public GameObject pveBattleButtons;

	//医葛实例(临时舍弃)
	public UILabel medica1L;
	public UILabel medica2L;
	public UISprite medica1S;
	public UISprite medica2S;

	//自动战斗界面
	public GameObject labelClose;
	public GameObject labelOpen;
	public GameObject autoSprite;
	//自动战斗界面(pvp战斗中未解锁)
	public GameObject pvpAutoL;

	private bool isBoss;

	private BattleController battleCtrl;
	/// <summary>
	/// Keyed by job type 1, 2 and 3 (warrior, wizard and priest panels). It stays null when
	/// skillItemType is 1, and setSkillPoint skips its work in that case.
	/// </summary>
	public Dictionary<int, UIBattleSkillController> skillRoot { get; set;}
	/// <summary>
	/// Stays 0 unless init picks the king, guardian or guild battle NPC layout. Those set it to 1,
	/// which switches initSkillItem to per-hero items.
	/// </summary>
	private int skillItemType;

	/// <summary>
	/// 被打断施法
	/// </summary>
	public bool interruptSkill{ get; set;}
	/// <summary>
	/// Set to true by hideReady.
	/// </summary>
	public bool running{ get; set;}

	public DMedica medicaData1 { get; set;}
	public DMedica medicaData2 { get; set;}

	#region implement parent methods

	public override void init(object param)
	{
		skillAnchorList = new List<Transform>();
		skillAnchorList.Add(skillRootAnchor1);
		skillAnchorList.Add(skillRootAnchor2);
		skillAnchorList.Add(skillRootAnchor3);

		var root = FennoDexApplication.Instance.Variables ["BattleRoot"] as GameObject;
		battleCtrl = root.GetComponent<BattleController>();
		if (battleCtrl.battleEnemyType == BattleEnemyType.BET_PVP) {
			pvpBattle.SetActive(true);
			pveBattle.SetActive(false);
			// For PVP the param must be a string-to-object dictionary holding selfName; enemyName
			// is optional.
			var initParam = param as System.Collections.Generic.Dictionary<string,object>;
			playerName.text = (string) initParam["selfName"];
			if(initParam.ContainsKey("enemyName")) {
				enemyName.text = (string) initParam["enemyName"];
			}
		} else if (battleCtrl.battleEnemyType == BattleEnemyType.BET_KING) {
			skillItemType = 1;

			pvpBattle.SetActive(false);
			pveBattle.SetActive(true);
			monsterHead.SetActive(false);
			kingHead.SetActive(true);
			guardianHead.SetActive(false);
			kingBattleQuitButton.SetActive(true);
			pveBattleButtons.SetActive(false);
			warriorSkill.SetActive(false);
			wizardSkill.SetActive(false);
			priestSkill.SetActive(false);
		} else if (battleCtrl.battleEnemyType == BattleEnemyType.BET_GUARDIAN) {
			skillItemType = 1;

			pvpBattle.SetActive(false);
			pveBattle.SetActive(true);
			monsterHead.SetActive(false);
			kingHead.SetActive(false);
			guardianHead.SetActive(true);
			kingBattleQuitButton.SetActive(true);
			pveBattleButtons.SetActive(false);
			warriorSkill.SetActive(false);
			wizardSkill.SetActive(false);
			priestSkill.SetActive(false);
		} else if(battleCtrl.battleEnemyType == BattleEnemyType.BET_KING_SEASON) {
			pvpBattle.SetActive(true);
			pveBattle.SetActive(false);
			pvpAutoL.SetActive(false);
			var initParam = param as System.Collections.Generic.Dictionary<string,object>;
			playerName.text = (string) initParam["selfName"];
			if(initParam.ContainsKey("enemyName")) {
				enemyName.text = (string) initParam["enemyName"];
			}
		}else {
			// The guild battle NPC case keeps the monster layout but uses the per-hero skill
			// items.
			if (battleCtrl.battleType == BattleType.BT_PVE_GUILDBATTLE_NPC) {
				skillItemType = 1;
			}

			pvpBattle.SetActive(false);
			pveBattle.SetActive(true);
			monsterHead.SetActive(true);
			kingHead.SetActive(false);
			guardianHead.SetActive(false);
			kingBattleQuitButton.SetActive(false);
			pveBattleButtons.SetActive(true);
		}
		
		// If the controller is already auto, the toggle shows on and the button is locked.
		// Otherwise the stored IsAutoBattle value, "yes" or "no", restores the toggle and writes
		// back to isAuto. Any other value leaves both unchanged.
		if(battleCtrl.isAuto == true) {
			labelOpen.SetActive(true);
			labelClose.SetActive(false);
			autoSprite.SetActive(true);
			autoButton.isEnabled = false;
		}else{
			if(FennoDexApplication.Instance.Variables.ContainsKey("IsAutoBattle")) {
				string IsAutoBattle = (string)FennoDexApplication.Instance.Variables["IsAutoBattle"];
				if(IsAutoBattle.Equals("yes")) {
					labelOpen.SetActive(true);
					labelClose.SetActive(false);
					autoSprite.SetActive(true);
					battleCtrl.isAuto = true;
				}else if(IsAutoBattle.Equals("no")) {
					labelOpen.SetActive(false);
					labelClose.SetActive(true);
					autoSprite.SetActive(false);
					battleCtrl.isAuto = false;
				}
			}
			autoButton.isEnabled = true;
		}

		// Runs last because the branches above decide skillItemType.
		initSkillItem();
	}

	private void initSkillItem() {
		if (skillItemType == 1) {
			// Creates one item per hero under the grid, named by the hero's RefId.
			// BattleKingSeasonController heroes are skipped.
			foreach(BattleHeroController hero in battleCtrl.teamList) {
				if(hero is BattleKingSeasonController)//对阿修
					continue;

				GameObject battleSkillItem = (GameObject)GameObject.Instantiate(kingBattleSkillItem);
				LuaUtil.initGameObject(battleSkillItem,gridTrans,hero.data.RefId);
				UIItemController skillItemCtrl = battleSkillItem.GetComponent<UIItemController>();
				skillItemCtrl.InitItem(hero);
			}
		} else {
			// Built only once, so a repeated init keeps the first panels. Each panel's init must
			// run before its width is read, because UIBattleSkillController.init computes width.
			// The next panel then starts where the previous one ends. For example, warrior at x 0
			// with width 160 puts wizard at 160. A panel with no heroes has width 0, so the next
			// panel takes its place.
			if(skillRoot == null) {
				float anchorX = 0;
				skillRoot = new Dictionary<int, UIBattleSkillController>();
				UIBattleSkillController skillCtrl = warriorSkill.GetComponent<UIBattleSkillController>();
				skillCtrl.init(this);
				skillRoot.Add(1, skillCtrl);
				anchorX = skillCtrl.transform.localPosition.x + skillCtrl.width;
				skillCtrl = wizardSkill.GetComponent<UIBattleSkillController>();
				skillCtrl.init(this);
				skillRoot.Add(2, skillCtrl);
				skillCtrl.transform.localPosition = new Vector3(anchorX,skillCtrl.transform.localPosition.y,skillCtrl.transform.localPosition.z);
				anchorX = skillCtrl.transform.localPosition.x + skillCtrl.width;
				skillCtrl = priestSkill.GetComponent<UIBattleSkillController>();
				skillCtrl.init(this);
				skillRoot.Add(3, skillCtrl);
				skillCtrl.transform.localPosition = new Vector3(anchorX,skillCtrl.transform.localPosition.y,skillCtrl.transform.localPosition.z);
			}
		}
	}

	/// <summary>
	/// Only the first anchor is used, and a null skill hides it. The remaining time shows as the
	/// integer part plus one. For example, 2.4 shows 3 and 0.0 shows 1.
	/// </summary>
	public void updateMonsterSkillTiming(ISkill sp,float percent,float timeRemain) {
		LitJson.JsonData allConfigData = FennoDexApplication.Instance.Config ["string"] as LitJson.JsonData;

		if (sp != null) {
			skillAnchorList[0].gameObject.SetActive(true);
			skillAnchorList[0].FindChild("Progress Bar").gameObject.GetComponent<UISlider>().value = percent;
			skillAnchorList[0].FindChild("skillICON").gameObject.GetComponent<UISprite>().spriteName = sp.Icon;
			skillAnchorList[0].FindChild("mingzi").gameObject.GetComponent<UILabel>().text = JsonUtil.getString("ui.skill.name."+sp.Id);
			skillAnchorList[0].FindChild("shijian").gameObject.GetComponent<UILabel>().text = ((int)timeRemain+1).ToString();
		}else{
			skillAnchorList[0].gameObject.SetActive(false);
		}
	}

	public void updateLimitTiming(int min,int sec) {
		var root = FennoDexApplication.Instance.Variables ["BattleRoot"] as GameObject;
		BattleController ctrl = root.GetComponent<BattleController>();
		// Arena and kingdom season battles write to the PVP label; every other type uses the PVE
		// label. Either label may be unassigned, hence the null checks. Minutes 2 and seconds 5
		// give "2M 5S".
		if (ctrl.battleType == BattleType.BT_PVP_ARENA || ctrl.battleType == BattleType.BT_PVP_KINGDOM_SEASON) {
			if(pvpLimitTiming!=null) {
				pvpLimitTiming.text = min+ "M "+sec+"S";
			}
		} else {
			if(limitTiming != null) {
				limitTiming.text = min+ "M "+sec+"S";
			}
		}
	}

	/// <summary>
	/// Returns early when the battle root has no BattlePVEMonsterController. While markForward is
	/// true, it advances the monster phase, shows the new monster's name and refills the HP bar.
	/// Otherwise it lets NewbFSM run its next step, but only if it should run and has no current
	/// state.
	/// </summary>
	public void onFinish() {
		var root = FennoDexApplication.Instance.Variables ["BattleRoot"] as GameObject;
		BattlePVEMonsterController battleMonsterCtrl = root.GetComponent<BattlePVEMonsterController>();

		//有可能没战斗
		if ( battleMonsterCtrl == null ){
			return;
		}

		//如果是在相应Phrase,则触发
		if (markForward) {
			battleMonsterCtrl.onSwitchPhrase();

			//update UI
			string monId = battleMonsterCtrl.monsterCtrl.spec.Id;
			LitJson.JsonData allConfigData = FennoDexApplication.Instance.Config ["string"] as LitJson.JsonData;
			monstername.text = JsonUtil.getString("ui.monster.name."+monId);
			monsterHp.value = 1;
		}else{
			if(NewbFSM.instance.shouldBeRun
			&& NewbFSM.instance.getCurState()==null) {
				NewbFSM.instance.executeNextStep(true);
			}
		}
	}

	public void reset() {
		if (monsterHp != null) {
			monsterHp.value = 1f;
		}
	}

	public void showBossMark() {
		bossMark.SetActive (true);
	}

	/// <summary>
	/// Sets markForward first, so an onFinish after this call switches phase. Only the first tween
	/// in group 1 is restarted. endMark does the same with group 2 and clears the flag.
	/// </summary>
	public void startMark() {
		markForward = true;
		var markTweens = mark.GetComponents<TweenPosition> ();
		foreach (var tween in markTweens) {
			if(tween.tweenGroup == 1) {
				tween.ResetToBeginning();
				tween.PlayForward();
				break;
			}
		}
	}

	public void endMark() {
		markForward = false;
		var markTweens = mark.GetComponents<TweenPosition> ();
		foreach (var tween in markTweens) {
			if(tween.tweenGroup == 2) {
				tween.ResetToBeginning();
				tween.PlayForward();
				break;
			}
		}
	}
	/// <summary>
	/// Starts true, so onFinish switches phase until endMark is called.
	/// </summary>
	private bool markForward = true;

	public void hideReady() {
		if (ready != null) {
			ready.SetActive (false);
		}
		running = true;
	}

	/// <summary>
	/// jobType must be a key of skillRoot (1 to 3). Panels that are inactive, such as those for a
	/// job with no heroes, are not updated.
	/// </summary>
	public void setSkillPoint(int jobType,int num) {
		if (skillRoot != null) {
			UIBattleSkillController uisk = skillRoot [jobType];
			if (uisk.gameObject.activeSelf) {
				uisk.setSkillPoint (num);
			}
		}
	}

	/// <summary>
	/// A count of 0 hides the halo. Otherwise the rotation speed is 0.5 per bubble, so 3 bubbles
	/// play it at 1.5.
	/// </summary>
	public void setHalo(int job,int bubbleNum) {
		if (bubbleNum == 0) {
			skillRoot[job].transform.FindChild("halo").gameObject.SetActive(false);
		} else {
			GameObject halo = skillRoot[job].transform.FindChild("halo").gameObject;
			halo.SetActive(true);
			Animator animator = halo.GetComponent<Animator>();
			animator.speed = 0.5f*bubbleNum;
			animator.Play("haloRotation");
		}
	}

	/// <summary>
	/// Converts the chest counter's position to screen space with the UI camera, then into
	/// worldCamera's space. The z from the UI camera's screen point is kept as the depth.
	/// </summary>
	public Vector3 getChestTargetPositionInWorld(Camera worldCamera) {
		Vector3 screenPoint = UINode.uiCamera.WorldToScreenPoint( chestNum.transform.position );
		Vector3 worldPoint = worldCamera.ScreenToWorldPoint ( screenPoint );
		return worldPoint;
	}

	#endregion
	/// <summary>
	/// Does nothing before the battle starts. For each job 1 to 3, it shows the buffs of the first
	/// hero that is still alive (curBattle[2] above 0 and not in DIE) in icons named 1 to 5, and
	/// hides the unused ones. A job whose heroes are all dead keeps its last icons.
	/// </summary>
	protected virtual void updateBuffIcon() {
		if (!battleCtrl.isStarted) {
			return;
		}
		//玩家Buff
		for (int job = 1; job <= 3; job++) {
			foreach (BattleHeroController hero in battleCtrl.teamTable[job]) {
				if (hero.curBattle [2] <= 0 || hero.getCurStateName().Equals("DIE")) {
					continue;
				}
				for (int i = 0; i <= 4; i++) {
					GameObject icon = heroBuffIcons [job - 1].FindChild ((i + 1).ToString ()).gameObject;
					if (i < hero.buffTable.Count) {
						icon.SetActive (true);
						icon.GetComponent<UISprite> ().spriteName = hero.buffTable [i].buffSpec.Icon;
					} else {
						icon.SetActive (false);
					}
				}
				break;
			}
		}

		// Target buffs are shown only outside PVP and king season battles, in up to nine icons,
		// and only while the current target is alive.
		if (battleCtrl.battleEnemyType != BattleEnemyType.BET_PVP && battleCtrl.battleEnemyType != BattleEnemyType.BET_KING_SEASON) {
			//怪物Buff
			RoleController monster = battleCtrl.curTeamTarget;
			if (monster != null && monster.curBattle [2] > 0) {
				Transform icon = monsterDebuff;
				for (int i = 0; i <= 8; i++) {
					if (i < monster.buffTable.Count) {
						icon.FindChild ((i + 1).ToString ()).gameObject.SetActive (true);
						icon.FindChild ((i + 1).ToString ()).gameObject.GetComponent<UISprite> ().spriteName = monster.buffTable [i].buffSpec.Icon;
					} else {
						icon.FindChild ((i + 1).ToString ()).gameObject.SetActive (false);
					}
				}
			}
		}
	}

	#region main update
	/// <summary>
	/// While interruptSkill is set, each visible cast bar fills at 5 per second, so from 0.5 it
	/// reaches 1 in about 0.1 s. Then its anchor is hidden and the flag is cleared.
	/// </summary>
	void Update () {
		//技能被打断
		if ( interruptSkill ){
			foreach(Transform tran in skillAnchorList) {
				if(tran.gameObject.activeSelf) {
					UISlider bar = tran.FindChild("Progress Bar").GetComponent<UISlider>();
					bar.value += Time.deltaTime*5;
					if(Mathf.Abs(bar.value-1) <= 0.01f) {
						bar.value = 1;
						interruptSkill = false;
						tran.gameObject.SetActive(false);
					}
				}
			}
		}

		//Buffs
		updateBuffIcon ();
	}

	/// <summary>
	/// Destroys the target texture and clears the PVPEnemyName variable before the base teardown.
	/// </summary>
	void OnDestroy () {
		if (curTarget.mainTexture != null) {
            UnityEngine.Object.Destroy(curTarget.mainTexture);
		}
		curTarget.mainTexture = null;
		if (FennoDexApplication.Instance.Variables.ContainsKey ("PVPEnemyName")) {
			FennoDexApplication.Instance.Variables.Remove ("PVPEnemyName");
		}
		base.OnDestroy();
	}

	#endregion
}
