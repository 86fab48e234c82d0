/*
 * Fills one announcement row. InitItem takes a DAnnouncement and resolves its Title and Content
 * keys through JsonUtil.getString into the labels. OnDestroy destroys every texture held in
 * texList and empties the list.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using LitJson;

using FennoDex.Application;
using FennoDex.Loader;
using FennoDex.Util;

public class UIBillItemController : UIItemController
{
    public UILabel title;
    public UILabel content1;
    public GameObject contentGameObj;
    
    private com.model.thrift.global.DAnnouncement myInfo;
    private List<string> downloadList;
    private List<ILoader> loaderList;
    private List<Texture> texList = new List<Texture>();

    public override void InitItem (object param)
    {
        myInfo = param as com.model.thrift.global.DAnnouncement;
        JsonData infoLib = FennoDexApplication.Instance.Config["string"] as JsonData;
        title.text = JsonUtil.getString(myInfo.Title);
        // The null check lets a row prefab without a content label use the same controller.
        if (content1 != null)
        {
            content1.text = JsonUtil.getString(myInfo.Content);
        }
    }

    void OnDestroy ()
    {

        // DestroyImmediate frees each texture at once, so nothing else may still be using them
        // when the row is destroyed.
        foreach(Texture tex in texList)
        {
            UnityEngine.Object.DestroyImmediate(tex);
        }
        texList.Clear();
    }
}
