/*
 * Drives the victory screen after a battle. init keeps the transition parameter, a dictionary that
 * is expected to hold "PrePlayerLevel", an optional "PreTeamList" and the award keys. It also gets
 * the BattleController from the shared "BattleRoot" object. It then builds the king header, the
 * team hero items and the award list in that order, each reading the shared Variables store or the
 * stored parameter. When the player level rose during the battle, it queues a popup event for the
 * level-up screen. OnDestroy frees the king head texture that initKing created.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using FennoDex.Action;
using FennoDex.Util;


using com.model.thrift.game;
using com.model.bean.game.spec;
using FennoDex.Application;
using FennoDex.Event;
using FennoDex.UI;
using TELROLIX.Native;

using UnityEngine;


public class UICombatSuccessController : UIController
{
	public Transform viewCameraTrans;
	
	public GameObject awardItemPrefab;
	public GameObject heroItemPrefab;
	public Transform awardAnchor;
	public Transform teamAnchor;
	public UILabel playerExp;
	public UILabel playerLevel;
	public UITexture kingHeadTex;
	public UILabel awardGold;
	public GameObject[] stars;
    
    public UIButton restartBattleButton;
    
    public GameObject awardLabel;
    public GameObject noAwardLabel;

    /// <summary>
    /// Read by init and initAward to branch on the battle type.
    /// </summary>
    private BattleController battleCtrl;
    
    public override void init( object param)
    {
        // Stored before the init helpers run, because initTeam and initAward read transData rather
        // than param.
        transData = param;
		
		GameObject battleRootObj = FennoDexApplication.Instance.Variables["BattleRoot"] as GameObject;
		
		battleCtrl = battleRootObj.GetComponent<BattleController>();
		
		AudioManager.instance.playUiSound("win", gameObject, false);

        // Both labels start at "0" so that an award dictionary lacking "kexp" or "gold" still
        // shows a value.
        playerExp.text = "0";
        
        awardGold.text = "0";
        
        // Restart is disabled for world levels whose spec Type is 0, and for all king and arena
        // battles; other cases keep the button's current state.
        if( battleCtrl.battleType == BattleType.BT_PVE_WORLD)
        {
            DLevel dlevel = battleCtrl.sceneParam["BattleLevel"] as DLevel;
            
            ILevel ilevel = FennoDexApplication.getSpecItem<ILevel>( dlevel.RefId );
            
            if( ilevel.Type == 0)
            {
                restartBattleButton.isEnabled = false;
            }
        }
        else if( battleCtrl.battleType == BattleType.BT_PVE_KING || battleCtrl.battleType == BattleType.BT_PVP_ARENA)
        {
            restartBattleButton.isEnabled = false;
        }
           
        initKing();
        
        
        
        initTeam();

        initAward();
		
		DPlayerProfile profile = FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;
		
		Dictionary<string, object> param1 = transData as Dictionary<string, object>;
        // The cast needs "PrePlayerLevel" as a boxed int in the parameter dictionary.
        int preLevel = (int)param1["PrePlayerLevel"];

        // A level-up is detected by comparing the profile level after the battle with the level
        // recorded before it.
        if (profile.Level_K > preLevel)
        {
            NativeCaller.submitLoginGameRole("3");
            GameDataStatistics.setLevel(profile.Level_K);
        
            // The level-up screen is not opened directly. A "Game.PopUI" event names the UI, its
            // bundle and the previous level, and is pushed to the event manager on the application
            // object.
            GameEvent guideEvent = LuaUtil.createGameEvent("Game.PopUI");

            guideEvent.Param.Add("uiName", "UICombatLevelUp");
            guideEvent.Param.Add("bundleName", "Global");
            guideEvent.Param.Add("param", preLevel );
            EventManager.Instance.pushEvent(guideEvent, FennoDexApplication.Instance.gameObject);
        }
      
        
    }


	
	/// <summary>
	/// Creates a new king head texture for the stored kingdom data; this controller owns it and
	/// OnDestroy destroys it.
	/// </summary>
	private void initKing()
    {
        DPlayerProfile pdata = FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;

        DKingdom defDk = FennoDexApplication.Instance.Variables["DKingdom"] as DKingdom;
		
		kingHeadTex.mainTexture = UIKingdomController.generateKingHeadTexture( defDk, true, UIRoleController.CS_KING_HEAD );
		
        playerLevel.text = pdata.Level_K.ToString();
    }
	
	
	private void initTeam()
	{
		IList heroList = FennoDexApplication.Instance.Variables["HeroList"] as IList;
		
		object teamObj;
		
		// TryGetValue only tests for the key; the dictionary is then read again by key and cast.
		bool ret = FennoDexApplication.Instance.Variables.TryGetValue("team", out teamObj);
		
		if( ret )
		{
			Dictionary<string, string> team = FennoDexApplication.Instance.Variables["team"] as Dictionary<string, string>;

            Dictionary<string, object> param = transData as Dictionary<string, object>;

            Dictionary<string, DHero> preTeamList = null;

            // PreTeamList maps the same position keys as "team" to each hero's data from before
            // the battle, so it can be indexed by pos directly.
            if (param.ContainsKey("PreTeamList"))
            {
                preTeamList = param["PreTeamList"] as Dictionary<string, DHero>; 
            }

			foreach( string pos in team.Keys )
			{
				string heroId = team[pos];
				
				DHero dhero = (heroList as IList).getValueWithIdFromList( "Id_I", heroId) as DHero;
				
				GameObject itemObj = GameObject.Instantiate( heroItemPrefab ) as GameObject;
				
				itemObj.initGameObject(teamAnchor, null);
				
				UICombatSuccessHeroItemController itemCtrl = itemObj.GetComponent<UICombatSuccessHeroItemController>();

                // Without earlier data the hero is passed as both current and previous, so the
                // experience bar starts where it ends and shows no level-up.
                if (preTeamList == null)
                {
                    itemCtrl.initItem(dhero, dhero, viewCameraTrans);
                }
                else
                {
                    itemCtrl.initItem(dhero, preTeamList[pos], viewCameraTrans);
                }
			}
			
			// Laid out once, after every hero item is added.
			teamAnchor.GetComponent<UIGrid>().Reposition();
		}
	}
	
	/// <summary>
	/// Chooses between the award and no-award labels, then fills gold, experience and item rewards
	/// from the parameter dictionary.
	/// </summary>
	private void initAward()
	{
		Dictionary<string, object> param = transData as Dictionary<string, object>;
		
        if (battleCtrl.battleType == BattleType.BT_PVE_WORLD)
        {
            // For world battles, a parameter dictionary that is null or holds three or fewer
            // entries counts as having no award.
            if (param == null || param.Count <= 3)
            {
                awardLabel.SetActive(false);
                noAwardLabel.SetActive(true);
            }
            else
            {
                awardLabel.SetActive(true);
                noAwardLabel.SetActive(false);
            }
        }
        else
        {
            awardLabel.SetActive(true);
            noAwardLabel.SetActive(false);
        }

		foreach( string key in param.Keys )
		{
			if( key.Equals("gold") )
			{
				// "gold" and "kexp" must be boxed ints; any other key not listed here is ignored.
				int awardGoldNumber = (int)param["gold"];
			
				awardGold.text = awardGoldNumber.ToString();
			}
			else if( key.Equals( "kexp" ) )
			{
				int exp = (int)param["kexp"];
				
				playerExp.text = exp.ToString();
			}
            else if (key.Equals("itemIdList"))
            {
                IList itemList = param[key] as IList;

                if (itemList == null)
                    continue;

                foreach (string itemName in itemList)
                {
                    // Empty names and the literal "null" are skipped, so no award item is created
                    // for them.
                    if (!itemName.Equals(string.Empty) && !itemName.Equals("null"))
                    {
                        GameObject itemObj = GameObject.Instantiate(awardItemPrefab) as GameObject;

                        itemObj.initGameObject(awardAnchor, itemName);

                        UIItemController itemCtrl = itemObj.GetComponent<UIItemController>();

                        Dictionary<string, object> param1 = new Dictionary<string, object>();

                        param1.Add("itemName", itemName);

                        itemCtrl.InitItem(param1);
                    }
                }
            }
		}
        
        awardAnchor.GetComponent<UIGrid>().Reposition();
	}

    void OnDestroy()
    {
        // The texture was created at run time by initKing, so it is destroyed explicitly and the
        // reference cleared before the base cleanup runs.
        if (kingHeadTex.mainTexture != null)
        {
            GameObject.Destroy(kingHeadTex.mainTexture);

            kingHeadTex.mainTexture = null;
        }

        base.OnDestroy();
    }
	
}
