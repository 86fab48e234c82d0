/*
 * Fills an equipment result view from the IEquip passed in transData, all within Start. When the
 * spec belongs to a suit, it shows the suit name colored by a dungeon attribute, the three piece
 * names, concatenated bonus text and a star row per piece. If hero data is stored, it also whitens
 * the pieces the hero wears and, on a full match, the bonus text. Without a suit it hides those
 * widgets. It then shows battle stats, stars, job, a fixed price line and the icon.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LitJson;
using FennoDex;
using com.model.thrift.game;
using com.model.bean.game.spec;
using FennoDex.UI;
using FennoDex.Event;
using FennoDex.Util;
using FennoDex.Application;


public class UIEquipChipSuccessController : UIController {

    public UILabel buweiLabel;
    public UILabel zhiyeLabel;
    public UILabel bangdingLabel;
    public Transform starTransform;
    public UILabel liliang;
    public UILabel fangyu;
    public UILabel shengming;
    public UILabel xilie;
    public UILabel taozhuang1;
    public UILabel taozhuang2;
    public UILabel taozhuang3;

    public Transform suit1;
    public Transform suit2;
    public Transform suit3;
    public Transform starRoot;

    public UISprite equipIcon;
	
	// Use this for initialization
	private void Start () {

        initBackground();

        // transData must be an IEquip. Otherwise this is null and reading SuitId throws.
        IEquip iEquip = transData as IEquip;

        //套装用的val
        string SuitId = iEquip.SuitId;
        JsonData stringConfig = FennoDexApplication.Instance.Config["string"] as JsonData;

        // "No suit" is the literal string "null", not a null reference.
        if (!SuitId.Equals("null"))
        {
            ISuit specSuit = FennoDexApplication.getSpecItem<ISuit>(SuitId);
            xilie.text = JsonUtil.getString("ui.equip.suit.name." + SuitId);

            IEquip heroEquip = FennoDexApplication.getSpecItem<IEquip>(specSuit.SuitFormula[0]);
            // GiftList needs at least two entries. Entry 1 is used as a dungeon id, and the string
            // "null" skips the coloring.
            string relation = heroEquip.GiftList[1];

            if (!relation.Equals("null"))
            {

                IDungeon dungeon = FennoDexApplication.getSpecItem<IDungeon>(relation);
                int attribute = dungeon.Attribute;

                // Attribute 1 is red, 2 blue, 3 green and 4 near-black; any other value is white.
                // All colors are fully opaque.
                if (attribute == 1)
                {
                    xilie.color = new Color(255.0f / 255.0f, 0, 0, 255.0f / 255.0f);
                }
                else if (attribute == 2)
                {
                    xilie.color = new Color(0, 0, 255.0f / 255.0f, 255.0f / 255.0f);
                }
                else if (attribute == 3)
                {
                    xilie.color = new Color(0, 255.0f / 255.0f, 0, 255.0f / 255.0f);
                }
                else if (attribute == 4)
                {
                    xilie.color = new Color(0.1f, 0.1f, 0.1f, 255.0f / 255.0f);
                }
                else
                {
                    xilie.color = new Color(255.0f / 255.0f, 255.0f / 255.0f, 255.0f / 255.0f, 255.0f / 255.0f);
                }

            }

            // Each suit transform needs a "mingzi" child. These labels assume SuitFormula holds at
            // least three ids.
            UILabel item1 = suit1.FindChild("mingzi").gameObject.GetComponent<UILabel>();
            UILabel item2 = suit2.FindChild("mingzi").gameObject.GetComponent<UILabel>();
            UILabel item3 = suit3.FindChild("mingzi").gameObject.GetComponent<UILabel>();
            item1.text = JsonUtil.getString("ui.equip.name." + specSuit.SuitFormula[0]);
            item2.text = JsonUtil.getString("ui.equip.name." + specSuit.SuitFormula[1]);
            item3.text = JsonUtil.getString("ui.equip.name." + specSuit.SuitFormula[2]);

            int[] GiftProperty = specSuit.GiftProperty;
            int[] GiftElement = specSuit.GiftElement;
            float[] GiftExtend = specSuit.GiftExtend;

            // For each nonzero entry, a key indexed from 1 is followed by the value; zero entries
            // add nothing. For example, GiftProperty {0, 25} adds only the property-2 text
            // followed by 25. Parts are joined with no separator.
            string wholeInfo = string.Empty;
            for (int i = 0; i < GiftProperty.Length; i++)
            {
                string item = string.Empty;
                if (GiftProperty[i] != 0)
                {
                    item = JsonUtil.getString("ui.equip.suit.property-" + (i + 1)) + GiftProperty[i];
                }
                wholeInfo = wholeInfo + item;
            }
            for (int i = 0; i < GiftElement.Length; i++)
            {
                string item = string.Empty;
                if (GiftElement[i] != 0)
                {
                    item = JsonUtil.getString("ui.equip.suit.element-" + (i + 1)) + GiftElement[i];
                }
                wholeInfo = wholeInfo + item;
            }
            for (int i = 0; i < GiftExtend.Length; i++)
            {
                string item = string.Empty;
                if (GiftExtend[i] != 0)
                {
                    // Float values are appended with their default ToString format.
                    item = JsonUtil.getString("ui.equip.suit.extend-" + (i + 1)) + GiftExtend[i];
                }
                wholeInfo = wholeInfo + item;
            }
            taozhuang3.text = wholeInfo;

            // The rows xingdengji-1 to xingdengji-3 under starRoot match SuitFormula[0] to [2],
            // and each has stars xing-1 to xing-5.
            for (int i = 0; i <= 2; i++)
            {
                Transform suit = starRoot.FindChild("xingdengji-" + (i + 1));
                IEquip iEquipForSuit = FennoDexApplication.getSpecItem<IEquip>(specSuit.SuitFormula[i]);
                for (int j = 1; j <= 5; j++)
                {
                    if (j <= iEquipForSuit.Star)
                    {
                        suit.FindChild("xing-" + j).gameObject.SetActive(true);
                    }
                    else
                    {
                        suit.FindChild("xing-" + j).gameObject.SetActive(false);
                    }
                }
            }

            //判断套装是否ok
            System.Object _object = null;
            // When no hero data is stored, nothing is highlighted.
            if (FennoDexApplication.Instance.Variables.TryGetValue("HeroInfoData", out _object))
            {
                // A value that is not a DHero becomes null here, and reading Equip then throws.
                DHero dhero = _object as DHero;
                List<DEquip> heroEquip1 = dhero.Equip;
                if (heroEquip1 != null)
                {
                    int countRight = 0;
                    // Every pair of an equipped item and a matching formula slot adds one and
                    // whitens that row's "mingzi" label. An item matching two slots therefore
                    // counts twice.
                    for (int j = 0; j < heroEquip1.Count; j++)
                    {
                        DEquip dequip = heroEquip1[j];
                        string refid = dequip.RefId;
                        for (int i = 0; i < specSuit.SuitFormula.Length; i++)
                        {
                            if (specSuit.SuitFormula[i] == refid)
                            {
                                UILabel itemname = starRoot.FindChild("xingdengji-" + (i + 1)).FindChild("mingzi").GetComponent<UILabel>();
                                itemname.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
                                countRight = countRight + 1;
                            }
                        }
                    }
                    // When the count equals the number of pieces, the suit bonus text turns white.
                    // For example, a 3-piece formula with all three worn gives 3 == 3.
                    if (countRight == specSuit.SuitFormula.Length)
                    {
                        taozhuang3.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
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
        
        // The returned array must hold at least three values: index 0, 1 and 2 go to the three
        // stat labels.
        float[] attribute_1 = Reinforcement.Instance.getNewBattleProperty(iEquip);
        liliang.text = attribute_1[0].ToString();
        fangyu.text = attribute_1[1].ToString();
        shengming.text = attribute_1[2].ToString();

        // These two labels are always cleared; only taozhuang3 carries bonus text.
        taozhuang1.text = string.Empty;
        taozhuang2.text = string.Empty;
        
        int starNum = iEquip.Star;
        // Star children are named "1" to "5". This loop only hides stars above starNum and never
        // turns any on.
        for (int i = 1; i <= 5; i++)
        {
            if (i > starNum)
            {
                starTransform.FindChild(i + "").gameObject.SetActive(false);
            }
        }
        equipIcon.spriteName = iEquip.Icon;

        int zhiye = iEquip.Job;
        // Jobs 1 and 2 have their own keys; every other value uses job.3.
        if (zhiye == 1)
        {
            zhiyeLabel.text = JsonUtil.getString("ui.common.job.1"); 
        }
        else if (zhiye == 2)
        {
            zhiyeLabel.text = JsonUtil.getString("ui.common.job.2");
        }
        else
        {
            zhiyeLabel.text = JsonUtil.getString("ui.common.job.3");
        }

        // The number after the colon is the constant 99, not a value from the spec.
        bangdingLabel.text = JsonUtil.getString("ui.common.price") + ":" + 99; 

        equipIcon.spriteName = iEquip.Icon;

	}
}
