/*
 * Fills one row of the dungeon ranking with a kingdom's name, dungeon layer, rank item and last
 * dungeon time. setInfo stores the kingdom first, because initItem reads DungeonRanking from the
 * stored copy for its fallback label.
 */
using System;

using FennoDex.Cache;
using FennoDex.Resource;
using FennoDex.Util;
using FennoDex.UI;
using FennoDex.Application;

using com.model.thrift.game;
using com.model.bean.game.spec;

public class UIKingRankThreeItemController : UIController
{

    public UILabel Integration;
    public UILabel name;
    public UILabel dungeonLayer;
    public UnityEngine.GameObject item1;
    public UnityEngine.GameObject item2;
    public UnityEngine.GameObject item3;
    public UnityEngine.GameObject item4;
    public UISprite up;
    public UISprite down;
    public UILabel timeL;
    public DKingdom kingdomData {get; set;}
    void Start()
    {
        initBackground();
    }


    public virtual void setInfo(DKingdom kingdomData){
        this.kingdomData = kingdomData;
        name.text = kingdomData.Name;
        dungeonLayer.text = kingdomData.DungeonLayer+"";
        if (kingdomData.DungeonDifficulty == 1) {
            initItem(kingdomData.DungeonRanking);
        }else if(kingdomData.DungeonDifficulty == 2){
            initItem(kingdomData.DungeonRanking);
        } else {
            initItem(kingdomData.DungeonRanking);
        }
        // LastPveTime must print as exactly fourteen digits in year, month, day, hour, minute,
        // second order, or ParseExact throws a FormatException. The result is shown with dashes
        // between the date parts and colons between the time parts.
        string s = kingdomData.LastPveTime.ToString();
        DateTime dt = DateTime.ParseExact(s, "yyyyMMddHHmmss", System.Globalization.CultureInfo.InvariantCulture);
        timeL.text = dt.ToString("yyyy-MM-dd HH:mm:ss");
        
    }

    /// <summary>
    /// Ranks 1, 2 and 3 each show their own item. Any other rank, including 0 or a negative number,
    /// shows item4 and writes the number into Integration, which keeps its earlier text for ranks 1
    /// to 3.
    /// </summary>
    void initItem(int rank) {
        if (rank == 1) {
            item1.SetActive(true);
            item2.SetActive(false);
            item3.SetActive(false);
            item4.SetActive(false);
        } else if (rank == 2) {
            item1.SetActive(false);
            item2.SetActive(true);
            item3.SetActive(false);
            item4.SetActive(false);
        } else if (rank == 3) {
            item1.SetActive(false);
            item2.SetActive(false);
            item3.SetActive(true);
            item4.SetActive(false);
        } else {
            item1.SetActive(false);
            item2.SetActive(false);
            item3.SetActive(false);
            item4.SetActive(true);
            Integration.text = kingdomData.DungeonRanking + "";
        }
    }
}
