/*
 * Shows one hero's head texture and localized name in a soul box slot, and keeps the hero data on
 * the item.
 */
using UnityEngine;
using com.model.thrift.game;
using com.model.bean.game.spec;
using FennoDex.UI;
using FennoDex.Controller;
using FennoDex.Event;
using FennoDex.Util;
using FennoDex.Application;
using LitJson;

public class UISoulBoxHeadItemController : UIController
{
	
	public UITexture headTex;
	public UILabel heroName;
	public DHero heroData{get;set;}
	
	public void setData(DHero heroData)
	{
		this.heroData = heroData;
		string refId = heroData.RefId;
		JsonData str = FennoDexApplication.Instance.Config["string"] as JsonData;
		IHero spec_hero = FennoDexApplication.getSpecItem<IHero>(refId);
		// heroData is already stored when the spec lookup fails. In that case the texture and name
		// are left unchanged.
		if (spec_hero == null)
		{
			return;
		}
		headTex.mainTexture = UIHeroController.generateHeroHeadTexture(spec_hero, true, UIRoleController.CS_HERO_HEAD);
		heroName.text = JsonUtil.getString("ui.hero.name."+refId);
	}
}
