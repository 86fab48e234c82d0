/*
 * Fills one food entry in a chooser list from an id string that may carry an "X" and a count,
 * showing the icon, localized name, count and a quality sprite. openFoodDetail then pushes a
 * detail screen with this spec, the reason "EatFood" and the owning chooser's foodType, passing
 * the chooser's uiEvent as the callback.
 */
using System.Collections.Generic;
using FennoDex.Application;
using FennoDex.UI;
using FennoDex.Util;
using LitJson;
using com.model.bean.game.spec;
using UnityEngine;
public class UIChooseFoodItemController : UIItemController
{
    public UISprite foodIcon;
    public UILabel foodName;
    public UILabel foodNumLabel;
    public UISprite foodQuality;
	public IFood foodSpec { get;private set;}
	public UIChooseFoodController uiRoot { get; set; }

    public override void InitItem(object param)
    {
        string paramStr = (string)param;
		int foodNum = 1;
		// An input such as "abcX5" gives id "abc" and count 5; with no X the count stays 1, and
		// any text after a second X is ignored.
		if(paramStr.Contains("X")) {
			string[] arr = paramStr.Split('X');
			paramStr = arr[0];
			foodNum = int.Parse(arr[1]);
		}
        JsonData stringDate = FennoDexApplication.Instance.Config["string"] as JsonData;
        foodSpec = FennoDexApplication.getSpecItem<IFood>(paramStr);
        foodIcon.spriteName = foodSpec.Icon;
        foodName.text = JsonUtil.getString("ui.food.name." + foodSpec.Id);
		foodNumLabel.text = foodNum.ToString();
        foodQuality.spriteName ="pinzhik"+ foodSpec.Quality;
    }

    public void openFoodDetail()
    {
        Dictionary<string, object> dict = new Dictionary<string, object>();
        dict.Add("foodInfo", foodSpec);
		dict.Add("reason", "EatFood");
		// uiRoot must be assigned before this is called, since both foodType and uiEvent are read
		// from it.
		dict.Add("FoodType", uiRoot.foodType);
		UIManager.pushUI("Global", "UIBackpackDetail-food-new", dict, uiRoot.uiEvent);
    }
}
