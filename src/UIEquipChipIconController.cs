/*
 * Fills one chip icon cell: the needed and owned counts, the quality frame sprites, a five-star
 * row and the icon. setInfo takes the chip record and its spec from the caller and keeps both,
 * along with the number, on the properties.
 */
using UnityEngine;
using FennoDex;
using com.model.bean.game.spec;
using FennoDex.Application;
using FennoDex.Util;
using FennoDex.Event;
using FennoDex.UI;
using com.model.thrift.game;

public class UIEquipChipIconController : UIController
{
    public UILabel needNum;
    public UILabel nowNum;

    public UnityEngine.Transform star;
    public UISprite quality;
    public UISprite diBackground;
    public UISprite equipIcon;

    public DChip equipData { get; set; }  //已有装备信息
    public IEquip equipSpec { get; set; } //装备Spec信息
	/// <summary>
	/// Stored from setInfo's num argument; this class does not read it.
	/// </summary>
	public int nameNum{get;set;}
    public UIEquipChipController uiRoot { get; set; }

    public void setInfo(DChip equipData, IEquip equipSpec, int num)
    {
        this.equipData = equipData;
        this.equipSpec = equipSpec;
		nameNum = num;
        string key = equipData.RefId;

        needNum.text = "" + equipSpec.NeedNum;

        nowNum.text = "" + equipData.ChipNum;

        // Quality 1–3 selects the matching numbered frame sprites. Any other value leaves the
        // sprites as they were.
        if (equipSpec.Quality == 1)
        {
            quality.spriteName = "suipian1";
            diBackground.spriteName = "pinzhidi1";
        }
        else if (equipSpec.Quality == 2)
        {
            quality.spriteName = "suipian2";
            diBackground.spriteName = "pinzhidi2";
        }
        else if (equipSpec.Quality == 3)
        {
            quality.spriteName = "suipian3";
            diBackground.spriteName = "pinzhidi3";
        }
        // Stars are children named xing-1 to xing-5 under star, and the first Star of them are
        // turned on. For example, Star 3 shows xing-1 to xing-3 and hides xing-4 and xing-5.
        for (int i = 1; i <= 5; i++)
        {
            if (i <= equipSpec.Star)
            {
                star.FindChild("xing-" + i).gameObject.SetActive(true);
            }
            else
            {
                star.FindChild("xing-" + i).gameObject.SetActive(false);
            }
        }

        equipIcon.spriteName = equipSpec.Icon;

    }
}
