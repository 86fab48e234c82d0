/*
 * Displays one exchange row. setData stores the task, its spec, the needed items and the award,
 * and sets the content label. judgmentNum then fills one slot per needed item and the award slot,
 * and turns the exchange button on or off by whether the player holds the needed items.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using FennoDex.Application;
using FennoDex.Util;
using FennoDex.Network;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.UI;


using com.model.thrift.game;
using com.model.bean.game.spec;

using bean=com.model.thrift.game;

public class UIHolidayActivityItemController : UIController {


	public GameObject awardItem;
	public Transform awardTrans,willAwardTrans;
	public GameObject buttonGo;
	public UILabel content;
	public UILabel t;

    public GameObject[] addGo;
	public UIHolidayActivityController rootCtrl{get;set;}

	public com.model.thrift.game.DTask dt{ get;set;}
	public com.model.bean.game.spec.ITask taskSpec{ get;set;}
	public string[] needAward{ get; private set;}
	public string willAward{ get; private set;}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	public void setData(UIHolidayActivityController rootCtrl,string[] needAward,string willAward,string name,bean.DTask dt,com.model.bean.game.spec.ITask taskSpec){
	
		this.needAward = needAward;
		this.rootCtrl = rootCtrl;
		this.willAward = willAward;
		this.dt = dt;
		this.taskSpec = taskSpec;
		// name is the task content text the root controller passes from its taskContentList.
		content.text=name;

		judgmentNum (needAward);

	}

	public void judgmentNum(string[] needAward){
		
		for (int i=0;i<needAward.Length;i++){
			GameObject obj;
			// Needed item i goes in the child named i+1 under awardTrans. An existing child "0"
			// there is reused, otherwise awardItem is instantiated into it, so calling this again
			// refreshes rather than stacks items.
			if(awardTrans.FindChild((i+1).ToString()).FindChild("0")!=null){

				obj=awardTrans.FindChild((i+1).ToString()).FindChild("0").gameObject;
			}else{
				obj=Instantiate(awardItem) as GameObject;
				obj.initGameObject(awardTrans.FindChild((i+1).ToString()),"0");
			}
			// The progress label shows dt.Progress over ConditionParam[2], such as "3/10", and is
			// set with the same value on each pass.
			t.text=dt.Progress+"/"+taskSpec.ConditionParam[2];
			UIAwardItemController ctrl=obj.GetComponent<UIAwardItemController>();


            ctrl.transform.FindChild("di-1").GetComponent<UIDragScrollView>().enabled=false;
            Dictionary<string,object> param=new Dictionary<string,object>();
			param.Add("itemName",needAward[i]);
			param.Add("color",true);
			ctrl.InitItem(param);
			ctrl.inintWenzi();
            // With one needed item both addGo objects are hidden, with two only addGo[1], and with
            // three or more both stay as they are.
            if (needAward.Length == 1)
            {
                addGo[0].gameObject.SetActive(false);
                addGo[1].gameObject.SetActive(false);

            }
            else if (needAward.Length == 2)
            {
                addGo[1].gameObject.SetActive(false);
            }

            GameObject obj1;
            // The award slot is the child "will" of willAwardTrans, reused the same way. It is
            // refreshed inside the loop, once per needed item.
            if (willAwardTrans.FindChild("will") != null)
            {

                obj1 = willAwardTrans.FindChild("will").gameObject;
            }
            else
            {
                obj1 = Instantiate(awardItem) as GameObject;
                obj1.initGameObject(willAwardTrans, "will");
            }
            obj1.transform.FindChild("di-1").GetComponent<UIDragScrollView>().enabled = false;
            UIAwardItemController ctrl1 = obj1.GetComponent<UIAwardItemController>();
            Dictionary<string, object> param1 = new Dictionary<string, object>();
            param1.Add("itemName", willAward);
            ctrl1.InitItem(param1);
            ctrl1.inintWenzi();

		}

        // The exchange button is disabled when the player lacks the needed items, and enabled
        // when they have them.
        if (!UIItemController.judgmentNum(needAward))
        {

            buttonGo.GetComponent<UIButton>().isEnabled=false;
        }
        else
        {
            buttonGo.GetComponent<UIButton>().isEnabled=true;
        }

	}
	
}
