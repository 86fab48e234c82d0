/*
 * Builds the medicine selection grid. init takes a name string as param and keeps the medicines
 * from the MedicaList variable whose spec Type is below 7. It creates at least as many slots as
 * the initial count of the ibag-equip bag spec. Filled slots receive the item data and the name;
 * the extra slots have their property node hidden.
 */
using UnityEngine;
using System.Collections.Generic;
using com.model.bean.game.spec;
using com.model.thrift.game;
using FennoDex.Util;
using FennoDex;
using FennoDex.Application;



public class UIBattleMedicaController: UIController {
	public Transform medicaGridTransform;
	public Object medicaItemPrefab;

	private List<DMedica> medicaList;

	public DBag bagProfile { get; set;}
	public string name { get; set;}

	 public override void init(object param)
	 {
		name =  (string)param;
		medicaList = new List<DMedica>();
        LitJson.JsonData allConfigData = FennoDexApplication.Instance.Config ["string"] as LitJson.JsonData;
		bagProfile = FennoDexApplication.Instance.Variables ["DBag"] as DBag;
		List<DMedica> allMedicaList = FennoDexApplication.Instance.Variables["MedicaList"] as List<DMedica>;
		foreach(DMedica medica in allMedicaList) {
			IMedica medicaSpec = FennoDexApplication.getSpecItem<IMedica> (medica.RefId);
			// The filtered order is kept, so slot i shows medicaList[i-1].
			if(medicaSpec.Type < 7) {
				medicaList.Add(medica);
			}
		}
		
		int bagInitCount = FennoDexApplication.getSpecItem<IBag> ("ibag-equip").InitCount;
		int realItemSize = medicaList.Count;

		// Slot count is the larger of the two values. An initial count of 20 with 3 medicines
		// gives 20 slots, 3 of them filled; 25 medicines give 25 slots.
		int posChoose = bagInitCount > realItemSize ? bagInitCount : realItemSize;

		//初始化格子
		for(int i=1; i <= posChoose; i++) {
			//生成Item
			GameObject medicaItem = (GameObject)GameObject.Instantiate(medicaItemPrefab);
			LuaUtil.initGameObject(medicaItem,medicaGridTransform,i.ToString());
			if(i <= realItemSize) {
				medicaItem.transform.FindChild("diban").FindChild("property").gameObject.SetActive(true);
				DMedica dMedica = medicaList[i-1];
				string medicaRid = dMedica.RefId;
				IMedica medicaSpec = FennoDexApplication.getSpecItem<IMedica> (medicaRid);
				
				//初始化物品参数
				UIItemController itemCtrl = medicaItem.GetComponent<UIItemController>();
				Dictionary<string,object> initArg = new Dictionary<string, object>();
				initArg.Add("itemData",medicaList[i-1]);
				initArg.Add("worldChooseMedica",name);
				itemCtrl.InitItem(initArg);
			}else{
				medicaItem.transform.FindChild("diban").FindChild("property").gameObject.SetActive(false);
			}
		}
	 }
	
	void OnEnable()
	{
	}
}
