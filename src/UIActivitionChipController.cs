/*
 * Fills a star-up requirement popup with how much of the needed item is required and owned,
 * coloring the owned count by whether it is enough. init takes the parent star-up controller and a
 * click object from a dictionary. It reads the hero from the parent and looks up the star-up spec
 * by the hero's star and QhLevel. In chip mode the need is a quarter of the spec's chip count, and
 * ownership comes from the cached hero chip list. Otherwise the need and item id come from the
 * spec's StarUpProp pair, and ownership comes from the cached prop list.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using com.model.thrift.game;
using FennoDex.Application;
using FennoDex.Util;
using com.model.bean.game.spec;


/// <summary>
/// 属性菜单Controller
/// </summary>
public class UIActivitionChipController : UIController 
{
    /// <summary>
    /// 需求数量label
    /// </summary>
    public UILabel needNumber;

    /// <summary>
    /// 拥有数量label
    /// </summary>
    public UILabel haveNumber;

    /// <summary>
    /// 道具名称
    /// </summary>
    public UILabel itemName;

    /// <summary>
    /// 道具介绍
    /// </summary>
    public UILabel itemDistance;

    /// <summary>
    /// 道具需求
    /// </summary>
    public UILabel itemNeed;

    /// <summary>
    /// 脸谱切换
    /// </summary>
    public UISprite funnyFaceSprite;

    /// <summary>
    /// 道具切换
    /// </summary>
    public UISprite ItemSprite;

    /// <summary>
    /// 英雄数据
    /// </summary>
    public DHero heroData { get; set; }

    /// <summary>
    /// 英雄详情界面控制器
    /// </summary>
    public UIHeroStarUpController rootCtrl { get; set; }

    /// <summary>
    /// 点击响应的界面
    /// </summary>
    public GameObject clickObjectParent { get; set; }

    public override void init(object param)
    {	
        // 1.控制器传递
		Dictionary<string, object> dic = param as Dictionary<string, object>;
        // The dictionary must hold both the uiCtrl and clickObjectParent keys; a missing key
        // throws KeyNotFoundException.
        rootCtrl = dic["uiCtrl"] as UIHeroStarUpController;
        clickObjectParent = dic["clickObjectParent"] as GameObject;

        // 2.信息获取
        heroData = rootCtrl.heroData;

        // For example, star 3 with QhLevel 2 looks up the key star-3-2.
        IHeroStarUp starUpSpec = FennoDexApplication.getSpecItem<IHeroStarUp>("star-" + heroData.Star.ToString() + "-" + heroData.QhLevel.ToString());
        
        JsonData stringData = FennoDexApplication.Instance.Config["string"] as JsonData;

        // 3.道具类型和碎片类型
        if (rootCtrl.isChip)
        {
            // 3.1碎片处理
            int totalChipNum = starUpSpec.ChipNum;
            // Integer division drops the remainder, so a ChipNum of 10 gives a need of 2.
            int neefChipNum = totalChipNum / 4;
            needNumber.text = neefChipNum.ToString();
            funnyFaceSprite.spriteName = "shengxingguilian1";
            ItemSprite.spriteName = "shengxingbaoshi1";


            itemName.text = JsonUtil.getString("ui.stone.name.chip");
            itemDistance.text = JsonUtil.getString("ui.stone.discription.chip");
            itemNeed.text = JsonUtil.getString("ui.stone.need.chip");

            List<DChip> chipList = FennoDexApplication.Instance.Variables["HeroChipList"] as List<DChip>;

            for (int i = 0; i < chipList.Count; i++)
            {
                // Chips are matched by the hero's RefId; when nothing matches, haveNumber keeps
                // whatever text and color it already had.
                if (chipList[i].RefId.Equals(heroData.RefId))
                {
                    int havechip = chipList[i].ChipNum;
                    if (havechip >= neefChipNum)             // 足够升级，改变颜色
                    {
                        haveNumber.text = havechip.ToString();
                        haveNumber.color = K0Util.ENOUGH_COLOR;
                    }
                    else
                    {
                        haveNumber.text = havechip.ToString();
                        haveNumber.color = K0Util.NOT_ENOUGH_COLOR;
                    }
                     break;
                }
            }
        }
        else
        {
            // 3.2道具处理
            int neefPropNum = int.Parse(starUpSpec.StarUpProp[1]);
            // StarUpProp holds the prop id at index 0 and its required count as text at index 1.
            needNumber.text = neefPropNum.ToString();
            funnyFaceSprite.spriteName = "shengxingyaoshi1";
            ItemSprite.spriteName = "shengxingyaoshi1";

            // The prop id serves both as the suffix of the localization keys and as the RefId to
            // match in the prop list.
            itemName.text = JsonUtil.getString("ui.prop.name." + starUpSpec.StarUpProp[0]);
            itemDistance.text = JsonUtil.getString("ui.prop.description." + starUpSpec.StarUpProp[0]);
            itemNeed.text = JsonUtil.getString("ui.prop.need." + starUpSpec.StarUpProp[0]);

            List<DProp> propList = FennoDexApplication.Instance.Variables["PropList"] as List<DProp>;
            for (int i = 0; i < propList.Count; i++)
            {
                // When no cached prop matches, the owned label is left unchanged.
                if (propList[i].RefId.Equals(starUpSpec.StarUpProp[0]))
                {
                    int haveprop = propList[i].PropNum;
                    if (haveprop >= neefPropNum)             // 足够升级，改变颜色
                    {
                        haveNumber.text = haveprop.ToString();
                        haveNumber.color = K0Util.ENOUGH_COLOR;
                    }
                    else
                    {
                        haveNumber.text = haveprop.ToString();
                        haveNumber.color = K0Util.NOT_ENOUGH_COLOR;
                    }
                    break;
                }
            }
        }
    }
}
