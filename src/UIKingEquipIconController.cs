/*
 * Shows one equipment icon with its enhancement level: setInfo stores the DEquip, writes "+N" for
 * a nonzero level (nothing at 0) when the reinforce label is set, and applies the spec's sprite.
 * Start calls initBackground when the component starts.
 */
using UnityEngine;
using com.model.thrift.game;
using com.model.bean.game.spec;
using FennoDex.Util;
using FennoDex.Application;

public class UIKingEquipIconController : UIController
{
	
	public UISprite uiEquipicon;

	public UILabel reinforce;

	public DEquip equipData {
		get;
		set;
	}

	public DEquip equipData2{
		get;
		set;
	}

	void Start()
	{
		initBackground();
	}
	
	public void setInfo(DEquip equipData, IEquip equipSpec)
	{
		this.equipData = equipData;
		
		int type = equipSpec.Type;

		if(reinforce != null){

			if(equipData.Level != 0){
				reinforce.text = "+"+equipData.Level.ToString();
			}else{
				reinforce.text = string.Empty;
			}
		}
		uiEquipicon.spriteName = equipSpec.Icon;
	}
	
	/// <summary>
	/// Sets the layer on the object and, recursively, on every descendant, walking children from
	/// last to first.
	/// </summary>
	private void exchangeLayer(GameObject go,int mask){
		go.layer=mask;
		for (int i=go.transform.childCount;i>=1;i--) {
			exchangeLayer(go.transform.GetChild(i-1).gameObject,mask);
		}
	}
	
}
