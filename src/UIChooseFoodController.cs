using System.Collections.Generic;
using UnityEngine;
using FennoDex.Application;
using FennoDex.Util;
using com.model.thrift.game;
using com.model.bean.game.spec;

/// <summary>
/// Food picker opened with a "FoodType" (HeroFood, EnemyFood, PassiveSkillFood or GuardianFood)
/// and, from the combat preparation, the "UsedFoods" already chosen there. It lists the owned foods
/// that carry the effect of that type, each with the count still free. A row opens the food detail,
/// whose use button hands the food id to this screen's uiEvent, the opener's callback.
/// </summary>
public class UIChooseFoodController : UIController
{
	/// <summary>
	/// Row prefab, holding a UIChooseFoodItemController.
	/// </summary>
	public GameObject foodItemPrefab;

	/// <summary>
	/// Grid the rows are placed in.
	/// </summary>
	public Transform foodGrid;

	/// <summary>
	/// The requested food type, passed on to the food detail.
	/// </summary>
	public string foodType { get; private set; }

	/// <summary>
	/// param is a dictionary with "FoodType" and an optional "UsedFoods" (food id to count).
	/// </summary>
	public override void init(object param)
	{
		Dictionary<string, object> paramDic = param as Dictionary<string, object>;
		foodType = (string)paramDic["FoodType"];

		Dictionary<string, int> usedFoods = null;
		if (paramDic.ContainsKey("UsedFoods"))
		{
			usedFoods = paramDic["UsedFoods"] as Dictionary<string, int>;
		}

		// Counts are summed per food id in the order the foods are first met, so a food held in
		// several entries makes one row.
		List<string> foodIds = new List<string>();
		Dictionary<string, int> foodNums = new Dictionary<string, int>();
		List<DFood> foodList = FennoDexApplication.Instance.Variables["FoodList"] as List<DFood>;
		foreach (DFood food in foodList)
		{
			if (!foodNums.ContainsKey(food.RefId))
			{
				foodIds.Add(food.RefId);
				foodNums.Add(food.RefId, 0);
			}
			foodNums[food.RefId] += food.FoodNum;
		}

		int index = 0;
		foreach (string foodId in foodIds)
		{
			IFood foodSpec = FennoDexApplication.getSpecItem<IFood>(foodId);
			if (foodSpec == null || !hasEffect(foodSpec))
			{
				continue;
			}
			// Foods already chosen on the calling screen are not free any more, e.g. 3 owned with
			// 1 in use leaves 2; a food with none left is not listed.
			int foodNum = foodNums[foodId];
			if (usedFoods != null && usedFoods.ContainsKey(foodId))
			{
				foodNum -= usedFoods[foodId];
			}
			if (foodNum <= 0)
			{
				continue;
			}

			index++;
			GameObject go = Instantiate(foodItemPrefab) as GameObject;
			go.initGameObject(foodGrid, index.ToString());
			UIChooseFoodItemController itemCtrl = go.GetComponent<UIChooseFoodItemController>();
			itemCtrl.uiRoot = this;
			itemCtrl.InitItem(foodId + "X" + foodNum);
		}
		foodGrid.GetComponent<UIGrid>().Reposition();
	}

	/// <summary>
	/// Whether the food has the effect the food detail shows for foodType: a hero buff, a monster
	/// buff, a team buff or guardian satiation.
	/// </summary>
	private bool hasEffect(IFood foodSpec)
	{
		if (foodType.Equals("HeroFood"))
		{
			if (foodSpec.HeroBuff == null)
			{
				return false;
			}
			foreach (string buff in foodSpec.HeroBuff)
			{
				if (!string.IsNullOrEmpty(buff) && !buff.Equals("null"))
				{
					return true;
				}
			}
			return false;
		}
		else if (foodType.Equals("EnemyFood"))
		{
			return !string.IsNullOrEmpty(foodSpec.MonsterBuff);
		}
		else if (foodType.Equals("PassiveSkillFood"))
		{
			return foodSpec.TeamBuff != 0f;
		}
		else if (foodType.Equals("GuardianFood"))
		{
			return foodSpec.GuardianSatiation != 0;
		}
		return false;
	}
}
