/*
 * Fills one backpack cell from one of two sources: the inherited itemName for heroes and
 * equipment, or the TBase record in ItemData for medica, gems, props and food. Icon, localized
 * name and count go into the shared IconSprite, ItemName and ItemNum widgets. Names come from
 * JsonUtil.getString with keys of the form 'ui.<kind>.name.<Id>'. Hero cells consult
 * backpackCtrl.haveHeroRefIdList to decide whether the synthesis marker shows. Prop and food cells
 * consult lists stored in FennoDexApplication.Instance.Variables to toggle the logo marker.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using com.model.bean.game.spec;
using FennoDex.Application;
using LitJson;
using FennoDex.Util;
using com.model.thrift.game;
using Thrift.Protocol;

public class UIBackItemController : UIGameItemController {
	public UIBackpackController backpackCtrl 
	{get;set;}
	public UISprite IconSprite;
	public UILabel ItemNum;
	public UILabel ItemName;
	public UISprite pinzhi;
	public UITexture headTex;
	public GameObject kingEquip;
	public GameObject canSynthesis;
	public GameObject logo;
	
	private List<string> logoList = new List<string>();
	
	/// <summary>
	/// Exposes the inherited itemData. The medica, gem, prop and food paths cast it to DMedica,
	/// DGem, DProp or DFood, so it must hold the matching type for those paths.
	/// </summary>
	public TBase ItemData {
		get {return itemData;}
		set {itemData = value;}
	}
	/// <summary>
	/// This property hides the inherited Object.name for references typed as UIBackItemController.
	/// initEquip and initMedica store an id or the chosen name here.
	/// </summary>
	public string name
	{get;set;}
	
	protected void OnDestroy() {
		if (headTex!=null&&headTex.mainTexture != null) {
			GameObject.Destroy(headTex.mainTexture);
			headTex.mainTexture=null;
		}
		base.OnDestroy();
	}

	protected override void initResItem ()
	{
	}
	
	protected override void initHero ()
	{
		// Hero item names carry a two-character prefix that is dropped before lookup, e.g. 'c-H01'
		// becomes 'H01'.
		string id=itemName.Substring(2);
		headTex.gameObject.SetActive (true);
		IHero hero = FennoDexApplication.getSpecItem<IHero> (id);
		headTex.mainTexture = UIHeroController.generateHeroHeadTexture (hero, true, UIRoleController.CS_HERO_HEAD);
		if(itemNum==0)
		{
			ItemNum.gameObject.SetActive(false);
		}
		else
		{
			ItemNum.text = "X" + itemNum.ToString();
		}
			ItemName.text=id;
		
		ItemName.gameObject.SetActive(false);
		// The job icon is the child named 'Sprite' under ItemNum's parent. Job values 1, 2 and 3
		// each pick a sprite, and any other value leaves it unchanged.
		UISprite job = ItemNum.transform.parent.FindChild("Sprite").GetComponent<UISprite>();
		if(hero==null)
			return;
		if(hero.Job==1)
			job.spriteName="zhanshi1";
		else if(hero.Job==2)
			job.spriteName="fashi1";
		else if(hero.Job==3)
			job.spriteName="mushi1";
		pinzhi.spriteName = "pinzhik"+hero.Quality.ToString();
		
		// The synthesis marker shows only when the owned count reaches hero.NeedNum and the hero
		// id is not yet in haveHeroRefIdList. For example, NeedNum 30 with 30 owned and the hero
		// not already held shows it.
		bool isSynthesized=false;
		if(backpackCtrl.haveHeroRefIdList.Contains(id))
			isSynthesized=true;
		if(itemNum>=(hero.NeedNum) && !isSynthesized)
			canSynthesis.SetActive(true);
		else
			canSynthesis.SetActive(false);
	}
	
	protected override void initEquip ()
	{
		string id=itemName;
		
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
		// Equipment not found among the spec keys leaves the cell untouched.
		if(key)
		{
			kingEquip.SetActive(true);
			com.model.bean.game.spec.IEquip equip = FennoDexApplication.getSpecItem<IEquip> (id);
			name=id;
			ItemNum.text="X"+itemNum.ToString();
			IconSprite.spriteName=equip.Icon;
			ItemName.text=itemStrName;
		}
	}
	
	
	protected override void initMedica ()
	{
		DMedica medica = ItemData as DMedica;
		name=worldChooseMedicaName;
		
		IMedica medicaInfo=FennoDexApplication.getSpecItem<IMedica>(medica.RefId);
		
		
		JsonData langSl = FennoDexApplication.Instance.Config ["string"] as JsonData;
		
		ItemName.text=JsonUtil.getString("ui.medica.name."+medicaInfo.Id);
		
		IconSprite.spriteName = medicaInfo.Icon;
		ItemNum.text="X"+medica.MedicaNum.ToString();
	}
	
	protected override void initGem ()
	{
		DGem gem = ItemData as DGem;
		
		IGem gemInfo= FennoDexApplication.getSpecItem<IGem>(gem.RefId);
		
		JsonData langSl = FennoDexApplication.Instance.Config ["string"] as JsonData;
		
		ItemName.text=JsonUtil.getString("ui.gem.name."+gemInfo.Id);
		IconSprite.spriteName = gemInfo.Icon;
		ItemNum.text="X"+gem.GemNum.ToString();
	}
	
	protected override void initProp ()
	{
		JsonData langSl = FennoDexApplication.Instance.Config ["string"] as JsonData;
		DProp prop = ItemData as DProp;
		IProp propInfo= FennoDexApplication.getSpecItem<IProp>(prop.RefId);
		int type = propInfo.Type;
		List<DProp> logoPropList = FennoDexApplication.Instance.Variables["PropList"] as List<DProp> ;
		ItemName.text=JsonUtil.getString("ui.prop.name."+propInfo.Id);
		IconSprite.spriteName = propInfo.Icon;
		ItemNum.text="X"+prop.PropNum.ToString();
		// The logo is updated only for prop type 26 and only when a 'logoPropList' entry exists.
		// In every other case it keeps its previous state.
		if(type==26 && FennoDexApplication.Instance.Variables.ContainsKey("logoPropList"))
		{
			List<string> logoList=FennoDexApplication.Instance.Variables["logoPropList"] as List<string>;
			if(logoList.Contains(propInfo.Id))
			{
				logo.gameObject.SetActive(true);
			}
			else	
			{
				logo.gameObject.SetActive(false);
			}
		}
	}
	
	protected override void initFood ()
	{
		JsonData langSl = FennoDexApplication.Instance.Config ["string"] as JsonData;
		DFood food = ItemData as DFood;
		
		IFood foodInfo = FennoDexApplication.getSpecItem<IFood>(food.RefId);
		ItemName.text=JsonUtil.getString("ui.food.name."+foodInfo.Id);
		pinzhi.spriteName="pinzhik"+foodInfo.Quality.ToString();
		IconSprite.spriteName = foodInfo.Icon;
		ItemNum.text="X"+food.FoodNum.ToString();
		
		// Food whose id is in the 'logoFoodList' variable gets the logo. Without that variable the
		// logo is left as it was.
		if(FennoDexApplication.Instance.Variables.ContainsKey("logoFoodList"))
		{
			List<string> logoList=FennoDexApplication.Instance.Variables["logoFoodList"] as List<string>;
			if(logoList.Contains(foodInfo.Id))
			{
				logo.SetActive(true);
			}
			else	
			{
				logo.SetActive(false);
			}
		}
	}
}
