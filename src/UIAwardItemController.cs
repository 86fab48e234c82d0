/*
 * Renders one reward slot in one of two layouts, the simple resource layout (resItem) or the
 * hero/equipment layout (heroAndEquipItem), depending on which init override the base
 * UIGameItemController invokes. Each branch reads the inherited itemName and itemNum. The hero,
 * equipment, medica, gem, prop and food branches look the id up in FennoDexApplication spec tables
 * and build the icon, count, star and quality sprites from the result. A 'c' prefix on hero and
 * equipment ids, or an 'f-' prefix on food ids, is stripped before lookup and turns extra markers
 * on. The head texture assigned for heroes is destroyed in OnDestroy.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using FennoDex.Action;
using FennoDex.Network.Http.Request;
using FennoDex.Network.Http;
using LitJson;
using FennoDex.Util;
using FennoDex.Application;
using com.model.bean.game.spec;
public class UIAwardItemController : UIGameItemController {
	public GameObject resItem;
	public UISprite resIconSprite;
	public UILabel resItemNum;
	//用于查找item配置文件
	public StringCollection textureNames;
	// 显示英雄或者装备的物品
	public GameObject heroAndEquipItem;
	public GameObject clipSprite;
	public UISprite equipIconSprite;
	public UISprite kingEquipIconSprite;
	public UILabel ItemNumLabel;
	public Transform starsTrans;
	public UISprite qualityFrame;
	public UISprite qualityBK;
	public UITexture headTex;
	public UIAtlas medicaAtlas;
	public UIAtlas gemAtlas;
	public UIAtlas propAtlas;
	public UIAtlas foodAtlas;
	public GameObject tipTarget;
	public GameObject wenzi;
	public GameObject kingequip;
	public GameObject foodBookIcon;
	public UISprite kuang1;
	private bool initWenzi=false;
	/// <summary>
	/// Runs once after init. wenzi becomes visible only if inintWenzi was called before this point,
	/// so a later call to inintWenzi updates the text but leaves visibility unchanged.
	/// </summary>
	private void Start()
	{
		UITipsController.attachTip(tipTarget,itemName,TipOrientation.TO_RT);
		if(wenzi!=null)
			wenzi.SetActive(initWenzi);
	}
	/// <summary>
	/// Flags the label to be shown at Start and copies the inherited itemStrName into wenzi's
	/// UILabel. Unlike Start, this path needs wenzi to be assigned.
	/// </summary>
	public void inintWenzi()
	{
		initWenzi=true;
		wenzi.GetComponent<UILabel>().text=itemStrName;
	}
	/// <summary>
	/// headTex.mainTexture is assigned by initHero. It is destroyed and the reference cleared
	/// before the base cleanup, so the texture object does not outlive this item.
	/// </summary>
	protected void OnDestroy() {
		if (headTex.mainTexture != null) {
			GameObject.Destroy(headTex.mainTexture);
			headTex.mainTexture=null;
		}
		base.OnDestroy();
	}

	protected override void initResItem ()
	{
		resItem.SetActive(true);
		kuang1.gameObject.SetActive(false);
		heroAndEquipItem.SetActive(false);
		// The sprite name comes from textureNames keyed by itemName. When no sprite name is found,
		// the icon and count keep their previous values.
		string spritename=textureNames.getValue(itemName);
		if(!spritename.Equals(string.Empty))
		{
			resIconSprite.spriteName=spritename;
			resItemNum.text="X"+itemNum.ToString();
		}
	}

	protected override void initEquip ()
	{
		resItem.SetActive(false);
		heroAndEquipItem.SetActive(true);
		equipIconSprite.gameObject.SetActive(true);
		headTex.gameObject.SetActive(false);
		kingequip.SetActive(true);
		String id=itemName;
		// An id beginning with 'c' shows clipSprite instead of the stars and loses its first two
		// characters before lookup, e.g. 'c-E01' is looked up as 'E01'.
		if (id.StartsWith("c")) {
			clipSprite.gameObject.SetActive(true);
			id = id.Substring(2);
			starsTrans.gameObject.SetActive(false);
		} else {
			starsTrans.gameObject.SetActive(true);
			clipSprite.gameObject.SetActive(false);
		}

		// Linear scan of the equipment spec keys. When the id is absent nothing below runs, so the
		// icon, count, stars and quality keep whatever state they already had.
		Dictionary<String,System.Object>.KeyCollection keyCol=FennoDexApplication.getSpecKeys<com.model.bean.game.spec.IEquip>();
		bool key=false;
		foreach(String item in keyCol)
		{
			if(item.Equals(id))
			{
				key=true;
				break;
			}
		}
		if(key)
		{
			com.model.bean.game.spec.IEquip equip = FennoDexApplication.getSpecItem<IEquip> (id);
			// EquipType 2 switches to kingEquipIconSprite and hides the parent of qualityBK. Any
			// other type uses equipIconSprite with that parent shown.
			if(equip.EquipType==2)
			{
				equipIconSprite.gameObject.SetActive(false);
				kingEquipIconSprite.gameObject.SetActive(true);
				kingEquipIconSprite.spriteName=equip.Icon;
				qualityBK.transform.parent.gameObject.SetActive(false);
			}
			else
			{
				equipIconSprite.spriteName=equip.Icon;
				qualityBK.transform.parent.gameObject.SetActive(true);
			}

			// A count of zero hides the number label. Any other count is shown as 'X' followed by
			// the number, e.g. 3 gives 'X3'.
			if(itemNum==0)
			{
				ItemNumLabel.gameObject.SetActive(false);
			}
			else
			{
				ItemNumLabel.text = "X" + itemNum.ToString();
			}
			// starsTrans holds children named '1' to '5', and those numbered up to equip.Star are
			// shown. With Star 3, stars 1–3 are shown and 4 and 5 are hidden.
			for (int i = 1; i <= 5; i++) {
				if (i <= equip.Star) {
					starsTrans.FindChild (i.ToString()).gameObject.SetActive (true);
				} else {
					starsTrans.FindChild(i.ToString()).gameObject.SetActive(false);
				}
			}
			// The frame and backdrop sprite names are the prefixes plus the quality number, e.g.
			// quality 2 gives 'pinzhik2' and 'pinzhidi2'.
			qualityFrame.spriteName = "pinzhik"+equip.Quality.ToString();
			qualityBK.spriteName="pinzhidi" + equip.Quality.ToString();
		}
	}

	/// <summary>
	/// Follows the same layout path as initEquip, but the icon is a generated head texture on
	/// headTex and the kingequip marker is hidden.
	/// </summary>
	protected override void initHero ()
	{
		resItem.SetActive(false);
		heroAndEquipItem.SetActive(true);
		equipIconSprite.gameObject.SetActive (false);
		kingequip.SetActive(false);
		String id=itemName;
		if (id.StartsWith("c")) {
			clipSprite.gameObject.SetActive(true);
			id = id.Substring(2);
			starsTrans.gameObject.SetActive(false);
		} else {
			clipSprite.gameObject.SetActive(false);
			starsTrans.gameObject.SetActive(true);
		}
		Dictionary<String,System.Object>.KeyCollection keyCol=FennoDexApplication.getSpecKeys<com.model.bean.game.spec.IHero>();
		bool key=false;
		foreach(String item in keyCol)
		{
			if(item.Equals(id))
			{
				key=true;
				break;
			}
		}
		if(key)
		{
			equipIconSprite.gameObject.SetActive(false);
			headTex.gameObject.SetActive (true);
			com.model.bean.game.spec.IHero hero = FennoDexApplication.getSpecItem<IHero> (id);
			// This is the texture that OnDestroy destroys.
			headTex.mainTexture = UIHeroController.generateHeroHeadTexture (hero, true, UIRoleController.CS_HERO_HEAD);
			if(itemNum==0)
			{
				ItemNumLabel.gameObject.SetActive(false);
			}
			else
			{
				ItemNumLabel.text = "X" + itemNum.ToString();
			}
			for (int i = 1; i <= 5; i++) {
				if (i <= hero.Star) {
					starsTrans.FindChild (i.ToString()).gameObject.SetActive (true);
				} else {
					starsTrans.FindChild(i.ToString()).gameObject.SetActive(false);
				}
			}
			qualityFrame.spriteName = "pinzhik"+hero.Quality.ToString();
			qualityBK.spriteName="pinzhidi" + hero.Quality.ToString();
		}
	}
	protected override void initMedica ()
	{
		resItem.SetActive(true);
		kuang1.gameObject.SetActive(false);
		heroAndEquipItem.SetActive(false);
		kingequip.SetActive(false);
		String id=itemName;
		IMedica medicaInfo = FennoDexApplication.getSpecItem<IMedica>(id);
		// The atlas is switched before spriteName is set, so the name is resolved in the medica
		// atlas rather than in whichever atlas the sprite used last.
		resIconSprite.atlas=medicaAtlas;
		
		resIconSprite.spriteName=medicaInfo.Icon;
		resItemNum.text="X"+itemNum.ToString();
	}
	protected override void initGem ()
	{
		resItem.SetActive(true);
		kuang1.gameObject.SetActive(false);
		heroAndEquipItem.SetActive(false);
		kingequip.SetActive(false);
		String id=itemName;
		IGem gemInfo = FennoDexApplication.getSpecItem<IGem>(id);
		resIconSprite.atlas=gemAtlas;
		
		resIconSprite.spriteName=gemInfo.Icon;
		resItemNum.text="X"+itemNum.ToString();
	}
	protected override void initProp ()
	{
		resItem.SetActive(true);
		kuang1.gameObject.SetActive(false);
		heroAndEquipItem.SetActive(false);
		kingequip.SetActive(false);
		String id=itemName;
		IProp propInfo = FennoDexApplication.getSpecItem<IProp>(id);
		resIconSprite.atlas=propAtlas;
		
		resIconSprite.spriteName=propInfo.Icon;
		resItemNum.text="X"+itemNum.ToString();
	}
	protected override void initFood ()
	{
		resItem.SetActive(true);
		heroAndEquipItem.SetActive(false);
		kingequip.SetActive(false);
		String id=itemName;
		// A food id starting with 'f-' shows foodBookIcon, hides the kuang1 frame and drops the
		// prefix, e.g. 'f-F10' is looked up as 'F10'. Otherwise kuang1 is shown as a quality
		// frame.
		if(id.StartsWith("f-"))
		{
			kuang1.gameObject.SetActive(false);
			foodBookIcon.SetActive(true);
			id=id.Substring(2);
		}
		else
		{
			kuang1.gameObject.SetActive(true);
			foodBookIcon.SetActive(false);
		}
		IFood foodInfo = FennoDexApplication.getSpecItem<IFood>(id);
		resIconSprite.atlas=foodAtlas;
		
		resIconSprite.spriteName=foodInfo.Icon;
		// kuang1 receives the quality frame name in both branches, even though it is hidden in the
		// 'f-' case.
		kuang1.spriteName="pinzhik" + foodInfo.Quality.ToString();
		resItemNum.text="X"+itemNum.ToString();
	}
}
