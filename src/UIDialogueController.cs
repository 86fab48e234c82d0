/*
 * Shows one dialogue line: the speaker's name and portrait on the left or right side, plus the
 * text, all looked up through JsonUtil.getString. init records the side in isVer and then runs
 * both portrait helpers. setHeroTex handles ids starting "king" or "hero-", setMonsterTex handles
 * ids starting "m-", and any other id is used as a sprite name. Each helper destroys and clears
 * only its own generated textures before drawing.
 */
using UnityEngine;
using System;
using FennoDex.Util;
using FennoDex.Cache;
using com.model.bean.game.spec;
using FennoDex.Application;
using com.model.thrift.game;
using FennoDex.Log;
using Logger = FennoDex.Log.Logger;

public class UIDialogueController : UIController {

	public UILabel headName_l;
	public UISprite headSprite_l;
	public UILabel headName_r;
	public UISprite headSprite_r;
	public UILabel content;

	public UITexture headTex_l;
	public UITexture headTex_r;
	public UITexture headTex_Hero_r;
	public UITexture headTex_Monster_l;

	/// <summary>
	/// Side flag copied in init; both portrait helpers read it, so they must run after init sets
	/// it.
	/// </summary>
	int isVer;

	public void init(string content,string roleId,string roleName, int isLeft)
	{
		var config = FennoDexApplication.Instance.Config["string"] as LitJson.JsonData;

		isVer = isLeft;

		// Only 1 means left; any other value selects the right side.
		if(isLeft == 1)
		{
			headName_l.gameObject.SetActive(true);
			headName_l.transform.parent.gameObject.SetActive(true);

			headSprite_r.gameObject.SetActive(false);
			headTex_r.gameObject.SetActive(false);
			headName_r.gameObject.SetActive(false);
			headName_r.transform.parent.gameObject.SetActive(false);


			headName_l.text = JsonUtil.getString(roleName);
			// Calling both helpers lets each one claim the ids it knows. The order differs by side
			// but does not change the result, because setHeroTex frees only headTex_Hero_r and
			// headTex_l, while setMonsterTex frees only headTex_Monster_l and headTex_r.
			setHeroTex(roleId);
			setMonsterTex(roleId);
		}
		else
		{
			headName_r.gameObject.SetActive(true);
			headName_r.transform.parent.gameObject.SetActive(true);

			headSprite_l.gameObject.SetActive(false);
			headTex_l.gameObject.SetActive(false);
			headName_l.gameObject.SetActive(false);
			headName_l.transform.parent.gameObject.SetActive(false);
			
			headName_r.text = JsonUtil.getString(roleName);
			setMonsterTex(roleId);
			setHeroTex(roleId);
		}
		this.content.text = JsonUtil.getString(content);

	}

	void setHeroTex(string heroName)
	{
		Logger.i("hero head icon : " + heroName);
		if(headTex_Hero_r.mainTexture != null)
		{
			Destroy(headTex_Hero_r.mainTexture);
			headTex_Hero_r.mainTexture = null;
		}
		if(headTex_l.mainTexture != null) 
		{
			Destroy(headTex_l.mainTexture);
			headTex_l.mainTexture = null;
		}

		// A "king" id always draws on the left texture, whatever isVer is, and only when DKingdom
		// is present; the kingdom name then replaces the left name set in init.
		if(heroName.StartsWith("king"))
		{
			headSprite_l.gameObject.SetActive(false); 
			headTex_l.gameObject.SetActive(true);
			if(FennoDexApplication.Instance.Variables.ContainsKey("DKingdom"))
			{
				DKingdom kingData = FennoDexApplication.Instance.Variables["DKingdom"] as DKingdom;

				headTex_l.mainTexture =  UIKingdomController.generateKingHeadTexture(kingData,true,UIRoleController.CS_HERO_BODY);

				headName_l.text = kingData.Name;
			}
		}
		else if(heroName.StartsWith("hero-"))	//注意代码里面可能会有hero_id
		{
			
			
			// Hero ids draw a generated head texture: headTex_l on the left and headTex_Hero_r on
			// the right.
			IHero herospec = FennoDexApplication.getSpecItem<IHero>(heroName);

			if(isVer == 1)
			{
				headSprite_l.gameObject.SetActive(false);
				headTex_l.gameObject.SetActive(true);
				headTex_l.mainTexture =  UIHeroController.generateHeroHeadTexture(herospec,true,UIRoleController.CS_HERO_BODY);
			}
			else
			{
				headSprite_r.gameObject.SetActive(false);
				headTex_Hero_r.gameObject.SetActive(true);
				headTex_Hero_r.mainTexture =  UIHeroController.generateHeroHeadTexture(herospec,false,UIRoleController.CS_HERO_BODY);
			}
			
		}
		
		else if(!heroName.StartsWith("m-"))
		{
			// Any id that is not king, hero- or m- becomes a sprite name. An id like "hero_x"
			// lands here and is shown as a sprite, since setMonsterTex skips ids starting "hero".
			if(isVer == 1)
			{
				headSprite_l.gameObject.SetActive(true);
				headTex_l.gameObject.SetActive(false);
				headSprite_l.spriteName = heroName;
			}
			else
			{
				headSprite_r.gameObject.SetActive(true);
				headTex_r.gameObject.SetActive(false);
				headSprite_r.spriteName = heroName;
			}
		}
		Logger.i("hero head icon end");
	}

	/// <summary>
	/// Handles "m-" ids with generated monster textures; other ids not starting with "hero" or "king"
	/// become sprite names.
	/// </summary>
	void setMonsterTex(string monsterName)
	{
		Logger.i("monster head icon : " + monsterName);
		if(headTex_Monster_l.mainTexture != null)
		{
			Destroy(headTex_Monster_l.mainTexture);
			headTex_Monster_l.mainTexture = null;
		}
		if(headTex_r.mainTexture != null) 
		{
			Destroy(headTex_r.mainTexture);
			headTex_r.mainTexture = null;
		}

		if(monsterName.StartsWith("m-"))	//注意可能会是m_id
		{
			// Left-side monsters use headTex_Monster_l rather than headTex_l, so they do not share
			// a texture slot with hero portraits.
			IMonster monsterSpec = FennoDexApplication.getSpecItem<IMonster>(monsterName);

			if(isVer == 1)
			{
				headSprite_l.gameObject.SetActive(false);
				headTex_Monster_l.gameObject.SetActive(true);
				headTex_Monster_l.mainTexture =  UIMonsterController.generateMonsterTexture(monsterSpec,true,UIRoleController.CS_MONSTER_BODY);
			}
			else
			{
				headSprite_r.gameObject.SetActive(false);
				headTex_r.gameObject.SetActive(true);
				headTex_r.mainTexture =  UIMonsterController.generateMonsterTexture(monsterSpec,false,UIRoleController.CS_MONSTER_BODY);
			}

		}
		else if(!monsterName.StartsWith("hero") && !monsterName.StartsWith("king"))
		{
			// Ids starting "hero" or "king" are left to setHeroTex; for a plain sprite id, both
			// helpers set the same sprite name.
			if(isVer == 1)
			{
				headSprite_l.gameObject.SetActive(true);
				headTex_l.gameObject.SetActive(false);
				headSprite_l.spriteName = monsterName;
			}
			else
			{
				headSprite_r.gameObject.SetActive(true);
				headTex_r.gameObject.SetActive(false);
				headSprite_r.spriteName = monsterName;
			}
		}
		Logger.i("monster head icon end");
	}

	/// <summary>
	/// Frees the generated textures on all portrait fields.
	/// </summary>
	void OnDestroy()
	{
		// The headSprite fields only hold sprite names, so only these four texture fields need
		// destroying.
		if(headTex_Hero_r.mainTexture != null)
		{
			Destroy(headTex_Hero_r.mainTexture);
			headTex_Hero_r.mainTexture = null;
		}

		if(headTex_Monster_l.mainTexture != null)
		{
			Destroy(headTex_Monster_l.mainTexture);
			headTex_Monster_l.mainTexture = null;
		}

		if(headTex_l.mainTexture != null) 
		{
			Destroy(headTex_l.mainTexture);
			headTex_l.mainTexture = null;
		}
		
		if(headTex_r.mainTexture != null) 
		{
			Destroy(headTex_r.mainTexture);
			headTex_r.mainTexture = null;
		}
	}
}
