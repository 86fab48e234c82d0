/*
 * Builds one preview cell for a summonable hero. setData sets the quality frame sprites and a job
 * corner sprite from the hero spec, and keeps the camera, the click type and a lookup of owned
 * hero ids. onReload then builds an avatar from CacheManager out of the spec's equipment and face
 * parts. With the "UIKingDetail-1" click type, the avatar is grayed unless its id is in that
 * lookup. onUnload hands the avatar back to CacheManager. setData must run before a reload, since
 * onReload reads spec, clickType and heroList.
 */
using System.Collections.Generic;
using System.Linq;
using FennoDex.Application;
using FennoDex.Cache;
using FennoDex.Util;
using UnityEngine;
using com.model.bean.game.spec;
using com.model.thrift.game;

public class UIPubHeroSummonPreviewItemController : ReloadableController
{
	public UISprite quilatyKuang;
	public UISprite quilatyDi;
	public UISprite quilatyHua;
	public UISprite quilatyJiao;
	public Transform anchor;

	GameObject avator;

	public RoleAvatorController avatorCtrl
	{
		get;set;
	}
	IHero spec;
	
	string clickType;
	public void setData(IHero param, Transform camera,string type)
	{
		this.spec = param;
		if (spec != null) {
			int id = spec.Quality;
			quilatyKuang.spriteName = "pinzhik" + id;
			quilatyHua.spriteName = "pinzhidi" + id;
			// Quality 3 gives "pinzhik3", "pinzhidi3" and "pinzhik3-1". A job other than 1 to 3
			// leaves the corner sprite as it was.
			quilatyDi.spriteName = "pinzhik" + id + "-1";
			if(spec.Job==1)
			{
				quilatyJiao.spriteName = "zhanshi1";
			}
			else if (spec.Job == 2)
			{
				quilatyJiao.spriteName = "fashi1";
			}
			else if (spec.Job == 3)
			{
				quilatyJiao.spriteName = "mushi1";
			}
		}
		refCameraTrans = camera.transform;
		
		
		DBag dbag = FennoDexApplication.Instance.Variables["DBag"] as DBag;
		// Both bag dictionaries are merged into one lookup. ToDictionary throws if the same id is
		// in both lists.
		var allHero = dbag.DheroList.Concat(dbag.HeroList);
		this.heroList = allHero.ToDictionary(k=>k.Key,e=>e.Value);
		this.clickType = type;
	}
	
	Dictionary<string, string> heroList = new Dictionary<string, string>();
	
	public DHero getHeroData()
	{
		// An empty cell (the soul box bar's unknown hero) has no spec and so no hero.
		if (spec == null)
		{
			return null;
		}
		return LuaUtil.createHero(spec.Id);
	}

	protected override void onReload()
	{
		// The avatar is built only once per load. A null spec, as in an empty cell, builds nothing
		// but is still marked Loaded.
		if (avator == null && spec != null) {
			avator = CacheManager.loadGameObject("Global", "RA");
			if (avator == null)
			{
				// If the cache gives no object, this returns early, so Loaded stays unset.
				return;
			}
			avatorCtrl = avator.GetComponent<RoleAvatorController>();
			avatorCtrl.baseAnimation = "idle";
			avatorCtrl.rate = 1;
			LuaUtil.initGameObject (avator, anchor, "RA");
			avatorCtrl.exchangeLayer(avator,anchor.gameObject.layer);

			List<string> bodyList = new List<string>();
			if (spec != null) {
				string[] equips = spec.Equip;
				if (equips != null) {
					for (int i = 0; i < equips.Length; ++i) {
						string key = equips [i];
						// The literal string "null" marks an empty equipment slot and is skipped.
						if (key != "null") {
							var data = FennoDexApplication.getSpecItem<IEquip> (key);
							foreach (var item in data.ElementId) {
								if (!item.Equals (string.Empty) && !item.Equals ("null")) {
									bodyList.Add (item);
								}
							}
						}
					}
				}
			}
			foreach (string i in spec.Face)
			{
				if (!i.Equals(string.Empty) && !i.Equals("null"))
				{
					bodyList.Add(i);
				}
			}
			avatorCtrl.updateRoleAvator(bodyList);
			avatorCtrl.getComponent("A-MO-1").SetActive(false);
			avatorCtrl.turnRightImpl();
			
			// Only this click type grays heroes missing from the merged lookup. Every other type
			// always shows the avatar in color.
			if(this.clickType.Equals("UIKingDetail-1"))
			{
				if (heroList.ContainsKey(spec.Id))
				{
					avatorCtrl.setAvatorGrayState(false);
				}else{
					avatorCtrl.setAvatorGrayState(true);
				}
			}else{
				avatorCtrl.setAvatorGrayState(false);
			}
		}
		this.Loaded = true;
	}
	
	protected override void onUnload()
	{
		if (avator != null)
		{
			CacheManager.unloadGameObject("Global", avator.name, avator);
			avator = null;
			avatorCtrl = null;
			// Loaded is cleared only when an avatar existed to unload.
			this.Loaded = false;
		}
	}
}
