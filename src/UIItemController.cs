/*
 * Base for item views, with static helpers that read how many of an item the player owns. The
 * amounts come from the shared hero chip, prop and gem lists or from profile resource fields.
 * judgmentNum checks a list of nameXcount needs against those amounts, and getItemNum returns the
 * owned amount for a single name.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using FennoDex.Application;
using FennoDex.Controller;
using FennoDex.Util;
using com.model.thrift.game;

public abstract class UIItemController : NormalController {
	public virtual void InitItem(object param) {

	}

	/// <summary>
	/// Returns true only if every entry containing X is covered. Entries without X are skipped, and
	/// an empty array gives true. E.g., {"r0X100","gem-3X2"} with 250 gold but one gem-3 returns
	/// false at the second entry.
	/// </summary>
	public static bool judgmentNum(string[] needAward){
		long tem = 0;
		bool flag = true;
		for (int i = 0; i < needAward.Length; i++) {
			if(needAward[i].Contains("X")){
				string[] itemData = needAward[i].Split(new char[]{'X'});
				string name = itemData[0];
				// Counts go through int.Parse, so exponent forms such as "1.5E3" throw here.
				int num = int.Parse(itemData[1]);
				if(name.StartsWith("c-hero")){
					var mHeroChipList = FennoDexApplication.Instance.Variables["HeroChipList"] as List<DChip>;
					// Hero chips are looked up without the "c-" prefix; props and gems use the
					// full name as RefId.
					string heroRefId = name.Substring(2);
					var heroChipNow = mHeroChipList.getValueWithIdFromList("RefId", heroRefId) as DChip;
					
					if(heroChipNow == null){
						tem=0;
					}else{
						tem = heroChipNow.ChipNum;	
					}
				}else if(name.StartsWith("prop")){
					var mPropList = FennoDexApplication.Instance.Variables["PropList"] as List<DProp>;
					var prop = mPropList.getValueWithIdFromList("RefId", name) as DProp;
					if(prop == null)
						tem=0;
					else
						tem = prop.PropNum;
				}
				else if (name.StartsWith("gem")){
					var mGemList = FennoDexApplication.Instance.Variables["GemList"] as List<DGem>;
					var gem = mGemList.getValueWithIdFromList("RefId", name) as DGem;
					if(gem == null)
						tem=0;
					else
						tem = gem.GemNum;
				}else if (name.Equals("r0")) {
					var mProfile = HomeController.getPlayerProfile(false);
					tem = mProfile.CurRes[0];
				}else if (name.Equals("r1")) {
					var mProfile = HomeController.getPlayerProfile(false);
					tem = mProfile.CurRes[1];
				}else if(name.Equals("r2")) {
					var mProfile = HomeController.getPlayerProfile(false);
					tem = mProfile.CurRes[2];
				}else if(name.Equals("rg")) {
					var mProfile = HomeController.getPlayerProfile(false);
					tem = mProfile.GuildRes;
				}else if(name.Equals("rp")) {
					var mProfile = HomeController.getPlayerProfile(false);
					tem = mProfile.PvpRes;
				}else if(name.Equals("rk")) {
					var mProfile = HomeController.getPlayerProfile(false);
					tem = mProfile.KingdomRes;
				}else if(name.Equals("heroRes")) {
					var mProfile = HomeController.getPlayerProfile(false);
					tem = mProfile.HeroRes;
				}

				// The first shortfall ends the loop.
				if (tem < num) {
					flag = false;
					break;
				}
			}
		}
		return flag;
	}

	/// <summary>
	/// Same lookup as judgmentNum for a single name; names matching no branch give 0.
	/// </summary>
	private static long getItemNum(string awarldName){
		long tem = 0;
		if(awarldName.StartsWith("c-hero")){
			var mHeroChipList = FennoDexApplication.Instance.Variables["HeroChipList"] as List<DChip>;
			string heroRefId = awarldName.Substring(2);
			var heroChipNow = mHeroChipList.getValueWithIdFromList("RefId", heroRefId) as DChip;
			if(heroChipNow == null){
				tem=0;
			}else{
				tem = heroChipNow.ChipNum;	
			}
		}else if(awarldName.StartsWith("prop")){
			var mPropList = FennoDexApplication.Instance.Variables["PropList"] as List<DProp>;
			var prop = mPropList.getValueWithIdFromList("RefId", awarldName) as DProp;
			if(prop == null)
				tem =0;
			else
				tem = prop.PropNum;
		} else if (awarldName.StartsWith("gem")){
			var mGemList = FennoDexApplication.Instance.Variables["GemList"] as List<DGem>;
			var gem = mGemList.getValueWithIdFromList("RefId", awarldName) as DGem;
			if(gem == null)
				tem = 0;
			else
				tem = gem.GemNum;
		} else if (awarldName.Equals("r0")) {
			var mProfile = HomeController.getPlayerProfile(false);
			tem = mProfile.CurRes[0];
		} else if (awarldName.Equals("r1")) {
			var mProfile = HomeController.getPlayerProfile(false);
			tem = mProfile.CurRes[1];
		} else if(awarldName.Equals("r2")) {
			var mProfile = HomeController.getPlayerProfile(false);
			tem = mProfile.CurRes[2];
		} else if(awarldName.Equals("rg")) {
			var mProfile = HomeController.getPlayerProfile(false);
			tem = mProfile.GuildRes;
		} else if(awarldName.Equals("rp")) {
			var mProfile = HomeController.getPlayerProfile(false);
			tem = mProfile.PvpRes;
		} else if(awarldName.Equals("rk")) {
			var mProfile = HomeController.getPlayerProfile(false);
			tem = mProfile.KingdomRes;
		} else if(awarldName.Equals("heroRes")) {
			var mProfile = HomeController.getPlayerProfile(false);
			tem = mProfile.HeroRes;
		}

		return tem;
	}
}
