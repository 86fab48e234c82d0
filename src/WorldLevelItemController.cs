/*
 * Shows one level on the world map and opens its combat UI when clicked. initLevelItem stores the
 * level data and spec, clears the old hit-point bar, rebuilds the monster, then hides every state
 * object and shows the one matching lock and finish state. Normal levels use the small state
 * objects and no monster; other types show a boss with a hit-point bar until finished, then a
 * tombstone. Monster setup must come before the state pass because that pass reads monsterCtrl for
 * boss levels.
 */
using UnityEngine;
using System.Collections;
using com.model.thrift.game;
using FennoDex.Application;
using com.model.bean.game.spec;
using FennoDex.Util;
using FennoDex.Event;

public class WorldLevelItemController : LevelItemController 
{
	public GameObject bigLevelLockedState;
	
	public GameObject bigLevelUnlockedState;
	
	public GameObject bigLevelFinishedState;
	
	public GameObject smallLevelLockedState;
	
	public GameObject smallLevelUnlockedState;
	
	public GameObject smallLevelFinishedState;

	public GameObject monsterHpBar;
	
	public Transform monsterHpBarAnchor;

	public com.model.bean.game.spec.ILevel levelSpec { get; private set; }
	
	public DLevel levelData { get; private set; }

	public TextMesh levelName;
	
	public GameObject tombstone;

	private GameObject monster;
	
	private UIMonsterController monsterCtrl;
	
	/// <summary>
	/// Can be called again on the same item; stale hit-point bar and monster are removed before
	/// rebuilding.
	/// </summary>
	public override void initLevelItem(Thrift.Protocol.TBase levelData, Transform cameraTrans)
	{
		this.levelData = levelData as DLevel;
		levelSpec = FennoDexApplication.getSpecItem<ILevel>(this.levelData.RefId);

		refCameraTrans = cameraTrans;
		
		if(monsterHpBarAnchor.childCount != 0)
		{
			Destroy(monsterHpBarAnchor.GetChild(0).gameObject);
		}

		initMonster();

        onUnload();
        onReload();
    }

	private void initMonster()
	{
		if(monster != null)
		{
			DestroyImmediate(monster);
		}

		//小关卡不用添加monster
		if(levelSpec.Type == LevelType.NORMAL){
			return;
		}
		
		// Thumb is 1-based, so Thumb 1 picks the first entry of BossList.
		string monsterId = levelSpec.BossList[levelSpec.Thumb -1];
		IMonster monsterSpec = FennoDexApplication.getSpecItem<IMonster>(monsterId);
		monster = Instantiate(monsterPrefab) as GameObject;
		LuaUtil.initGameObject(monster, monsterAnchor, monsterSpec.Id);
		
		monsterCtrl = monster.GetComponent<UIMonsterController>();
		monsterCtrl.refCameraTrans = refCameraTrans;
		monsterCtrl.setData(monsterSpec);
		monsterCtrl.setBaseAnimation("idle", 1.0f);

		// Larger Volume values shrink the monster: 2 gives 0.8, 3 gives 0.75, 4 gives 0.7; other
		// values keep the prefab scale.
		if(monsterSpec.Volume == 2)
		{
			monsterCtrl.transform.localScale = new Vector3(0.8f, 0.8f, 1);
		}
		if(monsterSpec.Volume == 3)
		{
			monsterCtrl.transform.localScale = new Vector3(0.75f, 0.75f, 1);
		}
		if(monsterSpec.Volume == 4)
		{
			monsterCtrl.transform.localScale = new Vector3(0.7f, 0.7f, 1);
		}
	}

	private void initLevelState()
	{
		bigLevelFinishedState.SetActive(false);

		string levelName = levelSpec.Id;
		// The label is the second and third dash-separated parts of the spec id, so an id like
		// a-1-5 shows 1-5; the id needs at least three parts.
		string[] names = levelName.Split('-');
		this.levelName.text = names[1] + "-" + names[2];
		// LockState 0 is locked and 1 unlocked; a locked boss is drawn black without a tombstone.
		if(levelData.LockState == 0)
		{
			if(levelSpec.Type == LevelType.NORMAL)
			{
				smallLevelLockedState.SetActive(true);
			}
			else 
			{
				monsterCtrl.avatorColor = Color.black;
				tombstone.SetActive(false);
				bigLevelLockedState.SetActive(true);
			}
		}
		else if(levelData.LockState == 1)
		{
			if(levelSpec.Type == LevelType.NORMAL)
			{
				if(levelData.FinishTimes == 0)
				{
					smallLevelUnlockedState.SetActive(true);
				}
			}
			else 
			{
				if(levelData.FinishTimes == 0)
				{
					bigLevelUnlockedState.SetActive(true);
					tombstone.SetActive(false);
					
					DCity cityData = FennoDexApplication.Instance.Variables["DCity"] as DCity;
					
					GameObject hpBarInst = Instantiate(monsterHpBar) as GameObject;
					tk2dUIProgressBar hpBarCom = hpBarInst.GetComponentInChildren<tk2dUIProgressBar>();
					TextMesh hpLabel = hpBarInst.GetComponentInChildren<TextMesh>();
					LuaUtil.initGameObject(hpBarInst, monsterHpBarAnchor, null);
					float guardianAdd = 0f;
					if(FennoDexApplication.Instance.Variables.ContainsKey("GuardianTechLevel")){
						string techLevel = (string)FennoDexApplication.Instance.Variables["GuardianTechLevel"];
						com.model.bean.game.spec.IGuardianTech technique = FennoDexApplication.getSpecItem<com.model.bean.game.spec.IGuardianTech>(techLevel);
						if(technique != null){
							guardianAdd = technique.MonsterHp;
						}
					}
					// Max HP is the monster's third battle property raised by the guardian tech
					// bonus: 1000 with a MonsterHp of 0.2 passes 1200 to changeProperty.
					int maxMonsterHp = LuaUtil.changeProperty(monsterCtrl.spec.BattleProperty[2] * (1 + guardianAdd));
					if(cityData.MonsterHpMap != null && cityData.MonsterHpMap.ContainsKey(monsterCtrl.spec.Id))
					{
						// The city map stores remaining HP as a fraction; 0.5 of a 1200 max shows
						// 600/1200. A monster with no entry shows a full bar.
						hpBarCom.Value = (float)cityData.MonsterHpMap[monsterCtrl.spec.Id];
						int curMonsterHp = (int)(maxMonsterHp * hpBarCom.Value);
						hpLabel.text = curMonsterHp.ToString() + "/" + maxMonsterHp;
					}
					else 
					{
						hpBarCom.Value = 1.0f;
						hpLabel.text = maxMonsterHp + "/" + maxMonsterHp;
					}
				}
				else 
				{
					bigLevelFinishedState.SetActive(true);
					tombstone.SetActive(true);

					// A finished boss level keeps only the tombstone.
					if(monster != null)
					{
						DestroyImmediate(monster);
					}
				}
			}
		}
	}

	public override void onClick()
	{
		// Locked or already finished levels ignore clicks.
		if(levelData.LockState == 0)
		{
			return;
		}
		else 
		{
			if(levelData.FinishTimes >= 1)
			{
				return;
			}
			
			IList worldLvList = FennoDexApplication.Instance.Variables["WorldLevelList"] as IList;
			// The live entry is looked up in WorldLevelList by Id_I, because the item may hold a
			// placeholder without that data.
			DLevel targetLvData = LuaUtil.getValueWithIdFromList(worldLvList, "Id_I", levelData.Id_I) as DLevel;
			LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "current_level", targetLvData);

			// Asks for the combat levels UI from the World bundle in world PvE mode, with
			// current_level already stored for it.
			GameEvent e = LuaUtil.createGameEvent("Game.PopUI");
			e.Param.Add("uiName", "UICombatLevels");
			e.Param.Add("bundleName", "World");
			e.Param.Add ("param", WorldWildType.BT_PVE_WORLD);
			EventManager.Instance.pushEvent(e, FennoDexApplication.Instance.gameObject);
		}
	}

	protected override void onReload()
	{
		initLevelState();
		// Loaded marks that a state object has been chosen; onUnload clears it after hiding all
		// six.
		Loaded = true;
	}

	protected override void onUnload()
	{
		bigLevelLockedState.SetActive(false);
		bigLevelUnlockedState.SetActive(false);
		bigLevelFinishedState.SetActive(false);
		smallLevelLockedState.SetActive(false);
		smallLevelUnlockedState.SetActive(false);
		smallLevelFinishedState.SetActive(false);

		Loaded = false;
	}
}
