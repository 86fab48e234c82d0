/*
 * Fills the detail panel of one shop equipment item from the spec object passed in as transData.
 * When the item belongs to a suit, Start names the series and tints it by the element of a dungeon
 * linked to the first suit piece. It also lists the three pieces with their star rows, builds one
 * bonus line from the suit's nonzero gift values, and turns piece names and the bonus line white
 * for pieces the hero wears. It then fills the stats, name, price, star row, slot, job and a
 * spawned icon prefab. exchangeLayer is a recursive helper that sets one layer on a whole object
 * tree.
 */
using System;
using System.Collections.Generic;
using FennoDex.Application;
using FennoDex.UI;
using FennoDex.Util;
using LitJson;
using com.model.bean.game.spec;
using com.model.thrift.game;
using UnityEngine;

public class UIShopEquipDetailController : UIController
{
    /// <summary>
    /// 售卖条目预制
    /// </summary>
    public GameObject shopItem;
    public GameObject shopEquipPrefab;
    public Transform avatorAnchor;
    public UILabel nameLabel;   //名称
    public UILabel buweiLabel;  //部位
    public UILabel zhiyeLabel;  //职业
    public UILabel diamondsPrice;
    public Transform starTransform;
    public UILabel xilie;       //隶属系列

    public UILabel liliang;
    public UILabel fangyu;
    public UILabel shengming;

    public UILabel taozhuang1;
    public UILabel taozhuang2;
    public UILabel taozhuang3;
    public Transform suit1;
    public Transform suit2;
    public Transform suit3;
    public Transform starRoot;

    //物品数据
    public IEquip equipInfo;

    private void Start()
    {
        initBackground();
        // transData must hold an IEquip. Any other value leaves equipInfo null, and the next line
        // throws.
        equipInfo = transData as IEquip;
        string suitId = equipInfo.SuitId;
        JsonData stringConfig = FennoDexApplication.Instance.Config["string"] as JsonData;
        // The literal text "null" in SuitId marks an item without a suit and sends control to the
        // branch that hides the suit rows.
        if (!suitId.Equals("null"))
        {
            ISuit suitInfo = FennoDexApplication.getSpecItem<ISuit>(suitId);

            xilie.text = JsonUtil.getString("ui.equip.suit.name." + suitId);

            IEquip equipFirst = FennoDexApplication.getSpecItem<IEquip>(suitInfo.SuitFormula[0]);
            // The series color comes from GiftList[1] of the first suit piece, not of the shown
            // item. A "null" there leaves the label color as it was.
            string dungeonId = equipFirst.GiftList[1];

            if (!dungeonId.Equals("null"))
            {
                IDungeon dungeon = FennoDexApplication.getSpecItem<IDungeon>(dungeonId);
                int type = dungeon.Attribute;
                // Attributes 1 to 4 pick red, blue, green or near-black; any other value gives
                // white.
                switch (type)
                {
                    case 1://火
                        xilie.color = new Color(1, 0, 0, 1);
                        break;
                    case 2://水
                        xilie.color = new Color(0, 0, 1, 1);
                        break;
                    case 3://木
                        xilie.color = new Color(0, 1, 0, 1);
                        break;
                    case 4://暗
                        xilie.color = new Color(0.1f, 0.1f, 0.1f, 1);
                        break;
                    default:
                        xilie.color = new Color(1, 1, 1, 1);
                        break;
                }
            }

            UILabel suit1Name = suit1.FindChild("mingzi").gameObject.GetComponent<UILabel>();
            UILabel suit2Name = suit2.FindChild("mingzi").gameObject.GetComponent<UILabel>();
            UILabel suit3Name = suit3.FindChild("mingzi").gameObject.GetComponent<UILabel>();


            // Needs SuitFormula to have at least three entries, one for each suit row.
            suit1Name.text = JsonUtil.getString("ui.equip.name." + suitInfo.SuitFormula[0]);
            suit2Name.text = JsonUtil.getString("ui.equip.name." + suitInfo.SuitFormula[1]);
            suit3Name.text = JsonUtil.getString("ui.equip.name." + suitInfo.SuitFormula[2]);

            int[] giftProperty = suitInfo.GiftProperty;

            int[] giftElement = suitInfo.GiftElement;

            float[] giftExtend = suitInfo.GiftExtend;

            var str3 = string.Empty;
            // Only nonzero bonuses are written, each as its label followed by the value. For
            // example, GiftProperty {0, 50} adds only the "property-2" text followed by 50.
            // Property, element and extend bonuses are joined in that order with no separator.
            for (int i = 0; i < giftProperty.Length; i++)
            {
                var str1 = string.Empty;
                if (giftProperty[i] != 0)
                {
                    str1 = JsonUtil.getString("ui.equip.suit.property-" + (i + 1)) + giftProperty[i];
                }
                str3 += str1;
            }


            for (int j = 0; j < giftElement.Length; j++)
            {
                var str2 = string.Empty;
                if (giftElement[j] != 0)
                {
                    str2 = JsonUtil.getString("ui.equip.suit.element-" + (j + 1)) + giftElement[j];
                }
                str3 += str2;
            }

            for (int k = 0; k < giftExtend.Length; k++)
            {
                var str4 = string.Empty;
                if (giftExtend[k] != 0)
                {
                    str4 = JsonUtil.getString("ui.equip.suit.extend-" + (k + 1)) + giftExtend[k];
                }
                str3 += str4;
            }
            taozhuang3.text = str3;

            // Suit piece i lights stars "xing-1" up to its own Star under row "xingdengji-(i+1)".
            // A piece with Star 3 shows three stars and hides two.
            for (int i = 0; i <= 2; i++)
            {
                var item = starRoot.FindChild("xingdengji-" + (i + 1));
                // This local is the spec of each suit piece, distinct from the field that holds
                // the shown item.
                IEquip equipInfo = FennoDexApplication.getSpecItem<IEquip>(suitInfo.SuitFormula[i]);
                for (int j = 1; j <= 5; j++)
                {
                    if (j <= equipInfo.Star)
                    {
                        item.FindChild("xing-" + j).gameObject.SetActive(true);
                    }
                    else
                    {
                        item.FindChild("xing-" + j).gameObject.SetActive(false);
                    }

                }
            }



            // 修改激活状态
            object heroObject = null;
            // Without hero data in Variables, the piece names and bonus line keep their existing
            // colors.
            if (FennoDexApplication.Instance.Variables.TryGetValue("HeroInfoData", out heroObject))
            {
                DHero heroData = heroObject as DHero;

                // 用户数据
                List<DEquip> equipDataList = heroData.Equip;
                if (equipDataList != null)
                {
                    int activeCount = 0;
                    for (int j = 0; j < equipDataList.Count; j++)
                    {
                        DEquip equipItemData = equipDataList[j];
                        var refId = equipItemData.RefId;

                        // Each hero equip whose RefId matches a piece turns that piece's name
                        // label white and adds one to activeCount.
                        for (int k = 0; k < suitInfo.SuitFormula.Length; k++)
                        {
                            if (suitInfo.SuitFormula[k] == refId)
                            {
                                var color = starRoot.FindChild("xingdengji-" + (k + 1)).FindChild("mingzi").GetComponent<UILabel>();
                                color.color = new Color(1, 1, 1, 1);
                                activeCount++;
                            }
                        }
                    }
                    // The bonus line turns white only when activeCount equals the number of pieces
                    // in the suit.
                    if (activeCount == suitInfo.SuitFormula.Length)
                    {
                        taozhuang3.color = new Color(1, 1, 1, 1);
                    }
                }

            }



        }
        else
        {
            xilie.gameObject.SetActive(false);

            suit1.gameObject.SetActive(false);
            suit2.gameObject.SetActive(false);
            suit3.gameObject.SetActive(false);
            taozhuang3.text = string.Empty;
        }

        // The three battle values go, in order, to liliang, fangyu and shengming.
        float[] attrVals = Reinforcement.Instance.getNewBattleProperty(equipInfo);
        liliang.text = attrVals[0].ToString();
        fangyu.text = attrVals[1].ToString();
        shengming.text = attrVals[2].ToString();

        nameLabel.text = JsonUtil.getString("ui.equip.name." + equipInfo.Id);
        taozhuang1.text = string.Empty;
        taozhuang2.text = string.Empty;

        // The price label is optional in the prefab; when it exists it shows EquipPrice[1].
        if (diamondsPrice != null)
        {
            diamondsPrice.text = equipInfo.EquipPrice[1].ToString();
        }

        //装备星级
        int star = equipInfo.Star;
        // Only hides stars beyond Star, e.g. Star 3 hides children "4" and "5". The lower stars
        // keep whatever state the prefab gives them.
        for (int i = 1; i <= 5; ++i)
        {
            if (i > star)
            {
                starTransform.FindChild(i.ToString()).gameObject.SetActive(false);
            }
        }

        //部位
        int buweiNum = equipInfo.Type;
        GameObject go = null;

        // Types 1 to 7 name the slot as in UIKingEquipDetailInfoController; any other type shows "odd".
        string[] buweiKeys = { "odd", "shield", "both", "head", "upper", "et_lower", "wing" };
        // Example: Type 4 reads buweiKeys[3] and gives the key "ui.common.buwei.head"; Type 0 or 8
        // falls back to "odd".
        buweiLabel.text = JsonUtil.getString("ui.common.buwei." + (buweiNum >= 1 && buweiNum <= buweiKeys.Length ? buweiKeys[buweiNum - 1] : "odd"));

        go = Instantiate(shopEquipPrefab) as GameObject;



        // The spawned icon is attached under avatorAnchor before its sprite is set to the equip
        // icon.
        LuaUtil.initGameObject(go, avatorAnchor);
        go.GetComponent<UISprite>().spriteName = equipInfo.Icon;
        //职业
        int job = equipInfo.Job;
        // Any job other than Warrior or Mage, including unknown values, shows job text 3.
        if (job == (int)EquipJob.Warrior)
        {
            zhiyeLabel.text = JsonUtil.getString("ui.common.job.1");
        }
        else if (job == (int)EquipJob.Mage)
        {
            zhiyeLabel.text = JsonUtil.getString("ui.common.job.2");
        }
        else
        {
            zhiyeLabel.text = JsonUtil.getString("ui.common.job.3");
        }

    }

    private void exchangeLayer(GameObject go, int mask)
    {
        go.layer = mask;
        // Walks the children from the last index to the first, and each recursion sets the layer
        // on its own subtree.
        for (int i = go.transform.childCount; i >= 1; --i)
        {
            exchangeLayer(go.transform.GetChild(i - 1).gameObject, mask);
        }
    }
}
