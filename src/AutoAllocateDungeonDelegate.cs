/*
 * Fills the dungeon shown by uiRootCtrl with idle heroes in one click. sort puts the player's idle
 * heroes into three buckets in param by Job 1, 2 and 3, and orders each bucket. onClick runs up to
 * maxTeamNum rounds, taking at most one hero per bucket each round. It trims the picks to the
 * dungeon's free slots and posts a FILL_DUNGEON request. handleHttpMessage merges the reply into
 * player data and refreshes the dungeon, its monsters and the panel.
 */
using System.Collections.Generic;
using FennoDex.Event;
using FennoDex.Application;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.UI;
using FennoDex.Util;
using UnityEngine;

public class AutoAllocateDungeonDelegate : FennoDex.Delegate.UIDelegate
{
	public UIUndergroundInfoController uiRootCtrl;

	private com.model.thrift.game.DHero heroData;
	private com.model.thrift.game.DHero captainData;
	private com.model.thrift.game.DHero friendHeroData;

	/// <summary>
	/// One selection slot per Job: index 0 holds Job 1 heroes, 1 holds Job 2 and 2 holds Job 3. The
	/// elements are structs, so the code writes through param[i] to change the stored slot rather
	/// than a copy.
	/// </summary>
	private AutoAllocateParam[] param = new AutoAllocateParam[3];

	private List<com.model.thrift.game.DHero> heroList;
	private int maxTeamNum;
	private com.model.thrift.game.DDungeon dungeon;
	private com.model.bean.game.spec.IDungeon dungeonInfo;
	/// <summary>
	/// Heroes already in the dungeon when sort last ran; with maxTeamNum it gives the free slots,
	/// e.g. 5 - 2 = 3.
	/// </summary>
	private int currentHeroNum;

	/// <summary>
	/// Per-bucket state for one selection round: the candidate hero, its power value, its position
	/// in heroList, and whether it changed in the last scan pass.
	/// </summary>
	struct AutoAllocateParam
	{
		public List<com.model.thrift.game.DHero> heroList;
		public com.model.thrift.game.DHero selectedHero;
		public float battleProperty;
		public bool isUpdate;
		public int index;
		public int space;

		public void removeSelectedHero()
		{
			if (this.heroList != null)
			{
				this.heroList.Remove(this.selectedHero);
			}
		}
	}

	void Start()
	{
		sort ();
	}


	/// <summary>
	/// Rebuilds the buckets from the HeroList variable, keeping only heroes whose DungeonId is
	/// empty and dropping any other Job. Bucket 0 is ordered by defence and buckets 1 and 2 by
	/// power, both strongest first.
	/// </summary>
	public void sort()
	{
		heroList = FennoDexApplication.Instance.Variables ["HeroList"] as List<com.model.thrift.game.DHero>;
		dungeon = uiRootCtrl.data;
		// dungeonInfo must be set before the sorts below, because sortBySpaceAndDefend reads its
		// Attribute.
		dungeonInfo = FennoDexApplication.getSpecItem<com.model.bean.game.spec.IDungeon>(dungeon.RefId);
		for (int i = 0; i < 3; i++)
		{
			param[i].heroList = new List<com.model.thrift.game.DHero>();
		}

		foreach (com.model.thrift.game.DHero data in heroList)
		{
			com.model.bean.game.spec.IHero itemData = FennoDexApplication.getSpecItem<com.model.bean.game.spec.IHero>(data.RefId);

			switch (itemData.Job)
			{
			case 1:
				if (data.DungeonId.Equals(string.Empty))
				{
					param[0].heroList.Add(data);
				}
				break;
			case 2:
				if (data.DungeonId.Equals(string.Empty))
				{
					param[1].heroList.Add(data);
				}
				break;
			case 3:
				if (data.DungeonId.Equals(string.Empty))
				{
					param[2].heroList.Add(data);
				}
				break;
			default:
				break;
			}
		}

		param[0].heroList.Sort(sortBySpaceAndDefend);
		param[1].heroList.Sort(sortBySpaceAndPower);
		param[2].heroList.Sort(sortBySpaceAndPower);

		currentHeroNum = uiRootCtrl.data.Heros.Count;
		maxTeamNum = 5;
	}

	/// <summary>
	/// Refuses the click when the city already fights in as many dungeons as the global limit
	/// allows, or when this dungeon holds 5 heroes. Otherwise it chooses heroes and sends them.
	/// </summary>
	public void onClick(GameObject obj)
	{
		com.model.thrift.global.DGlobalProfile globalProfile = FennoDexApplication.Instance.Variables["DGlobalProfile"] as com.model.thrift.global.DGlobalProfile;
		com.model.thrift.game.DCity cityData = HomeController.getCity(false);
		if (cityData.FightDungeon.Count >= globalProfile.MeanwhileDungeonlimit)
		{
			UIManager.Instance.popErrorDlg("ui.dungeon.OverDungeonFight");
			return;
		}

		if (uiRootCtrl.data.Heros.Count == 5)
		{
			UIManager.Instance.popConfirmDlg("ui.error.hero.full", null);
			return;
		}

		Dictionary<string, string> dic = new Dictionary<string, string>();

		// selecteNum counts candidate picks over all rounds and caps them at maxTeamNum.
		// indexChange is the next key in dic, so keys run "0", "1", ... in commit order.
		int selecteNum = 0;
		// True until the first commit, after which bucket 0 is re-sorted by power.
		bool captainBattleProChange = true;
		int indexChange = 0;

		sort();

		// Each round seeds a candidate from the head of every non-empty bucket. With buckets of 3,
		// 3 and 3 heroes, round one picks 3 and round two picks from buckets 0 and 1 only,
		// reaching 5, so at most 5 heroes are collected.
		for (int i = 0; i < maxTeamNum; i++)
		{
			for (int j = 0; j < 3; j++)
			{
				if (param[j].heroList.Count > 0 && selecteNum < maxTeamNum)
				{
					com.model.bean.game.spec.IHero itemData = FennoDexApplication.getSpecItem<com.model.bean.game.spec.IHero>(param[j].heroList[0].RefId);
					float[] totalBuff = new float[itemData.BattleProperty.Length];
					totalBuff = LuaUtil.getBattleAttribute(param[j].heroList[0]);
					param[j].selectedHero = param[j].heroList[0];
					param[j].isUpdate = true;
					// Power value used by the scan below: BattleBuff[0] plus the first entry from
					// LuaUtil.getBattleAttribute.
					param[j].battleProperty = (float)param[j].selectedHero.BattleBuff[0] + totalBuff[0];
					++selecteNum;
					if (j == 0 && selecteNum == 0)
					{
						++selecteNum;
					}
				}
			}

			// In each scan pass, an updated candidate moves to the first later hero with higher
			// power and stays marked, so the next pass continues from there. Example: bucket 0 in
			// defence order with powers 10, 8, 15, 20 goes 10, then 15, then 20, then stops.
			// Buckets 1 and 2 are already in power order, so their head stays.
			for (int i2 = 0; i2 < heroList.Count; i2++)
			{
				for (int j = 0; j < 3; j++)
				{
					if (param[j].selectedHero != null)
					{
						if (param[j].isUpdate)
						{
							param[j].isUpdate = false;
							for (int k = param[j].index + 1; k < param[j].heroList.Count; k++)
							{
								com.model.bean.game.spec.IHero itemData = FennoDexApplication.getSpecItem<com.model.bean.game.spec.IHero>(param[j].heroList[k].RefId);

								float[] totalBuff = new float[itemData.BattleProperty.Length];
								totalBuff = LuaUtil.getBattleAttribute(param[j].heroList[k]);
								float battleProperty = 0;
								battleProperty = (float)param[j].heroList[k].BattleBuff[0] + totalBuff[0];
								if (battleProperty > param[j].battleProperty && param[j].selectedHero.DungeonId.Equals(string.Empty))
								{
									param[j].selectedHero = param[j].heroList[k];
									param[j].isUpdate = true;
									param[j].index = k;
									param[j].battleProperty = battleProperty;
									break;
								}
							}
						}
					}
					else
					{
						param[j].isUpdate = false;
					}
				}
				// Once no bucket changed in a pass, every idle candidate is committed to dic and
				// removed from its bucket, which ends the round.
				if (!param[0].isUpdate && !param[1].isUpdate && !param[2].isUpdate)
				{
					for (int r = 0; r < 3; r++)
					{
						if (param[r].selectedHero != null && param[r].selectedHero.DungeonId.Equals(string.Empty))
						{
							dic.Add(indexChange.ToString(), param[r].selectedHero.Id_I);
							param[r].removeSelectedHero();
							param[r].selectedHero = null;
							++indexChange;
						}
					}

					if (captainBattleProChange)
					{
						captainBattleProChange = false;
						param[0].heroList.Sort(sortBySpaceAndPower);
					}
					break;
				}
			}

			// Clears selection state for the next round. Bucket 0 is kept in power order from here
			// on, so only the first round starts from the defence order.
			for (int i1 = 0; i1 < 3; i1++)
			{
				if (i1 == 0)
				{
					param[i1].heroList.Sort(sortBySpaceAndPower);
				}
				param[i1].selectedHero = null;
				param[i1].index = 0;
				param[i1].battleProperty = 0f;
				param[i1].isUpdate = false;
				param[i1].space = 0;
			}
		}

		List<com.model.thrift.game.DHero> teamHeroes = new List<com.model.thrift.game.DHero>();
		// Keeps only as many picks as the dungeon has free slots, in commit order. Example: 5
		// picks with 2 heroes already inside keeps keys "0" to "2".
		if (dic.Count > maxTeamNum - currentHeroNum)
		{
			for (int i1 = 0; i1 < maxTeamNum - currentHeroNum; i1++)
			{
				string id = dic [i1.ToString ()];
				com.model.thrift.game.DHero hero = LuaUtil.getValueWithIdFromList(this.heroList, "Id_I", id) as com.model.thrift.game.DHero;
				teamHeroes.Add (hero);
			}
		}
		else
		{
			for (int i1 = 0; i1 < dic.Count; i1++)
			{
				string id = dic [i1.ToString ()];
				com.model.thrift.game.DHero hero = LuaUtil.getValueWithIdFromList(this.heroList, "Id_I", id) as com.model.thrift.game.DHero;
				teamHeroes.Add (hero);
			}
		}
			
		List<string> heroIds = new List<string> ();
		for (int i = 0; i < teamHeroes.Count; i++)
		{
			heroData = teamHeroes [i];
			// Any picked hero already assigned to a dungeon aborts the whole click before a
			// request goes out.
			if (heroData.DungeonId != null && !heroData.DungeonId.Equals(string.Empty))
			{
				UIManager.Instance.popErrorDlg("error.client.dungeon.heroBusy");
				return;
			}

			heroIds.Add(heroData.Id_I);
		}

		if (heroIds.Count != 0)
		{
			// The target dungeon id comes from the current_dungeon_id variable, not from
			// uiRootCtrl.data; the waiting indicator stays up until handleHttpMessage hides it.
			string dungeonId = FennoDexApplication.Instance.Variables["current_dungeon_id"] as string;
			HttpRequest httpRequest = HttpRequest.createInstance(typeof (com.message.thrift.city.MDungeonOperation));
			httpRequest.HandleMessage = this.handleHttpMessage;
			com.message.thrift.city.MDungeonOperation request = httpRequest.RequestData as com.message.thrift.city.MDungeonOperation;
			request.OpType = com.message.thrift.city.MDungeonOperationConstants.FILL_DUNGEON;
			request.DungeonId = dungeonId;
			request.HeroIdList = heroIds;

			HttpTransport.Instance.post(httpRequest);
			UIManager.waiting.show();
		}

		// When nothing was picked, tells the player either that there are no heroes at all or that
		// none has a DungeonId of "null" or empty. If an idle hero does exist, no dialog appears.
		if(teamHeroes.Count == 0)
		{
			bool hasHero = false;
			foreach(com.model.thrift.game.DHero hero in this.heroList)
			{
				if(hero.DungeonId.Equals("null")||hero.DungeonId.Equals(string.Empty))
				{
					hasHero = true;
					break;
				}
			}
			if(this.heroList.Count == 0)
			{
				UIManager.Instance.popConfirmDlg("ui.error.no.hero", null);
			}
			else if(!hasHero)
			{
				UIManager.Instance.popConfirmDlg("ui.error.no.more.hero", null);
			}


		}

		// Rebuilds the buckets whether or not a request was sent; the busy-hero return above skips
		// this step.
		resetParam();

	}

	/// <summary>
	/// Comparator for List.Sort that puts the strongest power first. It returns 1 when left is
	/// weaker so that right moves ahead; e.g. left 120 and right 150 gives 1, and equal values give
	/// 0.
	/// </summary>
	int sortBySpaceAndPower(com.model.thrift.game.DHero left, com.model.thrift.game.DHero right)
	{
		com.model.bean.game.spec.IHero leftData = FennoDexApplication.getSpecItem<com.model.bean.game.spec.IHero>(left.RefId);
		com.model.bean.game.spec.IHero rightData = FennoDexApplication.getSpecItem<com.model.bean.game.spec.IHero>(right.RefId);

		float[] leftTotalBuff = new float[leftData.BattleProperty.Length];
		leftTotalBuff = LuaUtil.getBattleAttribute(left);

		float[] rightTotalBuff = new float[rightData.BattleProperty.Length];
		rightTotalBuff = LuaUtil.getBattleAttribute(right);

		float leftBattleProperty = (float)left.BattleBuff[0] + leftTotalBuff[0];
		float rightBattleProperty = (float)right.BattleBuff[0] + rightTotalBuff[0];


		if (leftBattleProperty == rightBattleProperty)
		{
			return 0;
		}

		if (leftBattleProperty < rightBattleProperty)
		{
			return 1;
		}

		return -1;
	}

	/// <summary>
	/// Same descending order on defence, using BattleBuff[1] plus attribute index 1. Ties go to the
	/// larger element value at the dungeon's 1-based Attribute; e.g. Attribute 2 reads index 1 of
	/// ElementBuff and ElementProperty.
	/// </summary>
	int sortBySpaceAndDefend(com.model.thrift.game.DHero left, com.model.thrift.game.DHero right)
	{
		com.model.bean.game.spec.IHero leftData = FennoDexApplication.getSpecItem<com.model.bean.game.spec.IHero>(left.RefId);
		com.model.bean.game.spec.IHero rightData = FennoDexApplication.getSpecItem<com.model.bean.game.spec.IHero>(right.RefId);

		float[] leftTotalBuff = new float[leftData.BattleProperty.Length];
		leftTotalBuff = LuaUtil.getBattleAttribute(left);

		float[] rightTotalBuff = new float[rightData.BattleProperty.Length];
		rightTotalBuff = LuaUtil.getBattleAttribute(right);

		float leftBattleProperty = (float)left.BattleBuff[1] + leftTotalBuff[1];
		float rightBattleProperty = (float)right.BattleBuff[1] + rightTotalBuff[1];


		if (leftBattleProperty == rightBattleProperty)
		{
			int leftElement = left.ElementBuff[dungeonInfo.Attribute - 1] + leftData.ElementProperty[dungeonInfo.Attribute - 1];
			int rightElement = right.ElementBuff[dungeonInfo.Attribute - 1] + rightData.ElementProperty[dungeonInfo.Attribute - 1];
			if(leftElement == rightElement)
			{
				return 0;
			}
			if (leftElement < rightElement)
			{
				return 1;
			}
			return -1;
		}

		if (leftBattleProperty < rightBattleProperty)
		{
			return 1;
		}

		return -1;
	}
		

	/// <summary>
	/// Empties the buckets, clears the selection state, then refills and re-sorts them from
	/// heroList the way sort does. It does not re-read HeroList, dungeon or dungeonInfo.
	/// </summary>
	void resetParam()
	{
		for (int i1 = 0; i1 < 3; i1++)
		{
			param[i1].heroList.Clear();
			param[i1].selectedHero = null;
			param[i1].index = 0;
			param[i1].battleProperty = 0f;
			param[i1].isUpdate = true;
			param[i1].space = 0;
		}

		foreach (com.model.thrift.game.DHero data in this.heroList)
		{
			com.model.bean.game.spec.IHero itemData = FennoDexApplication.getSpecItem<com.model.bean.game.spec.IHero>(data.RefId);

			switch (itemData.Job)
			{
			case 1:
				if (data.DungeonId.Equals(string.Empty))
				{
					param[0].heroList.Add(data);
				}
				break;
			case 2:
				if (data.DungeonId.Equals(string.Empty))
				{
					param[1].heroList.Add(data);
				}
				break;
			case 3:
				if (data.DungeonId.Equals(string.Empty))
				{
					param[2].heroList.Add(data);
				}
				break;
			default:
				break;
			}
		}

		param[0].heroList.Sort(sortBySpaceAndDefend);
		param[1].heroList.Sort(sortBySpaceAndPower);	
		param[2].heroList.Sort(sortBySpaceAndPower);

	}

	/// <summary>
	/// Merges the returned hero list, profile and dungeon into player data, then hands the updated
	/// dungeon to the DungeonController for its layer under the home root.
	/// </summary>
	private void handleHttpMessage(IRequest req)
	{
		com.message.thrift.city.MDungeonOperation response = MessageUtil.getResponseData(req) as com.message.thrift.city.MDungeonOperation;

		K0Util.instance.updatePlayerDataList("HeroList", response.ResHeroList);
		K0Util.instance.updatePlayerData(response.ResPlayerProfile);
		com.model.thrift.game.DDungeon dungeonData = K0Util.instance.updatePlayerData("DungeonList", response.ResDungeon) as com.model.thrift.game.DDungeon;

		GameObject currentHomeRoot = FennoDexApplication.Instance.Variables["HomeRoot"] as GameObject;
		HomeController currentCtrl = currentHomeRoot.GetComponent<HomeController>();
		DungeonController dungeonCtrl = currentCtrl.underTable[dungeonData.Layer];
		dungeonCtrl.setData(dungeonData);
		// monsterTable is read at keys 1 through Count; each monster gets the new dungeon and a
		// refreshed top bubble.
		for (int i = 0; i < currentCtrl.underTable[dungeonData.Layer].monsterTable.Count; ++i)
		{
			currentCtrl.underTable[dungeonData.Layer].monsterTable[i + 1].dungeonData = dungeonData;
			currentCtrl.underTable[dungeonData.Layer].monsterTable[i + 1].SetTopBubble();
		}
		uiRootCtrl.dungeonInfo(response.ResDungeon);

		K0Util.instance.checkMessageExtension(response);
		UIManager.waiting.hide();
	}
		

}
