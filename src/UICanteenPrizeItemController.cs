/*
 * Fills one canteen prize row: the localized name from ui.canteen.prize.name plus the prize Id,
 * one dice sprite per icon slot and, when an award prefab is given, one item per award id under
 * trans.
 */
using UnityEngine;
using System.Collections.Generic;
using FennoDex.Util;
using FennoDex.Application;

public class UICanteenPrizeItemController : UIController {
	public UISprite[] iconArr;
	public UILabel prizeName;
	public Transform trans;

	public void setData(com.model.bean.game.spec.IPrize prizeInfo, Object awardItem = null){
		if(awardItem!=null){
			this.createAwardItem(prizeInfo,awardItem);
		}
		LitJson.JsonData stringConfig = FennoDexApplication.Instance.Config["string"] as LitJson.JsonData;
		prizeName.text = JsonUtil.getString("ui.canteen.prize.name."+prizeInfo.Id);
		for(int i=0;i<this.iconArr.Length;i++){
			// Prize needs at least as many entries as iconArr. A 0 hides the slot; any other value
			// picks a zero-padded sprite, so 3 gives "dianshu_03".
			int prizeResult = prizeInfo.Prize[i];
			if(prizeResult != 0){
				string numStr = prizeResult.ToString();
				if(numStr.Length == 1){
					numStr = "0"+numStr;
				}
				this.iconArr[i].gameObject.SetActive(true);
				this.iconArr[i].spriteName = "dianshu_"+numStr;
			}else{
				this.iconArr[i].gameObject.SetActive(false);
			}
		}
	}
	private void createAwardItem(com.model.bean.game.spec.IPrize prizeInfo,Object awardItem){
		for(var i=0;i<prizeInfo.AwardList.Length;i++){
			GameObject awardObj;
			// Award objects are named by award id, so an existing child with that name is reused
			// instead of instantiating another.
			if(this.trans.FindChild(prizeInfo.AwardList[i])){
				awardObj = this.trans.FindChild(prizeInfo.AwardList[i]).gameObject;
			}else{
				awardObj =  Instantiate(awardItem) as GameObject;
				LuaUtil.initGameObject(awardObj,this.trans,prizeInfo.AwardList[i]);
			}
			UIItemController itemCtrl = awardObj.GetComponent<UIItemController>();
			Dictionary<string, object> param = new Dictionary<string, object>();
			param.Add("itemName",prizeInfo.AwardList[i]);
			itemCtrl.InitItem(param);
		}
	}
}
