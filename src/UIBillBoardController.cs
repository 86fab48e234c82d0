/*
 * Builds the announcement board from the DAnnouncement list passed to init. The list is sorted by
 * Priority, highest first, and then every IAnnouncement spec is appended with its FirstInit as
 * priority. One BillItem-1 instance per entry is created under billAnchor.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using FennoDex.Application;
using FennoDex.Resource;
using FennoDex.Util;

public class UIBillBoardController : UIController
{
    public Transform billAnchor;

    public override void init (object param)
    {
        List<com.model.thrift.global.DAnnouncement> dataList =  param as List<com.model.thrift.global.DAnnouncement>;
		// Comparing right to left sorts in descending order, so priority 5 comes before 2. The
		// caller's list is sorted and extended in place.
		dataList.Sort(delegate(com.model.thrift.global.DAnnouncement left, com.model.thrift.global.DAnnouncement right) {
            return right.Priority.CompareTo(left.Priority); 
        });
		// Spec entries are added after sorting, so they always follow the passed announcements
		// whatever their FirstInit.
		Dictionary<string,object >.ValueCollection tempSpec = FennoDexApplication.getAllSpecItem<com.model.bean.game.spec.IAnnouncement>();
		if(tempSpec !=null && tempSpec.Count >0)
		{
			foreach(com.model.bean.game.spec.IAnnouncement specInfo in tempSpec)
			{
				com.model.thrift.global.DAnnouncement tempStruct = new com.model.thrift.global.DAnnouncement();
				tempStruct.Id_I = specInfo.Id;
				tempStruct.Title = specInfo.Title;
				tempStruct.Content = specInfo.Content;
				tempStruct.Priority = specInfo.FirstInit;
				dataList.Add(tempStruct);
			}
		}
        
		for (int i = 0; i < dataList.Count; i++)
		{
			com.model.thrift.global.DAnnouncement announcement = dataList[i];
            UnityEngine.Object resObj = ResourceManager.Instance.loadFromBundle("Home", "BillItem-1");
			GameObject obj = Instantiate(resObj) as GameObject;
			LuaUtil.initGameObject(obj, billAnchor, announcement.Title);
			obj.GetComponent<UIBillItemController>().InitItem(announcement);
			if (i == 0){
                // Sent once, after the first item is created, to this board's own GameObject.
                // DontRequireReceiver avoids an error if nothing there handles OnClick.
                gameObject.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
            }
		}
	}
}
