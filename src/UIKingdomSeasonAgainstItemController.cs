/*
 * Fills one pairing row of two slots from a season match. The local player's slot is found by
 * comparing the profile id with the first player id. The local player gets one color tag and the
 * own kingdom's head. The opponent gets another tag and the head of the kingdom stored as
 * "EnemyKingdom". An empty opponent id shows a placeholder text and no head.
 */
using FennoDex.Application;
using com.model.thrift.game;
using LitJson;
using UnityEngine;
using FennoDex.UI;
using FennoDex.Util;

public class UIKingdomSeasonAgainstItemController : UIController {
    public UILabel[] nameL;
    public UILabel[] pointL;
    public UITexture[] headT;
    private JsonData str;

	// Use this for initialization
	private void Start () {
	}

    /// <summary>
    /// Each list in the match needs at least two entries, and nameL, pointL and headT need two
    /// elements each, since indexes 0 and 1 are both read.
    /// </summary>
    public void setDate(DKingdomSeasonMatching self)
    {
        this.str = FennoDexApplication.Instance.Config["string"] as JsonData;
        
        string id = HomeController.getPlayerProfile(false).Id_I;

        DKingdom mydom = FennoDexApplication.Instance.Variables["DKingdom"] as DKingdom;
        DKingdom enemydom = FennoDexApplication.Instance.Variables["EnemyKingdom"] as DKingdom;

        // This branch handles the local player in slot 0. Any other id falls to the else branch,
        // which treats slot 1 as the local player.
        if (id == self.PlayeridList[0])
        {
            this.nameL[0].text = "[4efbc3]" + self.PlayerNameList[0];
            this.pointL[0].text = self.PointList[0] + "";

            // The second argument is true for slot 0 and false for slot 1, whichever kingdom is
            // drawn there.
            this.headT[0].mainTexture = UIKingdomController.generateKingHeadTexture(mydom, 
                true, 
                UIRoleController.CS_KING_HEAD);

            // An empty id in slot 1 means there is no opponent. The score still shows, but the
            // head texture is cleared.
            if (self.PlayeridList[1] != string.Empty)
            {
                this.nameL[1].text = "[e3ad87]" + self.PlayerNameList[1];
                this.pointL[1].text = self.PointList[1] + "";

                this.headT[1].mainTexture = UIKingdomController.generateKingHeadTexture(enemydom, 
                    false, 
                    UIRoleController.CS_KING_HEAD); ;
            }
            else
            {
                this.nameL[1].text = "[e3ad87]" + JsonUtil.getString("ui.kingseason.state3");
                this.pointL[1].text = self.PointList[1] + "";

                this.headT[1].mainTexture = null;
            }
        }
        else
        {
            if (self.PlayeridList[0] != string.Empty)
            {
                this.nameL[0].text = "[e3ad87]" + self.PlayerNameList[0];
                this.pointL[0].text = self.PointList[0] + "";

                this.headT[0].mainTexture = UIKingdomController.generateKingHeadTexture(enemydom, 
                    true, 
                    UIRoleController.CS_KING_HEAD);
            }
            else
            {
                this.nameL[0].text ="[e3ad87]" + JsonUtil.getString("ui.kingseason.state3");
                this.pointL[0].text = self.PointList[0] + "";

                this.headT[0].mainTexture = null;
            }

            this.nameL[1].text ="[4efbc3]" + self.PlayerNameList[1];
            this.pointL[1].text = self.PointList[1] + "";

            this.headT[1].mainTexture = UIKingdomController.generateKingHeadTexture(mydom, 
                false, 
                UIRoleController.CS_KING_HEAD);
        }
    }
}
