/*
 * Fills one quality bar of the preview. InitItem reads the hero list, quality and click type from
 * the dictionary, sets the title from the string key for that quality, and adds one item per list
 * entry under grid.
 */
using System;
using System.Collections.Generic;

using FennoDex.Util;
using FennoDex.Application;
using LitJson;
using com.model.bean.game.spec;

public class UIPubHeroSummonPreviewItemBarController : UIItemController
{

    public UnityEngine.Transform viewCamera
    {
        get;
        set;
    }
    public UnityEngine.Transform grid;
    public UnityEngine.GameObject itemPrefab;
    public UILabel text;
    public List<IHero> tempHeroList = new List<IHero>();
    public override void InitItem(object param)
    {
        var pa = param as Dictionary<string, System.Object>;
        // The list must be present under "tempHeroList", because the loop below reads its Count.
        tempHeroList = pa["tempHeroList"]  as List<IHero>;
        int quality = (int)pa["quality"];
        string clickType = pa["clickType"] as string;
        JsonData uiString = FennoDexApplication.Instance.Config["string"] as JsonData;
        // Quality 4, for example, reads "ui.preview.quality.4".
        text.text = JsonUtil.getString("ui.preview.quality." + quality.ToString());
        for (int i = 0; i < tempHeroList.Count; i++)
        {
            UnityEngine.GameObject go = UnityEngine.Object.Instantiate(itemPrefab) as UnityEngine.GameObject;
            // Items are named by index, so the third hero's item is "2".
            go.initGameObject(grid, i.ToString());
            UIPubHeroSummonPreviewItemController contorller = go.GetComponent<UIPubHeroSummonPreviewItemController>();
            IHero tempCharacterData = tempHeroList[i];
            // A null entry still goes to setData, and the item then shows "NullWidget" instead of
            // its frame and model anchor. The prefab needs all three of these children.
            if (tempCharacterData != null)
            { 
                
                contorller.setData(tempCharacterData, viewCamera,clickType);
                go.transform.FindChild("NullWidget").gameObject.SetActive(false);
                go.transform.FindChild("pinzhikuang").gameObject.SetActive(true);
                go.transform.FindChild("anchor").gameObject.SetActive(true);
            }
            else
            {
                contorller.setData(tempCharacterData, viewCamera, clickType);
                go.transform.FindChild("NullWidget").gameObject.SetActive(true);
                go.transform.FindChild("pinzhikuang").gameObject.SetActive(false);
                go.transform.FindChild("anchor").gameObject.SetActive(false);
            }
        }
    }
}
