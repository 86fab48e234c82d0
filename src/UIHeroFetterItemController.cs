/*
 * Fills one row describing a hero fetter: the names of its required heroes, its first non-zero
 * property bonus, its first non-zero attribute bonus and its title. Each of these starts with an
 * NGUI colour tag. Ownership of each required hero is checked against the hero list of the current
 * home.
 */
using com.model.bean.game.spec;
using FennoDex.Application;
using FennoDex.Util;
using LitJson;
using UnityEngine;
using System.Collections.Generic;
using com.model.thrift.game;
/// <summary>
/// 伙伴羁绊item
/// </summary>
public class UIHeroFetterItemController : UIController {

	public UILabel fetterName;
	public UILabel propertyAdd;
	public UILabel attributeAdd;
    public UILabel fetterHeros;

    public GameObject kuang;
	
	public void setData (IHeroFetter heroFetterSpec, bool s) {
        
        JsonData str = FennoDexApplication.Instance.Config["string"] as JsonData;

		propertyAdd.gameObject.SetActive(false);
		attributeAdd.gameObject.SetActive(false);
        string info = string.Empty;
        string fetterColor = string.Empty;
        string property = "[1eff00]";
        string attribute = "[1eff00]";

        kuang.SetActive(true);
        List<DHero> heroList = HomeController.getHeroList((bool)FennoDexApplication.Instance.Variables["isFriendHome"]);
        for (int i = 0; i < heroFetterSpec.FetterHero.Length; i++) {
            if (heroFetterSpec.FetterHero[i] != "null" && heroFetterSpec.FetterHero[i] != "") {

                // A required hero counts as present when the home's hero list holds a hero with
                // that RefId. A missing hero with s set still uses [1eff00]. With s unset, a
                // missing hero switches the name, bonuses and title to [5d4f46] and hides kuang,
                // and they stay that way for the rest of the loop even if later heroes are owned.
                if (LuaUtil.getValueWithIdFromList(heroList, "RefId", heroFetterSpec.FetterHero[i]) != null) {
                    fetterColor = "[1eff00]";
                }
                else {
                    if (s) {
                        fetterColor = "[1eff00]";
                        property = "[1eff00]";
                        attribute = "[1eff00]";
                        kuang.SetActive(true);
                    }
                    else {
                        fetterColor = "[5d4f46]";
                        property = "[5d4f46]";
                        attribute = "[5d4f46]";
                        kuang.SetActive(false);
                    }
                }
                info = info + fetterColor + JsonUtil.getString("ui.hero.name." + heroFetterSpec.FetterHero[i]) + "  ";
            }
        }

		// Only the first non-zero bonus is shown, and if all are zero the label stays hidden. P0
		// prints a fraction as a whole percent, so 0.15 shows as 15%.
		for (int i =0;i<heroFetterSpec.HeroPropertyAdd.Length;i++) {
			if (heroFetterSpec.HeroPropertyAdd[i] != 0 ) {
				propertyAdd.gameObject.SetActive(true);
				propertyAdd.text = property + JsonUtil.getString("ui.commom.attribute." + (i+1)) + "+"+ heroFetterSpec.HeroPropertyAdd[i].ToString("P0") ;
				break;
			}
		}
		
		for (int i =0;i<heroFetterSpec.HeroAttributeAdd.Length;i++) {
			if (heroFetterSpec.HeroAttributeAdd[i] != 0 ) {
				attributeAdd.gameObject.SetActive(true);
				attributeAdd.text = attribute + JsonUtil.getString("ui.common.element." + (i+1)) + "+"+ heroFetterSpec.HeroAttributeAdd[i].ToString("F0") ;
				break;
			}
		}
        // Names are joined with two trailing spaces each; this trims one, leaving a single
        // trailing space.
        if (info.EndsWith("  ")) {
            info = info.Substring(0, info.Length - 1);
        }
        fetterHeros.text = info;
		fetterName.text = attribute + JsonUtil.getString("ui.hero." + heroFetterSpec.Id) ;
	}
}
