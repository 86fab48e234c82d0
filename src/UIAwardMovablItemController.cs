/*
 * Displays one awarded resource or attribute and tweens it toward the resource display, then
 * destroys itself. The two init overrides fill the same labels differently. Resources get a sprite
 * from the name table and an empty name, while attributes get a localized name and no sprite.
 * moveItem starts the tween, and onFinished destroys the object.
 */
using System;
using FennoDex.UI;
using FennoDex.Util;
using com.model.thrift.game;
using com.model.bean.game.spec;
using FennoDex.Application;
using FennoDex.Loader;

/// <summary>
/// 降获取的物品移动至资源显示界面Controller
/// </summary>
public class UIAwardMovablItemController : UIGameItemController 
{
    /// <summary>
    /// 资源的名字数组
    /// </summary>
    public StringCollection textureNames;

    /// <summary>
    /// 道具图片
    /// </summary>
    public UISprite itemSprite;

    /// <summary>
    /// 道具名称(文字)
    /// </summary>
    public UILabel itemNameLabel;

    /// <summary>
    /// 道具数量
    /// </summary>
    public UILabel itemNumLabel;

    public UIPlayTween playTween;

    /// <summary>
    /// 主要用于初始图片物品
    /// </summary>
    override protected void initResItem()
    {
        string tempName = textureNames.getValue(this.itemName);

        this.itemSprite.spriteName = tempName;

        this.itemNumLabel.text = "+" + this.itemNum;

        this.itemNameLabel.text = string.Empty;
    }

    /// <summary>
    /// 主要用于初始属性
    /// </summary>
    override protected void initProperty()
    {
        // The segment after the first underscore picks the name key, so attr_atk reads
        // ui.commom.attribute.atk; a name with no underscore throws IndexOutOfRangeException.
        string[] proInfos = this.itemName.Split('_');
        string proName = proInfos[1];

        this.itemStrName = JsonUtil.getString("ui.commom.attribute." + proName);
        this.itemNameLabel.text = this.itemStrName;

        this.itemNumLabel.text = "+" + this.itemNum;

        this.itemSprite.spriteName = string.Empty;
    }

    /// <summary>
    /// 使物品以动画效果移动至物品栏
    /// </summary>
    public void moveItem()
    {
        playTween.Play(true);
    }

    public void onFinished()
    {
        UnityEngine.Object.Destroy(this.gameObject);
    }
}
