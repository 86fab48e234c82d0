/*
 * Shows a grid of hero items for one of several list modes, chosen by the shared
 * "heroList_click_type" variable. init picks the source hero list from the global Variables or
 * from the passed parameter, sorts it with one of two comparers and builds the grid; OnEnable
 * repeats the sort and rebuild once init has run. ShowFiltHeroList reads the bag toggle and the
 * job toggles into filter state, clears the grid, filters the chosen list by job and hands the
 * result to InitItems, which may skip more heroes depending on the mode. Each item receives this
 * controller and an index through a parameter dictionary, and showList holds the list those
 * indexes refer to.
 */
using System.Collections.Generic;
using UnityEngine;
using com.model.thrift.game;
using com.model.bean.game.spec;
using FennoDex.Application;
using FennoDex.Util;



public class UIHeroListController : UIController
{
	public UIHeroListController()
	{
	}

	public Transform viewCamera;
	public Object itemPrefab;
	public Transform gridTrans;

	public UILabel heroNum;
	public UILabel heroSlot;

	public UILabel ranking;

	public UILabel state;

	public List<UIToggle> heroBagToggles = new List<UIToggle>();
	public List<UIToggle> jobToggles = new List<UIToggle>();

	public GameObject bagHeroToggle;
	protected LitJson.JsonData str;
	/// <summary>
	/// heroList is the source that depends on the mode, heroBagList always comes from the
	/// "HeroBagList" variable, and showList is replaced on each rebuild.
	/// </summary>
	protected List<DHero> heroList;
	protected List<DHero> heroBagList;
	public List<DHero> showList =  new List<DHero>();

    /// <summary>
    /// Selects which of the two lists is shown. Only SetFiltCondition writes it, but item
    /// controllers can read it.
    /// </summary>
    public HeroBagFiltCondition heroBagCondition { get; protected set; }
	/// <summary>
	/// Holds the index of the first checked job toggle, cast to the enum. It keeps its last value,
	/// initially JFC_ALLJOB, when no toggle is checked.
	/// </summary>
	protected JobFiltCondition jobCondition;
	protected string listType;

    public UIBuildingInfoItemController buildingCtrl { get; set; }

    /// <summary>
    /// Guards OnEnable, which Unity can call before init has set listType and the lists.
    /// </summary>
    private bool inited;
	/// <summary>
	/// The order of steps matters: the state label and listType come first, then heroList for the
	/// mode, then both lists are sorted and the grid is built. Every mode expects the globals
	/// "current_scene", "heroList_click_type" and "HeroBagList" to be set.
	/// </summary>
	public override void init(object param)
	{
        // The state label text depends on the scene. In any scene other than these three, the
        // label's parent object is hidden.
        string cur_scene = FennoDexApplication.Instance.Variables["current_scene"] as string;
        if (cur_scene.Equals("WildAdventure"))
        {
            LitJson.JsonData str = FennoDexApplication.Instance.Config["string"] as LitJson.JsonData;
            state.text = JsonUtil.getString("ui.hero.herostate.explore");
        }
        else if (cur_scene.Equals("World"))
        {
            LitJson.JsonData str = FennoDexApplication.Instance.Config["string"] as LitJson.JsonData;
            state.text = JsonUtil.getString("ui.hero.herostate.dungeon");
        }
        else if (cur_scene.Equals("GuildCombat"))
        {
            LitJson.JsonData str = FennoDexApplication.Instance.Config["string"] as LitJson.JsonData;
            state.text = JsonUtil.getString("ui.hero.herostate.guild");
        }
        else
        {
            state.transform.parent.gameObject.SetActive(false);
        }
        
		// transData keeps the raw parameter. In BuildingHeroList mode it is the building item
		// controller.
		transData = param;
		listType = (string)FennoDexApplication.Instance.Variables["heroList_click_type"];
        if (listType.Equals("BuildingHeroList"))
        {
            buildingCtrl = transData as UIBuildingInfoItemController;
        }
		str = FennoDexApplication.Instance.Config["string"] as LitJson.JsonData;

		// Ranking mode shows the ranking label and hides every bag toggle, so the bag toggle keeps
		// whatever value it already had.
		if (listType.Equals("dungeonRankList"))
		{
			heroList = FennoDexApplication.Instance.Variables["dungeonRankList"] as List<DHero>;
			ranking.gameObject.SetActive(true);
			for (int i = 0; i < heroBagToggles.Count; ++i)
			{
				heroBagToggles[i].gameObject.SetActive(false);
			}
		}

        else if ((listType.Equals("GuildBattleList") || listType.Equals("WorldHeroList")) && cur_scene.Equals("GuildCombat"))
        {
            Dictionary<string, DHero> Enemy_heroList = transData as Dictionary<string, DHero>;
            List<DHero> temp_heroList = new List<DHero>();
            foreach (DHero hero in Enemy_heroList.Values)
            {
                temp_heroList.Add(hero);
            }
            heroList = temp_heroList;
            ranking.gameObject.SetActive(true);
            for (int i = 0; i < heroBagToggles.Count; ++i)
            {
                heroBagToggles[i].gameObject.SetActive(false);
            }
        }
        else if (listType.Equals("ReviveWildHero"))
        {
            bagHeroToggle.gameObject.SetActive(false);
            heroList = transData as List<DHero>;
        }
		else
			heroList = FennoDexApplication.Instance.Variables["HeroList"] as List<DHero>;
        // The bag list is always the shared one, whatever the mode.
        heroBagList = FennoDexApplication.Instance.Variables["HeroBagList"] as List<DHero>;
			
		// List.Sort works in place, so when heroList or heroBagList is the object stored in
		// Variables, the shared list is reordered as well. Only DungeonHeroList sorts by dungeon
		// layer first.
		if (listType.Equals("DungeonHeroList"))
			heroList.Sort(ListCompare);
		else
			heroList.Sort(ListCamparer);
		heroBagList.Sort(ListCamparer);

		ShowFiltHeroList();

        inited = true;
	}

    /// <summary>
    /// Re-sorts and rebuilds each time the panel is enabled again, so changes made to the shared
    /// lists while it was hidden appear.
    /// </summary>
    void OnEnable()
    {
        if (!inited)
        {
            return;
        }
		if (listType.Equals("DungeonHeroList"))
			heroList.Sort(ListCompare);
		else
			heroList.Sort(ListCamparer);
        heroBagList.Sort(ListCamparer);

        ShowFiltHeroList();
    }

	/// <summary>
	/// A checked first bag toggle means heroList; otherwise heroBagList is used. BuildingHeroList
	/// always forces the bag list and hides that toggle.
	/// </summary>
	protected void SetFiltCondition()
	{
		UIToggle filtToggle = heroBagToggles[0];

		if (filtToggle.value == true)
		{
			heroBagCondition = HeroBagFiltCondition.HBFC_HERO;
		}
		else
		{
			heroBagCondition = HeroBagFiltCondition.HBFC_HEROBAG;
		}

		if (listType.Equals("BuildingHeroList"))
		{
			heroBagCondition = HeroBagFiltCondition.HBFC_HEROBAG;
			filtToggle.gameObject.SetActive(false);
		}
		
		// Toggle index i becomes JobFiltCondition value i, so jobToggles must follow the enum
		// order: all, warrior, wizard, priest.
		for (int i = 0; i < jobToggles.Count; ++i)
		{
			UIToggle toggle = jobToggles[i];

			if (toggle.value == true)
			{
				jobCondition = (JobFiltCondition)i;
				break;
			}
		}
	}

	/// <summary>
	/// Instantiates one item per hero under gridTrans, named by the hero's position in filtList,
	/// and passes it the hero, this controller and an index. The grid is repositioned once all
	/// items exist.
	/// </summary>
	protected void InitItems(List<DHero> filtList)
	{
		if(listType.Equals("WorldHeroList"))
		{
			// Heroes whose Id_I appears as a value in the "team" dictionary are skipped. So are
			// heroes with no remaining HP for the current scene, and in GuildCombat also heroes
			// with OccupyState 1.
			Dictionary<string,string> team=FennoDexApplication.Instance.Variables["team"] as Dictionary<string,string>;
			List<DHero> all_data_list=new List<DHero>();
			string cur_scene=FennoDexApplication.Instance.Variables["current_scene"] as string;
			for (int i = 0; i < filtList.Count; ++i)
			{
				DHero heroData = filtList[i];
				if (!team.ContainsValue(heroData.Id_I))
				{
                    if (cur_scene.Equals("WildAdventure"))
                    {
                        if (heroData.RemainWildHpPercent <= 0)
                        {
                            continue;
                        }
                    }
                    else if (cur_scene.Equals("World"))
                    {
                        if (heroData.RemainHpPercent <= 0)
                        {
                            continue;
                        }
                    }
                    else if (cur_scene.Equals("GuildCombat"))
                    {
                        if (heroData.RemainHpPercent <= 0 || heroData.OccupyState == 1)
                        {
                            continue;
                        }
                    }

					GameObject item = Instantiate(itemPrefab) as GameObject;
					LuaUtil.initGameObject(item, gridTrans, i.ToString());
					
					UIHeroCommonListItemController ctrl = item.GetComponent<UIHeroCommonListItemController>();
					Dictionary<string, object> param = new Dictionary<string, object>();
					// index counts only the heroes actually shown, so it matches all_data_list,
					// which then replaces showList. Example: a filtList of three heroes with the
					// second one skipped gives indexes 0 and 1, while the object names are "0" and
					// "2".
					all_data_list.Add(heroData);
					param.Add("HeroData", heroData);
					param.Add("UICtrl", this);
					param.Add("index",all_data_list.Count -1);
					
					ctrl.InitItem(param);
				}
				
			}
			showList = all_data_list;
		}
		else if(listType.Equals("FoodHeroList"))
		{
			// Only heroes without a FoodStoveId get an item, but index stays the position in
			// filtList, which is also showList.
			bagHeroToggle.gameObject.SetActive(false);
			for (int i = 0; i < filtList.Count; ++i)
			{
				DHero heroData = filtList[i];
				if(string.IsNullOrEmpty(heroData.FoodStoveId))
				{
					GameObject item = Instantiate(itemPrefab) as GameObject;
					LuaUtil.initGameObject(item, gridTrans, i.ToString());
				
					UIHeroCommonListItemController ctrl = item.GetComponent<UIHeroCommonListItemController>();
					Dictionary<string, object> param = new Dictionary<string, object>();
					
					param.Add("HeroData", heroData);
					param.Add("UICtrl", this);
					param.Add("index", i);
				
					ctrl.InitItem(param);
				}
			}
		}
        else if (listType.Equals("GuildBattleList"))
        {
            for (int i = 0; i < filtList.Count; ++i)
            {
                DHero heroData = filtList[i];
                // Only heroes with no HP left and an OccupyState other than 1 are shown. index
                // again is the position in filtList.
                if (heroData.RemainHpPercent <= 0 && heroData.OccupyState != 1)
                {
                    GameObject item = Instantiate(itemPrefab) as GameObject;
                    LuaUtil.initGameObject(item, gridTrans, i.ToString());

                    UIHeroCommonListItemController ctrl = item.GetComponent<UIHeroCommonListItemController>();
                    Dictionary<string, object> param = new Dictionary<string, object>();

                    param.Add("HeroData", heroData);
                    param.Add("UICtrl", this);
                    param.Add("index", i);

                    ctrl.InitItem(param);
                }
            }
        }
		else
		{
			for (int i = 0; i < filtList.Count; ++i)
			{	
				DHero heroData = filtList[i];
				
				GameObject item = Instantiate(itemPrefab) as GameObject;
				LuaUtil.initGameObject(item, gridTrans, i.ToString());
				
				UIHeroCommonListItemController ctrl = item.GetComponent<UIHeroCommonListItemController>();
				Dictionary<string, object> param = new Dictionary<string, object>();
				
				param.Add("HeroData", heroData);
				param.Add("UICtrl", this);
				param.Add("index", i);
				
				ctrl.InitItem(param);
			}
		}
		
		
		
		UIGrid grid = gridTrans.GetComponent<UIGrid> ();
		grid.Reposition();
	}

	/// <summary>
	/// Sorts in descending order: it returns 1 when left is lower, so higher values come first. The
	/// keys, in turn, are spec quality, level, HP, spec star, speed, attack and defence. Each
	/// battle value is the getBattleAttribute value plus the matching BattleBuff entry. Example:
	/// equal quality with levels 10 and 8 returns -1, so the level-10 hero comes first.
	/// </summary>
	protected int ListCamparer(DHero left, DHero right)
	{
		IHero leftSpecData = FennoDexApplication.getSpecItem<IHero>(left.RefId);
		IHero rightSpecData = FennoDexApplication.getSpecItem<IHero>(right.RefId);
		
		// The arrays are sized by the spec BattleProperty length, so getBattleAttribute and
		// BattleBuff must each have at least that many entries.
		float[] leftProp = new float[leftSpecData.BattleProperty.Length];
		float[] rightProp = new float[rightSpecData.BattleProperty.Length];
		
		float[] tempProp = LuaUtil.getBattleAttribute(left, string.Empty);
		for (int i = 0; i < leftProp.Length; ++i)
			leftProp[i] = tempProp[i] + (float)left.BattleBuff[i];
		
		tempProp = LuaUtil.getBattleAttribute(right, string.Empty);
		for (int i = 0; i < rightProp.Length; ++i)
			rightProp[i] = tempProp[i] + (float)right.BattleBuff[i];
		
		if (leftSpecData.Quality == rightSpecData.Quality)
		{
			if (left.Level == right.Level)
			{
				if (leftProp[(int)PropertyType.PT_HP] == rightProp[(int)PropertyType.PT_HP])
				{
					if (leftSpecData.Star == rightSpecData.Star)
					{
						if (leftProp[(int)PropertyType.PT_SPEED] == rightProp[(int)PropertyType.PT_SPEED])
						{
							if (leftProp[(int)PropertyType.PT_ATK] == rightProp[(int)PropertyType.PT_ATK])
							{
								if (leftProp[(int)PropertyType.PT_DEF] == rightProp[(int)PropertyType.PT_DEF])
								{
									return 0;
								}
								else if (leftProp[(int)PropertyType.PT_DEF] < rightProp[(int)PropertyType.PT_DEF])
								{
									return 1;
								}
								else
								{
									return -1;
								}
							}
							else if (leftProp[(int)PropertyType.PT_ATK] < rightProp[(int)PropertyType.PT_ATK])
							{
								return 1;
							}
							else
							{
								return -1;
							}
						}
						else if (leftProp[(int)PropertyType.PT_SPEED] < rightProp[(int)PropertyType.PT_SPEED])
						{
							return 1;
						}
						else
						{
							return -1;
						}
					}
					else if (leftSpecData.Star < rightSpecData.Star)
					{
						return 1;
					}
					else
					{
						return -1;
					}
				}
				else if (leftProp[(int)PropertyType.PT_HP] < rightProp[(int)PropertyType.PT_HP])
				{
					return 1;
				}
				else
				{
					return -1;
				}
			}
			else if (left.Level < right.Level)
			{
				return 1;
			}
			else
			{
				return -1;
			}
		}
		else if (leftSpecData.Quality < rightSpecData.Quality)
		{
			return 1;
		}
		else
		{
			return -1;
		}		
	}

	/// <summary>
	/// Uses the same ordering as ListCamparer, but with the dungeon layer as the first key, also
	/// descending.
	/// </summary>
	protected int ListCompare(DHero left, DHero right)
	{
		List<DDungeon> dungeonList = FennoDexApplication.Instance.Variables["DungeonList"] as List<DDungeon>;

		IHero leftSpecData = FennoDexApplication.getSpecItem<IHero>(left.RefId);
		IHero rightSpecData = FennoDexApplication.getSpecItem<IHero>(right.RefId);
		
		float[] leftProp = new float[leftSpecData.BattleProperty.Length];
		float[] rightProp = new float[rightSpecData.BattleProperty.Length];
		
		float[] tempProp = LuaUtil.getBattleAttribute(left, string.Empty);
		for (int i = 0; i < leftProp.Length; ++i)
			leftProp[i] = tempProp[i] + (float)left.BattleBuff[i];
		
		tempProp = LuaUtil.getBattleAttribute(right, string.Empty);
		for (int i = 0; i < rightProp.Length; ++i)
			rightProp[i] = tempProp[i] + (float)right.BattleBuff[i];

		// A hero whose DungeonId is null, empty or the text "null" keeps layer 10000. It therefore
		// sorts ahead of any hero in a dungeon with a lower layer.
		int leftLayer = 10000;
		int rightLayer = 10000;

		if (left.DungeonId != null && 
		    !left.DungeonId.Equals(string.Empty) &&
		    !left.DungeonId.Equals("null"))
		{
			// The dungeon is looked up by Id_I in the "DungeonList" variable, and the id must be
			// present there for Layer to be read.
			DDungeon dungeon = LuaUtil.getValueWithIdFromList(dungeonList, "Id_I", left.DungeonId) as DDungeon;
			leftLayer = dungeon.Layer;
		}

		if (right.DungeonId != null &&
		    !right.DungeonId.Equals(string.Empty) &&
		    !right.DungeonId.Equals("null"))
		{
			DDungeon dungeon = LuaUtil.getValueWithIdFromList(dungeonList, "Id_I", right.DungeonId) as DDungeon;
			rightLayer = dungeon.Layer;
		}



		if (leftLayer == rightLayer)
		{
			if (leftSpecData.Quality == rightSpecData.Quality)
			{
				if (left.Level == right.Level)
				{
					if (leftProp[(int)PropertyType.PT_HP] == rightProp[(int)PropertyType.PT_HP])
					{
						if (leftSpecData.Star == rightSpecData.Star)
						{
							if (leftProp[(int)PropertyType.PT_SPEED] == rightProp[(int)PropertyType.PT_SPEED])
							{
								if (leftProp[(int)PropertyType.PT_ATK] == rightProp[(int)PropertyType.PT_ATK])
								{
									if (leftProp[(int)PropertyType.PT_DEF] == rightProp[(int)PropertyType.PT_DEF])
									{
										return 0;
									}
									else if (leftProp[(int)PropertyType.PT_DEF] < rightProp[(int)PropertyType.PT_DEF])
									{
										return 1;
									}
									else
									{
										return -1;
									}
								}
								else if (leftProp[(int)PropertyType.PT_ATK] < rightProp[(int)PropertyType.PT_ATK])
								{
									return 1;
								}
								else
								{
									return -1;
								}
							}
							else if (leftProp[(int)PropertyType.PT_SPEED] < rightProp[(int)PropertyType.PT_SPEED])
							{
								return 1;
							}
							else
							{
								return -1;
							}
						}
						else if (leftSpecData.Star < rightSpecData.Star)
						{
							return 1;
						}
						else
						{
							return -1;
						}
					}
					else if (leftProp[(int)PropertyType.PT_HP] < rightProp[(int)PropertyType.PT_HP])
					{
						return 1;
					}
					else
					{
						return -1;
					}
				}
				else if (left.Level < right.Level)
				{
					return 1;
				}
				else
				{
					return -1;
				}
			}
			else if (leftSpecData.Quality < rightSpecData.Quality)
			{
				return 1;
			}
			else
			{
				return -1;
			}
		}
		else if (leftLayer < rightLayer)
		{
			return 1;
		}
		else
		{
			return -1;
		}			
	}

	/// <summary>
	/// Rebuilds the grid from the current toggle state. init and OnEnable call it after sorting.
	/// </summary>
	public void ShowFiltHeroList()
	{
		SetFiltCondition();
		
		DBag bag = FennoDexApplication.Instance.Variables["DBag"] as DBag;

		heroSlot.text = string.Empty;
		
		// heroNum shows the size of the whole chosen list, counted before the job filter, and
		// heroSlot is cleared.
		if (heroBagCondition == HeroBagFiltCondition.HBFC_HERO)
		{
			heroNum.text = heroList.Count.ToString();
		}
		
		if (heroBagCondition == HeroBagFiltCondition.HBFC_HEROBAG)
		{
			heroNum.text = heroBagList.Count.ToString();
		}
		
		// DestroyImmediate is needed here because Destroy defers removal to the end of the frame.
		// With Destroy, childCount would not drop and this loop would never end.
		while (gridTrans.childCount != 0)
		{
			DestroyImmediate(gridTrans.GetChild(0).gameObject);
		}
		
		List<DHero> filtList = FiltHero();
        showList = filtList;
		InitItems(filtList);
	}

	/// <summary>
	/// Returns the job-filtered subset of the list picked by heroBagCondition. For any other
	/// condition value, the default case leaves the list null.
	/// </summary>
	private List<DHero> FiltHero()
	{
		List<DHero> DHeroList = null;
		switch (heroBagCondition)
		{
		case HeroBagFiltCondition.HBFC_HERO:
			DHeroList = heroList;
			break;
		case HeroBagFiltCondition.HBFC_HEROBAG:
			DHeroList = heroBagList;
			break;
		default:
			break;
		}
		
		DHeroList = LuaUtil.FindAllFromList<DHero>(DHeroList, JobFilter);
	
		return DHeroList;
	}

	/// <summary>
	/// Compares the spec Job number with the enum value, so JobFiltCondition values must match the
	/// job numbers in the spec data.
	/// </summary>
	private bool JobFilter(DHero heroData)
	{
		IHero specData = FennoDexApplication.getSpecItem<IHero>(heroData.RefId);

		if (jobCondition == JobFiltCondition.JFC_ALLJOB)
			return true;
			
		if (specData.Job == (int)jobCondition)
			return true;
			
		return false;
	}
	
	/// <summary>
	/// Removes one entry from heroList only: the last one with a matching Id_I, because the loop
	/// keeps scanning after a match. When nothing matches, the list is unchanged. The bag list,
	/// showList and the grid are not touched.
	/// </summary>
	public void removeHero(DHero heroData)
	{
		bool bFind = false;
		int index = 0;

		for (int i = 0; i < heroList.Count; ++i)
		{
			DHero hero = heroList[i];
			
			if (hero.Id_I.Equals(heroData.Id_I))
			{
				bFind = true;
				index = i;
			}
		}

		if (bFind)
		{
			heroList.RemoveAt(index);
		}
	}
	
	/// <summary>
	/// HBFC_HERO selects heroList and HBFC_HEROBAG selects heroBagList. SetFiltCondition sets one
	/// of them on every call.
	/// </summary>
	public enum HeroBagFiltCondition
	{
		HBFC_HERO = 1,
		HBFC_HEROBAG = 2,
	}
	
	/// <summary>
	/// Each value is both a toggle index in jobToggles and the job number compared in JobFilter.
	/// </summary>
	public enum JobFiltCondition
	{
		JFC_ALLJOB = 0,		//全部
		JFC_WARRIOR = 1,	//战士
		JFC_WIZARD = 2,		//法师
		JFC_PRIEST = 3,		//牧师
	}
}
