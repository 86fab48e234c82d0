/*
 * Shows a season battle's outcome. For every player in the stored own match it writes the name,
 * the score and a point-change label, then places the two kingdoms' heads in the match's slot
 * order. The local player's change label is a fixed tip text. Every other slot shows one signed
 * value chosen from the battle result type.
 */
using FennoDex.Application;
using LitJson;
using com.model.bean.game.spec;
using com.model.thrift.game;
using FennoDex.UI;
using FennoDex.Util;
using System.Collections.Generic;

public class UIKingdomSeasonCombatResultController : UIController {
    public UILabel[] nameL,pointL,changePointL;
    public UITexture[] kingHead;

    /// <summary>
    /// param must be a dictionary whose "type" entry is a boxed int, since it is unboxed directly.
    /// The label arrays need one element per player id in the match.
    /// </summary>
    public override void init(object param)
    {
        Dictionary<string, object> map = param as Dictionary<string, object>;
        JsonData str = FennoDexApplication.Instance.Config["string"] as JsonData;

        IKingdomSeason seasonInfo = FennoDexApplication.getSpecItem<IKingdomSeason>("1");
        DKingdomSeasonMatching matching = FennoDexApplication.Instance.Variables["SelfKingdomSeasonMatching"] as DKingdomSeasonMatching;
        string point=string.Empty; 

        DKingdom mydom = FennoDexApplication.Instance.Variables["DKingdom"] as DKingdom;
        DKingdom enemydom = FennoDexApplication.Instance.Variables["EnemyKingdom"] as DKingdom;

        // Type 1 gives a red minus with the spec's Win value. Any other type gives a green plus
        // with its Lose value.
        if((int)map["type"] ==1)
        {
            point = "[ff2626]-" + seasonInfo.Win;
        }
        else
        {
            point = "[30ff26]+" + seasonInfo.Lose;
        }

        string id = HomeController.getPlayerProfile(false).Id_I;
        for (int i = 0; i < matching.PlayeridList.Count; i++ )
        {
            this.nameL[i].text = matching.PlayerNameList[i];
            this.pointL[i].text = JsonUtil.getString("ui.kingseason.score", matching.PointList[i]);

            if(id == matching.PlayeridList[i])
            {
                this.changePointL[i].text = JsonUtil.getString("ui.kingseason.tip1");
            }
            else
            {
                this.changePointL[i].text = point + "";
            }
        }

        // Slot 0 shows the own kingdom unless the local player is in slot 1. With a single player
        // id, the own kingdom goes first.
        bool selfSecond = matching.PlayeridList.Count > 1 && id == matching.PlayeridList[1];
        this.kingHead[0].mainTexture = UIKingdomController.generateKingHeadTexture(selfSecond ? enemydom : mydom, 
                true, 
                UIRoleController.CS_KING_HEAD);
        this.kingHead[1].mainTexture = UIKingdomController.generateKingHeadTexture(selfSecond ? mydom : enemydom, 
                true, 
                UIRoleController.CS_KING_HEAD);
    }
}
