/*
 * Shows a dungeon drop entry as an icon plus an "X" count label by overriding
 * UIGameItemController's per-kind hooks. Resource, gem and prop entries set both the icon and the
 * count, while the hero, equip and medica hooks do nothing.
 */
using UnityEngine;
using com.model.bean.game.spec;
using com.model.thrift.game;
using FennoDex.Util;
using FennoDex.Application;
using Thrift.Protocol;


public class UIUnderHaveCollectItemController : UIGameItemController
{
    public UISprite IconSprite = null;
    public UILabel ItemNum = null;
    
    public TBase ItemData
    {
        get { return itemData; }
    }

    public StringCollection textureNames;
    public string name
    {
        get;
        set;
    }


    /// <summary>
    /// Only forwards to the base class cleanup.
    /// </summary>
    protected void OnDestroy()
    {
        base.OnDestroy();
    }
    /// <summary>
    /// "heroRes" uses a fixed sprite, and other resources are looked up in textureNames. An empty
    /// sprite name leaves both the icon and the count untouched.
    /// </summary>
    protected override void initResItem()
    {
        string texName = string.Empty;
        if (itemName.Equals("heroRes"))
        {
            texName = "ui-icon-daibi-6";
        }
        else
        {
            texName = textureNames.getValue(itemName);
        }
         
        if (!texName.Equals(string.Empty))
        {
            IconSprite.spriteName = texName;
            ItemNum.text = "X" + itemNum.ToString();
        }
    }

    protected override void initHero()
    {

    }
    protected override void initEquip()
    {

    }
    protected override void initMedica()
    {

    }
    protected override void initGem()
    {
        DGem gem = ItemData as DGem;
        LitJson.JsonData stringConfig = FennoDexApplication.Instance.Config["string"] as LitJson.JsonData;
        // Every gem shows the same sprite; only the count differs.
        IconSprite.spriteName = "qianghuashi";
        ItemNum.text = "X" + itemNum.ToString();
    }

    protected override void initProp()
    {
        LitJson.JsonData stringConfig = FennoDexApplication.Instance.Config["string"] as LitJson.JsonData;
        DProp prop = ItemData as DProp;
        // The prop's icon comes from its spec, looked up by itemName.
        IProp propSpec = FennoDexApplication.getSpecItem<IProp>(itemName);
        IconSprite.spriteName = propSpec.Icon;
        ItemNum.text = "X" + itemNum.ToString(); 
    }

}
