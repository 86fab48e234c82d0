/*
 * Draws one hero entry in the smelt hero list and handles its selection. InitItem unpacks the
 * hero, the owning UISmeltHeroListController and the index from a dictionary, fills labels and
 * sprites from the hero and its spec data, and spawns a posed model that renders with the owner's
 * camera. onSelectSmeltHero adds or removes the hero's RefId in the owner's selectTable and then
 * has the owner refresh its selection state.
 */
using System.Collections.Generic;
using UnityEngine;
using ICSharpCode.SharpZipLib.Zip;

using com.model.thrift.game;
using com.model.bean.game.spec;

using FennoDex.Application;
using FennoDex.Util;



public class UIHeroListItemWithSmeltController : UIController
{
	public UIHeroListItemWithSmeltController()
	{
	}

	public Object roleRoot;
	public Transform avatorAnchor;
	public UILabel name;
	public UILabel level;
	public UILabel qhLv;

	public UISprite quality;
	public UISprite qualityBackground;
	public UISprite jobSprite;
	public Transform starRoot;
	/// <summary>
	/// Holds one label per property type, filled by index in InitItem.
	/// </summary>
	public UILabel[] battlePropretyLabels = new UILabel[(int)com.model.bean.game.spec.PropertyType.PT_MAX];
	public UISprite giftIcon;
    public GameObject markObj;
	protected LitJson.JsonData str;

    public Transform battleFight;

	public DHero heroData { get; set; }
    protected IHero heroInfo;
    public UISmeltHeroListController uiRootCtrl { get; set; }
    public int index { get; set; }
		
	public virtual void InitItem(object param)
	{
		Dictionary<string, object> dictionary = param as Dictionary<string, object>; 
	
		heroData = dictionary["HeroData"] as DHero;
        uiRootCtrl = dictionary["UICtrl"] as UISmeltHeroListController;
        index = (int)dictionary["index"];
		
		str = FennoDexApplication.Instance.Config["string"] as LitJson.JsonData;

        float[] battleProps = LuaUtil.getBattleAttribute(heroData, string.Empty);
		// Every label up to PT_MAX must be assigned, and getBattleAttribute must return at least
		// that many values.
		for (int i = 0; i < (int)PropertyType.PT_MAX; ++i)
		{
            battlePropretyLabels[i].text = battleProps[i].ToString("F0");
		}

		heroInfo = FennoDexApplication.getSpecItem<IHero>(heroData.RefId);
		
		name.text = FennoDex.Util.JsonUtil.getString("ui.hero.name." + heroData.RefId);
		level.text = heroData.Level.ToString();
        if (heroData.QhLevel == 0)
        {
            qhLv.text = string.Empty;
        }
        else
        {
            qhLv.text = "+" + heroData.QhLevel.ToString();
        }
		quality.spriteName = "pinzhik" + heroInfo.Quality.ToString();
		qualityBackground.spriteName = "pinzhidi" + heroInfo.Quality.ToString();

        if (heroInfo.Job == (int)HeroJob.HJ_WARRIOR)
        {
            jobSprite.spriteName = "zhanshi1";
        }
        else if (heroInfo.Job == (int)HeroJob.HJ_ARMY)
        {
            jobSprite.spriteName = "fashi1";
        }
        else if (heroInfo.Job == (int)HeroJob.HJ_PROIEST)
        {
            jobSprite.spriteName = "mushi1";
        }


		// Stars are children named "xing-1" to "xing-5". The first Star of them are shown and the
		// rest are hidden.
		int starNumber = heroData.Star;
		for (int i = 1; i <= 5; ++i)
		{
			if (i <= starNumber)
			{
                starRoot.FindChild("xing-" + i.ToString()).gameObject.SetActive(true);
			}
            else
            {
                starRoot.FindChild("xing-" + i.ToString()).gameObject.SetActive(false);
            }
		}

        // Digits are placed right to left: child "1" gets the last digit. Example: FightForce 1234
        // sets children 1 to 4 to "zl4", "zl3", "zl2" and "zl1". Children beyond the digit count
        // keep their old sprite.
        string fightForceString = heroData.FightForce.ToString();
        for (int i = 0; i < battleFight.childCount; ++i)
        {
            if (i < fightForceString.Length)
            {
                Transform numSprite = battleFight.FindChild((i + 1).ToString());
                numSprite.gameObject.GetComponent<UISprite>().spriteName = "zl" + fightForceString.Substring(fightForceString.Length -1 - i, 1);
            }
        }
		
		IDungeon giftSpecData = FennoDexApplication.getSpecItem<IDungeon>(heroInfo.Gift);
		
		giftIcon.spriteName = "ui-icon-buff-" + heroInfo.ElementMain.ToString();
		
		GameObject model = Instantiate(roleRoot) as GameObject;
		LuaUtil.initGameObject(model, avatorAnchor, null);
		
		UIHeroController controller = model.GetComponent<UIHeroController>();
		controller.refCameraTrans = uiRootCtrl.viewCamera;
		controller.setData(heroData);
		controller.setBaseAnimation("idle", 1.0f);
        controller.turnRight();
	}
	
	/// <summary>
	/// Selection is keyed by RefId, so heroes sharing a RefId share one entry. At most four entries
	/// are allowed; a fifth pick unchecks this item's mark toggle and leaves the table unchanged.
	/// </summary>
	public void onSelectSmeltHero()
	{
        Dictionary<string, int> selt = uiRootCtrl.selectTable;

		if (selt.ContainsKey(heroData.RefId))
		{
            selt.Remove(heroData.RefId);
			uiRootCtrl.setSeletSate();
		}
		else
		{
            if (selt.Count >= 4)
            {
                markObj.GetComponent<UIToggle>().value = false;
                return;
            }

            selt.Add(heroData.RefId, 1);
            uiRootCtrl.setSeletSate();
		}
	}
}
