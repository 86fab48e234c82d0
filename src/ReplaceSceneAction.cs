/*
 * Tears down the current scene and builds the one named in the triggering event. It then keeps a
 * switch mask up until the new scene has run for a couple of frames. The work is chained through
 * callbacks. execute starts the switch and switchScene clears the old scene before loading its
 * bundle. loadSpecialRes then collects extra bundles the new scene needs into specialBundleMap and
 * loads them. loadSpecialBundlesCallback calls loadNewScene once the last of those arrives, and
 * Update finishes the action after loadNewScene sets loadFinished. The static isSwitching flag
 * allows only one switch at a time across all instances.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using FennoDex.Event;
using FennoDex.Action;
using FennoDex.Log;
using FennoDex.Resource;
using FennoDex.Application;
using FennoDex.Util;
using FennoDex.Cache;
using com.model.bean.game.spec;
using com.model.thrift.game;
using FennoDex.Network.Http;
using FennoDex.UI;

public class ReplaceSceneAction : FrameAction
{
	/// <summary>
	/// Full requested name such as "Battle-King"; it selects the branch in loadSpecialRes and the
	/// prefab inside the bundle.
	/// </summary>
	private string sceneName;
	/// <summary>
	/// Part of sceneName before the first '-', so "Battle-King" gives "Battle" and "Home" stays
	/// "Home"; it names the bundle, the new root object and the "current_scene" value.
	/// </summary>
	private string sceneBundleName;
	/// <summary>
	/// Set by loadNewScene on success and on a missing prefab, then polled by Update.
	/// </summary>
	private bool loadFinished;
	/// <summary>
	/// Counts Update calls after loadFinished; the action finishes on the second one.
	/// </summary>
	private int waitFrame;
	private Dictionary<string, object> sceneParam;
	/// <summary>
	/// Static, so a switch requested from any instance while another is running is dropped.
	/// </summary>
	private static bool _isSwitching = false; 
	/// <summary>
	/// Extra bundle name mapped to true while its load is pending and false once its callback has
	/// arrived; names already present are not added twice.
	/// </summary>
	private Dictionary<string,bool> specialBundleMap = new Dictionary<string, bool>();
	
	public static bool isSwitching
	{
		get { return _isSwitching;}
		private set { _isSwitching = value;}
	}
	
	public override void execute (IEvent e)
	{
		// A concurrent request finishes at once, without base.execute, so it never touches the
		// running switch.
		if(isSwitching)
		{
			finish();
			return;
		}
		
		base.execute(e);
		
		isSwitching = true;
		// "sceneName" is required; without it Split has nothing to work on.
		sceneName = e.Param["sceneName"] as string;
		sceneBundleName = sceneName.Split('-')[0];
		// Reset to null when absent, so a previous switch's parameters are not handed to the new
		// SceneController.
		if(e.Param.ContainsKey("param"))
		{
			sceneParam = e.Param["param"] as Dictionary<string, object>;
		}
		else
		{
			sceneParam = null;
		}
		
		Logger.i("switch scene to " + sceneBundleName + " start ....");
		
		// Started here; clearCurrentScene and loadNewScene read endTiming for their log lines.
		RuntimeDetector.beginTiming();
		
		UIManager.switchSceneMask.show();
		switchScene();	
	}
	
	private void switchScene()
	{	
		// The old scene and its bundles are released before the new bundle is requested; loading
		// resumes in loadSpecialRes via the callback.
		clearCurrentScene();
		
		System.GC.Collect();
		
		ResourceManager.Instance.loadBundle(sceneBundleName, new ResourceManager.Callback(loadSpecialRes));
	}
	
	private void clearCurrentScene()
	{
		// Global state from the previous scene is dropped: cached bundle sets, queued events, the
		// executable stack and pending HTTP traffic.
		CacheManager.unloadBundleSets();
		
		EventManager.Instance.clear();
		
		FennoDexApplication.Instance.clearExecutableStack();
		
		HttpTransport.Instance.clear();
		
		object curSceneName = null;
		// "current_scene" holds the bundle name written by loadNewScene; "null" or an empty value
		// means no scene to tear down.
		if(FennoDexApplication.Instance.Variables.TryGetValue("current_scene",out curSceneName))
		{
			string curSceneNameStr = (string)curSceneName;
			if(!curSceneNameStr.Equals("null") && !curSceneNameStr.Equals(string.Empty))
			{
				GameObject Scene = GameObject.Find("Scene");
				GameObject oldSceneObject = Scene.transform.FindChild(curSceneNameStr).gameObject;
				// Removes the keys loadNewScene stored for the old scene. "current_scene" is left
				// and gets overwritten when the new scene loads.
				FennoDexApplication.Instance.Variables.Remove(curSceneNameStr + "Root");
				FennoDexApplication.Instance.Variables.Remove(curSceneNameStr + "Transform");
				FennoDexApplication.Instance.Variables.Remove("SceneCtrl");
				
				UnityEngine.Object.Destroy(oldSceneObject);
				
				AudioManager.instance.stopMusic();
				
				ResourceManager.Instance.unloadBundle(curSceneNameStr);
				
				Logger.d("unload scene " + curSceneNameStr + " take " + RuntimeDetector.endTiming().ToString() + " s");
			}			
		}
		// Unloads the extra bundles recorded for the previous scene and empties the map, so the
		// new scene's pending set starts from zero.
		if(specialBundleMap.Count != 0)
		{
			foreach(string bundle in specialBundleMap.Keys)
			{
				ResourceManager.Instance.unloadBundle(bundle);
			}
			specialBundleMap.Clear();
		}
	}
	
	private void loadSpecialRes(string name)
	{	
		// The scene family is chosen by prefix of sceneName; exact names only refine the Battle
		// family below.
		if(sceneName.StartsWith("Home"))
		{
			Dictionary<string,object>.ValueCollection itemList = FennoDexApplication.getAllSpecItem<IDungeon>();
			foreach(IDungeon d in itemList)
			{
				insertSpecialBundles(d.MonsterList);
			}
			
			CacheManager.preloadRoleAvator();
		}
		else if(sceneName.StartsWith("World"))
		{
			// Finds the current dungeon by matching "CurDungeonId" against the "Id_I" field of the
			// stored dungeon list, then resolves its spec.
			IList DungeonList = FennoDexApplication.Instance.Variables["DungeonList"] as IList;
			
			string DungeonId = (string)FennoDexApplication.Instance.Variables["CurDungeonId"];
			DDungeon dungeonData = LuaUtil.getValueWithIdFromList(DungeonList, "Id_I", DungeonId) as DDungeon;
			
			IDungeon IDungeonData = FennoDexApplication.getSpecItem<IDungeon>(dungeonData.RefId);
			
			Dictionary<string,object>.KeyCollection itemKeys = FennoDexApplication.getSpecKeys<ILevel>();
			foreach(string key in itemKeys)
			{
				ILevel level = FennoDexApplication.getSpecItem<ILevel>(key);
				if(level.Layer == IDungeonData.Layer) 
				{
					
					// Thumb is read as 1-based: Thumb 3 picks BossList[2]. Only levels on the
					// current dungeon's Layer add a boss.
					insertSpecialBundles(new string[]{level.BossList[level.Thumb-1]});
					
				}	
			}
			// Background bundle derived from the dungeon's Attribute.
			insertSpecialBundles(new string[]{"WorldBK-"+IDungeonData.Attribute});
		}
		else if(sceneName.StartsWith("Battle"))
		{	
			// Battle scenes rely on sceneParam carrying at least "BattleTeam" and "BattleBK".
			CacheManager.preloadRoleAvator();
			
			Dictionary<string,object> param = sceneParam;
			
			List<DHero> battleTeam = param["BattleTeam"] as List<DHero>;
			foreach(DHero hero in battleTeam)
			{
				insertSpecialBundles(new string[]{hero.RefId});
			}
			
			string battleBK = (string)param["BattleBK"];
			
			// Fixed effect bundles every battle loads, plus the battle background named by the
			// caller.
			string[] impactTable = new string[]{"me-5","me-21","e-zhuangtai", battleBK};
			
			insertSpecialBundles(impactTable);
			
			if(param.ContainsKey("BattleFood"))
			{
				// Each food contributes its hero buffs and its single monster buff.
				Dictionary<string,string> foodBuffDic = param["BattleFood"] as Dictionary<string, string>;
				foreach(string foodId in foodBuffDic.Values)
				{			
					IFood food = FennoDexApplication.getSpecItem<IFood>(foodId);
					insertSpecialBundles(food.HeroBuff);
					insertSpecialBundles(new string[]{food.MonsterBuff});
				}
			}
			
			if(sceneName.Equals("Battle-Monster") || sceneName.Equals("Battle-Newb"))
			{	
				// For these two modes "BattleEnemy" is a plain array of ids, while the other modes
				// pass hero lists or data objects.
				string[] battleEnemys = param["BattleEnemy"] as string[];
				
				insertSpecialBundles(battleEnemys);		
			}

			
			else if(sceneName.Equals("Battle-King"))
			{		
				// The enemy kingdom comes from the parameters here; for Battle-KingSeason it is
				// read from Variables["EnemyKingdom"] instead.
				DKingdom battleEnemys = param["BattleEnemy"] as DKingdom;

				IKingdom kingdoms = FennoDexApplication.getSpecItem<IKingdom>("kingdom-"+battleEnemys.KingdomImage);
				insertSpecialBundles(kingdoms.SkillIdList);
				insertSpecialBundles(battleEnemys.SkillList.ToArray());
				// Only the first entry of each AttackEffect array is loaded.
				insertSpecialBundles(new string[]{"b-king", "ke-attack-1", "ke-attack-2", kingdoms.AttackEffect1[0],kingdoms.AttackEffect2[0]});

			}
			else if(sceneName.Equals("Battle-KingSeason"))
			{
				DKingdom battleEnemys = FennoDexApplication.Instance.Variables["EnemyKingdom"] as DKingdom;

				IKingdom kingdoms = FennoDexApplication.getSpecItem<IKingdom>("kingdom-"+battleEnemys.KingdomImage);

				// In Battle-KingSeason "BattleEnemy" is the enemy hero list. Both the enemy
				// kingdom and the player's own kingdom contribute skills and attack effects.
				List<DHero> enemyTeam = param["BattleEnemy"] as List<DHero>;
				foreach(DHero hero in enemyTeam)
				{
					insertSpecialBundles(new string[]{hero.RefId});
				}

				insertSpecialBundles(kingdoms.SkillIdList);
				insertSpecialBundles(battleEnemys.SkillList.ToArray());

				DKingdom Kingdom = FennoDexApplication.Instance.Variables["DKingdom"] as DKingdom;
				IKingdom MyKingdom = FennoDexApplication.getSpecItem<IKingdom>("kingdom-"+Kingdom.KingdomImage);

				insertSpecialBundles(MyKingdom.SkillIdList);
				insertSpecialBundles(Kingdom.SkillList.ToArray());

				insertSpecialBundles(new string[]{"b-king-2", "ke-attack-1", "ke-attack-2", kingdoms.AttackEffect1[0],kingdoms.AttackEffect2[0], MyKingdom.AttackEffect1[0],MyKingdom.AttackEffect2[0]});

			}
			else if(sceneName.Equals("Battle-Hero"))
			{
				List<DHero> battleEnemys = param["BattleEnemy"] as List<DHero>;
				foreach(DHero hero in battleEnemys)
				{
					insertSpecialBundles(new string[]{hero.RefId});
				}
			}
			 
			else if(sceneName.Equals("Battle-PVP"))
			{
				List<DHero> battleEnemys = param["BattleEnemy"] as List<DHero>;
				foreach(DHero hero in battleEnemys)
				{
					insertSpecialBundles(new string[]{hero.RefId});
				}
			}
			else if(sceneName.Equals("Battle-Guardian"))
			{
				DGuardian battleEnemys = param["BattleEnemy"] as DGuardian;
				IGuardian ig = FennoDexApplication.getSpecItem<IGuardian>(battleEnemys.RefId);
				insertSpecialBundles(ig.SkillList);
				insertSpecialBundles(new string[]{ig.Prefab, ig.AttackEffect1[0], ig.AttackEffect2[0]});
			}
		}
		else if(sceneName.StartsWith("Sky"))
		{
			Dictionary<string,object>.KeyCollection skylandKeys = FennoDexApplication.getSpecKeys<ISkyland>();
			foreach(string key in skylandKeys)
			{
				ISkyland sk = FennoDexApplication.getSpecItem<ISkyland>(key);
				insertSpecialBundles(new string[]{sk.MonsterId});
			}
		}
		else if(sceneName.StartsWith("GuildScene"))
		{
			insertSpecialBundles(new string[]{"SHS-H","SHS-B","SHS-Z","SHS-A","SHS-G"});
		}
		else if (sceneName.StartsWith("GuildCombat"))
		{
			insertSpecialBundles(new string[]{"SHS-H","SHS-B","SHS-Z","SHS-A","SHS-G"});
						
			// Guild combat loads the same five fixed bundles as the guild scene plus the NPC
			// guardian of every strong point.
			Dictionary<string,object>.ValueCollection sps = FennoDexApplication.getAllSpecItem<IGuildBattleStrongPoint>();			
			foreach(IGuildBattleStrongPoint sp in sps)
			{
				insertSpecialBundles(new string[]{sp.NpcGuardian});
			}
		}
		else if(sceneName.Equals("WildAdventure"))
		{
			DFoodCity curCity = FennoDexApplication.Instance.Variables["DFoodCity"] as DFoodCity;
			// Only wild levels sharing the current city's level Attribute contribute monsters.
			IFoodWildLevel clevel = FennoDexApplication.getSpecItem<IFoodWildLevel>(curCity.WildLevel);
			
			Dictionary<string,object>.ValueCollection levels = FennoDexApplication.getAllSpecItem<IFoodWildLevel>();
			foreach(IFoodWildLevel level in levels)
			{
				if(level.Attribute == clevel.Attribute)
				{
					insertSpecialBundles(level.MonsterList);						
				}
			}
		}
		
		if(specialBundleMap.Count != 0)
		{
			// Keys are copied first because loadSpecialBundlesCallback writes into the map, which
			// would disturb enumeration if a load completed during the loop.
			string[] bundleList = new string[specialBundleMap.Keys.Count]; 
			specialBundleMap.Keys.CopyTo(bundleList,0);
			foreach(string id in bundleList)
			{
				ResourceManager.Instance.loadBundle(id, new ResourceManager.Callback(loadSpecialBundlesCallback));
			}
		}
		else
		{
			// Nothing extra to wait for, so the scene is built straight away.
			loadNewScene();
		}
		
		// Chat is shown only for the exact names Home, GuildScene and GuildCombat and hidden for
		// every other scene.
		if(sceneName.Equals("Home")||sceneName.Equals("GuildScene") || sceneName.Equals("GuildCombat"))
		{
			UIChatController.Instance.gameObject.SetActive(true);
		}
		else
		{
			UIChatController.Instance.gameObject.SetActive(false);
		}
	}
	
	private void loadNewScene()
	{
		// The prefab is named after the full scene name inside the shared bundle, e.g.
		// "Battle-King.prefab" from bundle "Battle".
		UnityEngine.Object p = ResourceManager.Instance.loadFromBundle(sceneBundleName,sceneName + ".prefab");
		if(p == null)
		{
			// On failure the flags still reach Update, so the mask is hidden and the action
			// finishes even though the old scene is already gone.
			Logger.e("can not load the scene prefab : " + sceneName);
			isSwitching = false;
			loadFinished = true;
			return;
		}
		
		Logger.d("load scene " + sceneBundleName + " take " + ((int)RuntimeDetector.endTiming()).ToString() + " s");
		
		// The instance is parented to the application object and renamed to the bundle name, the
		// same string stored as "current_scene".
		GameObject g = UnityEngine.Object.Instantiate(p) as GameObject;
		GameObject app = FennoDexApplication.Instance.gameObject;
		g.transform.parent = app.transform;
		g.name = sceneBundleName;
		
		// The prefab root must carry a SceneController to receive sceneParam.
		SceneController ctrl = g.GetComponent<SceneController>();
		ctrl.sceneParam = sceneParam;
						
		// These are the keys clearCurrentScene reads and removes on the next switch.
		LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "current_scene", sceneBundleName);
						
		LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, sceneBundleName + "Root", g);
		LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, sceneBundleName + "Transform", g.transform);
		LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "SceneCtrl", ctrl);
		
		// Game.StartScene is pushed with the new scene root as its target object.
		GameEvent ge = LuaUtil.createGameEvent("Game.StartScene");
		EventManager.Instance.pushEvent(ge,g);
		
		//必须把事件的add remove调用之后才可以卸载
		FennoDexApplication.Instance.releaseResource();
		
		// Notices are started for every scene except "Launch".
		if(!sceneName.Equals("Launch"))
		{
			UINoticeController.instance.StartNotice();
		}
		
		Logger.d("instantiate scene to " + sceneName + " take " + ((int)RuntimeDetector.endTiming()).ToString() + " s");
		
		loadFinished = true;
	}
	
	private void loadSpecialBundlesCallback(string abName)
	{
		// Marks this bundle done, then returns while any entry is still true. With three bundles,
		// only the third callback reaches loadNewScene.
		specialBundleMap[abName] = false;
		foreach(bool val in specialBundleMap.Values)
		{
			if(val) return;
		}
		loadNewScene();
	}
	
	/// <summary>
	/// Expands ids recursively into bundle names. Heroes add no bundle of their own, only their
	/// active, passive and cycle skills. Monsters add their skills, attack effects and their Type
	/// bundle. Skills add AnimEffect[0], AnimEffect[2] and the first AnimEffect of each buff. Any
	/// other id is taken as a bundle name as-is.
	/// </summary>
	private void insertSpecialBundles(string[] bundleList)
	{
		List<string> validBundleList = new List<string>();
		
		for (int i=0; i<bundleList.Length; ++i)
		{
			string id = bundleList[i];
						
			// "null" and empty strings mark unused slots in spec data and are skipped.
			if(id.Equals("null") || id.Equals(string.Empty))
				continue;
			
			if(id.StartsWith("hero-"))
			{
				IHero hero = FennoDexApplication.getSpecItem<IHero>(id);
				if(hero == null)
				{
					// An id missing from the specs is logged and skipped rather than stopping the
					// switch.
					Logger.e("ReplaceSceneAction : Can't find this hero " + id);			
				}else{
					insertSpecialBundles(new string[]{hero.ActiveSkill, hero.PassiveSkill});
					insertSpecialBundles(hero.CycleSkill);
				}
			}
			else if(id.StartsWith("m-"))
			{
				IMonster monster = FennoDexApplication.getSpecItem<IMonster>(id);
				if(monster == null)
				{
					Logger.e("ReplaceSceneAction : Can't find this monster " + id);			
				}else{
					insertSpecialBundles(monster.SkillList);
					insertSpecialBundles(monster.NewSkillList);
					insertSpecialBundles(new string[]{monster.AttackEffect1[0],monster.AttackEffect2[0]});
					validBundleList.Add(monster.Type);
				}	
			}
			else if(id.StartsWith("skill-")) 
			{			
				ISkill skill = FennoDexApplication.getSpecItem<ISkill>(id);
				if(skill == null)
				{
					Logger.e("ReplaceSceneAction : Can't find this skill " + id);			
				}else{
					
					validBundleList.Add(skill.AnimEffect[0]);
					validBundleList.Add(skill.AnimEffect[2]);
					for (int j=0; j<skill.BuffList.Length; ++j)
					{	
						string buffId = skill.BuffList[j];
						if(!buffId.Equals("null") && !buffId.Equals(string.Empty) )
						{
							IBuff buff =  FennoDexApplication.getSpecItem<IBuff>(buffId);
							if(buff == null)
							{
								Logger.e("ReplaceSceneAction : Can't find this buff " + buffId);			
							}else{
								validBundleList.Add(buff.AnimEffect[0]);
							}		
						}
						
					}
				}		
			}
			else
			{
				validBundleList.Add(id);
			}
		}
		
		for(int i=0;i<validBundleList.Count;i++)
		{
			// Derived names can also be "null" or empty, so they are filtered again; new names
			// enter as pending (true).
			if(!validBundleList[i].Equals(string.Empty) && !validBundleList[i].Equals("null"))
			{
				if(!specialBundleMap.ContainsKey(validBundleList[i]))
				{
					specialBundleMap.Add(validBundleList[i], true);
				}
			}	
		}
	}
	
	private void Update()
	{
		// The second Update after loading clears the flags, hides the mask and finishes, which
		// gives the new scene one frame to run first.
		if(loadFinished)
		{
			waitFrame++;
			if(waitFrame > 1)
			{
				isSwitching = false;
				loadFinished = false;
				waitFrame = 0;
				UIManager.switchSceneMask.hide();
				finish();
			}
		}
	}
}
