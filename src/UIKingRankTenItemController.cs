/*
 * Fills one row of a kingdom ranking list from a DKingdom: score, rank, name, level and an up or
 * down marker.
 */
using FennoDex.Cache;
using FennoDex.Resource;
using FennoDex.Util;
using FennoDex.UI;
using FennoDex.Application;

using com.model.thrift.game;
using com.model.bean.game.spec;

public class UIKingRankTenItemController : UIController
{
    public UISprite icon;
    public UILabel ranking;
    public UILabel Integration;
    public UILabel name;
    public UILabel lv;
    public UISprite up;
    public UISprite down;
    public DKingdom kingdomData {get; set;}
    void Start()
    {
        initBackground();
        
    }


    public virtual void setInfo(DKingdom kingdomData){
        // Keeps the row's kingdom so it stays reachable from the row after filling.
        this.kingdomData = kingdomData;
        Integration.text = kingdomData.Integration + "";
        ranking.text = kingdomData.Ranking+"";
        name.text = kingdomData.Name;
        lv.text = kingdomData.Level+"";
        // RankState 1 shows the up marker, 2 shows the down marker, and any other value hides
        // both.
        if (kingdomData.RankState==1) {
            up.gameObject.SetActive(true);
            down.gameObject.SetActive(false);
        }else if(kingdomData.RankState==2){
            up.gameObject.SetActive(false);
            down.gameObject.SetActive(true);
        }else{
            up.gameObject.SetActive(false);
            down.gameObject.SetActive(false);
        }
        
    }
}
