/*
 * Fills one row of the home ranking board. setPlayerInfo stores the ranked entity's id and worship
 * type. setDate then sets the rank badge or label, the name and the worship button's state.
 * UIHomeRankingController calls these and later reads the stored values back through
 * getWorShipType.
 */
using UnityEngine;
using com.model.thrift.game;
using FennoDex.Util;
using com.model.bean.game.spec;
using FennoDex.UI;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using com.message.thrift.city;
using FennoDex.Application;


public class UIHomeRankingItemController : UIController
{
    public UISprite rankingS;
    public UILabel rankingL;
    public UILabel rname;
    public UILabel worshipContent;
    public UIButton worshipButton;

    public UIHomeRankingController rootCtrl { get; set; }
    LitJson.JsonData str;

    /// <summary>
    /// 1 for VIP rows and 2 for king season rows, as set by the ranking controller; it stays 0 when
    /// setPlayerInfo is never called.
    /// </summary>
    private int type;

    void Start()
    {
    }

    string playerId = string.Empty;
    /// <summary>
    /// Must be called before setDate, because setDate's worship check reads type.
    /// </summary>
    public void setPlayerInfo(string playerId,int type)
    {
        this.playerId = playerId;
        this.type = type;
    }
    public void setDate(UIHomeRankingController rootCtrl,string winerName,int ranking,bool initWorShip=false)
    {
        this.rootCtrl = rootCtrl;
        str = FennoDexApplication.Instance.Config["string"] as LitJson.JsonData;
        DKingdom king = FennoDexApplication.Instance.Variables["DKingdom"] as DKingdom;
        worshipContent.text = (JsonUtil.getString("ui.rankinglist.kneel"));
        // The worship button stays visible only on the top three rows that requested it; every
        // other row hides it.
        if (initWorShip && ranking <= 3)
        {
            if (king.WorshipNum != 0 && (king.WorshipNum == type || king.WorshipNum == 9))
            {
                worshipContent.text = (JsonUtil.getString("ui.rankinglist.have kneel"));
                worshipButton.isEnabled = false;
            }
            else
            {
                worshipButton.gameObject.SetActive(true);
            }
        }
        else
        {
            worshipButton.gameObject.SetActive(false);
        }
        // Rank 0 hides both rank widgets and returns before the name is set.
        if (ranking == 0)
        {
            rankingL.gameObject.SetActive(false);
            rankingS.gameObject.SetActive(false);
            return;
        }
        else if (ranking <= 3)
        {
            rankingS.gameObject.SetActive(true);
            rankingL.gameObject.SetActive(false);
            // Ranks 1-3 use a sprite whose name ends in the rank, so rank 2 selects
            // "guowangpaiming2".
            rankingS.spriteName = "guowangpaiming" + ranking;
        }
        else
        {
            rankingL.gameObject.SetActive(true);
            rankingS.gameObject.SetActive(false);
            // Rank 7 becomes "[e3ad87]7." as a colored text label.
            rankingL.text = "[e3ad87]" + ranking + ".";
        }
        // A null name, as in empty season slots, shows the localized placeholder in a different
        // color.
        if (winerName == null)
        {

            string color = "[403b3b]";
            rname.text = color + JsonUtil.getString("ui.kingseason.state3");
        }
        else
        {
            string color = "[e3ad87]";
            rname.text = color + winerName;
        }
    }

    public string getWorShipId()
    {
        // When playerId is null, an error dialog is shown and null is still returned; rows that
        // never received setPlayerInfo return the empty string instead.
        if (playerId == null)
        {
            UIManager.Instance.popErrorDlg("ui.home.ranking.beWorshiped is null");
        }
        return playerId;
    }

    public int getWorShipType()
    {
        return type;
    }
}
