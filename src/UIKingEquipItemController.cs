/*
 * InitItem turns an equipment ref id into its spec, shows the two-piece or five-piece suit effect
 * based on how many pieces of that suit the kingdom wears, and sets the icon sprite. An unknown id
 * returns early and leaves the effects and icon unchanged.
 */
using UnityEngine;
using FennoDex.Util;
using com.model.bean.game.spec;
using com.model.thrift.game;
using FennoDex.Application;
using System.Collections.Generic;

public class UIKingEquipItemController : UIItemController
{

	public IEquip equipSpec {
		get;
		private set;
	}

	public UISprite uiEquipicon;

	public GameObject twoEffect;
	public GameObject fiveEffect;

	public override void InitItem (object param)
	{
		string refId = (string) param;
		
		equipSpec = FennoDexApplication.getSpecItem<IEquip>(refId);
		if(equipSpec == null) return;

		DKingdom kingDom = FennoDexApplication.Instance.Variables["DKingdom"]as DKingdom;
		Dictionary<string,string> haveSuitsDic = K0Util.getKingSuit (kingDom);

		if(haveSuitsDic.ContainsKey (equipSpec.SuitId)){
			string[] haveSuitIds = haveSuitsDic [equipSpec.SuitId].Split(',');

			// Two to four worn pieces show the two-piece effect, exactly five show the five-piece
			// effect, and any other count shows neither.
			if(haveSuitIds.Length >= 2 && haveSuitIds.Length < 5){
				twoEffect.SetActive (true);
				fiveEffect.SetActive(false);
			}else if(haveSuitIds.Length == 5){
				twoEffect.SetActive (false);
				fiveEffect.SetActive (true);
			}else{
				twoEffect.SetActive (false);
				fiveEffect.SetActive (false);
			}
		}else{
			twoEffect.SetActive (false);
			fiveEffect.SetActive (false);
		}

		uiEquipicon.spriteName = equipSpec.Icon;
		
	}
	
}
