/*
 * Builds the kingdom-season screen from values in the shared Variables. Season state 1 shows the
 * application panel. Other states show either the audition pairing or the sixteen-player bracket
 * with its third-place block. init must run first, since it loads the season, its spec and the
 * scene controller that the other methods read. Bracket name slots are reused from existing
 * children or instantiated from nameI. Ranking-name controllers registered by player id in
 * itemCtrl let topThreeLineColor and nameLightColor highlight every slot a player occupies.
 */
using System;
using System.Collections.Generic;
using FennoDex.Application;
using com.model.bean.game.spec;
using com.model.thrift.game;
using LitJson;
using UnityEngine;
using FennoDex.UI;
using FennoDex.Util;

public class UIKingdomSeasonSceneController : UIController {
    /// <summary>
    /// Panels toggled per stage: applyGob in the application phase, auditionGob for the audition
    /// round, topSixteenGob for the bracket and thirdGob once the final is reached.
    /// </summary>
    public GameObject applyGob, auditionGob, topSixteenGob, thirdGob;
    public UILabel kingdomSeasonStage, kingdomSeasonInfo, kingdomSeasonResult, explain, residueNum,auditionSeason, applySeason;
    public UIButton sixteenStartBattleButton;
    public UIButton[] applyButton;
    public Transform sixteenTrans, thirdTrans, auditionAgainstTrans, sixteenAgainstTrans,cupTrans;
    public UnityEngine.Object nameI, againstObj;
    private KingdomSeasonSceneController sceneCtrl;
    /** 赛季配置项 */
    private IKingdomSeason seasonInfo;

    /** 赛季信息 */
    public DKingdomSeason season { get; set; }

    private JsonData str;
    /// <summary>
    /// Maps a player id to every ranking-name controller showing that player. It is filled only
    /// through addRankingNameCtrl, which skips empty ids and ignores duplicates per id.
    /// </summary>
    private Dictionary<string, List<UIRankingNameController>> itemCtrl
		= new Dictionary<string, List<UIRankingNameController>>();

	private void Start () {
	}

    public void init()
    {
        this.str = FennoDexApplication.Instance.Config["string"] as JsonData;
        this.season = FennoDexApplication.Instance.Variables["DKingdomSeason"] as DKingdomSeason;

        this.seasonInfo = FennoDexApplication.getSpecItem<IKingdomSeason>("1");

        sceneCtrl = FennoDexApplication.Instance.getCurSceneCtrl() as KingdomSeasonSceneController;
        // State 1 is the application phase. Any other state, including 3 for a finished season,
        // goes to the pairing view.
        if (season.State == 1)
        {
            this.applySeasonInfo();
        }
        else
        {
            this.matchingInfo();
        }
    }

    private void matchingInfo()
    {
        // CurKingdomSeasonStage is a numeric string. A value of 16 or less means the bracket, a
        // higher value means the audition round, and a non-numeric value makes int.Parse throw.
        if (int.Parse(season.CurKingdomSeasonStage) <= 16)
        {
            this.topSixteenInfo(); 
        }
        else
        {
            this.auditionInfo();
        }

        this.applyGob.SetActive(false);
        this.kingdomSeasonInfo.text = JsonUtil.getString("ui.kingseason.season", season.Season);
        // A finished season (state 3) highlights the top three and replaces the season text with
        // the finished text. The stage label is not set in that branch.
        if (season.State == 3)
        {
            this.topThreeLineColor();
            this.kingdomSeasonInfo.text = JsonUtil.getString("ui.kingseason.finished");
        }
        else if (int.Parse(season.CurKingdomSeasonStage) <= 2)
        {
            this.kingdomSeasonStage.text = JsonUtil.getString("ui.kingseason.final");
        }
        else
        {
            // The turn text gets the stage and half of it; for example, stage "8" gives 8 and 4.
            this.kingdomSeasonStage.text = JsonUtil.getString("ui.kingseason.turn", int.Parse(season.CurKingdomSeasonStage), int.Parse(season.CurKingdomSeasonStage) / 2);
        }
    }

    private void applySeasonInfo()
    {
        string id = HomeController.getPlayerProfile(false).Id_I;
        this.applyGob.SetActive(true);
        this.auditionGob.SetActive(false);

        this.sceneCtrl.cupGob.SetActive(false);

        // Players who have already applied see the second button. Others see the first, which is
        // disabled when the places are full.
        if(season.ApplyPlayerIdList.Contains(id))
        {
            this.applyButton[0].gameObject.SetActive(false);
            this.applyButton[1].gameObject.SetActive(true);
        }
        else 
        {
            this.applyButton[0].gameObject.SetActive(true);
            this.applyButton[1].gameObject.SetActive(false);
            // Greater or equal, so the button is disabled once the count reaches MaxPeople.
            if(season.ApplyPlayerIdList.Count >= seasonInfo.MaxPeople)
            {
                this.applyButton[0].enabled = false;
            }
        }

        this.kingdomSeasonStage.text = String.Empty;
        this.kingdomSeasonInfo.text = String.Empty;
        this.topSixteenGob.SetActive(false);

        // Spec times are compact strings: a colon goes after the first two characters and the last
        // two are dropped, e.g. "203000" becomes "20:3000", then "20:30".
        string starTime = seasonInfo.FightStarTime.Insert(2, ":");
        string endTime = seasonInfo.FightEndTime.Insert(2, ":");
        starTime = starTime.Substring(0, starTime.Length - 2);
        endTime = endTime.Substring(0, endTime.Length - 2);
        explain.text = JsonUtil.getString("ui.kingbattle.tip1", starTime, endTime)
                + "\n" + JsonUtil.getString("ui.kingbattle.tip2", seasonInfo.LvLimit, seasonInfo.FightLimit);

        // Remaining places are MaxPeople minus the applicants, e.g. 32 minus 20 shows 12. The
        // value reaches zero or below once the list is full.
        this.residueNum.text = JsonUtil.getString("ui.kingbattle.places") + ": " + (seasonInfo.MaxPeople - season.ApplyPlayerIdList.Count) + "";
        this.applySeason.text = JsonUtil.getString("ui.kingbattle.season", season.Season);
    }

    private void auditionInfo()
    {
        this.auditionGob.SetActive(true);
        this.topSixteenGob.SetActive(false);

        this.sceneCtrl.cupGob.SetActive(false);
        this.auditionSeason.text = JsonUtil.getString("ui.kingbattle.season", season.Season);

        // The audition round shows only the local player's own match, read from
        // "SelfKingdomSeasonMatching".
        this.createAgainstItem(this.auditionAgainstTrans);
    }

    private void topSixteenInfo()
    {
        this.auditionGob.SetActive(false);
        this.topSixteenGob.SetActive(true);

        this.sceneCtrl.cupGob.SetActive(true);
        // The start button is enabled here and then disabled below if the player has no own match
        // or the season is finished (state 3).
        this.sixteenStartBattleButton.isEnabled = true;

        // A stage of 2 or less is the final, which is when the third-place block becomes visible.
        if (int.Parse(season.CurKingdomSeasonStage) <= 2)
        {
            this.thirdGob.SetActive(true);
        }

        // A stored own match means the player is still in the bracket. Without one, the result
        // label says whether the player applied (state2) or not (state1).
        if (FennoDexApplication.Instance.Variables.ContainsKey("SelfKingdomSeasonMatching"))
        {
            this.sixteenAgainstTrans.gameObject.SetActive(true);
            this.kingdomSeasonResult.gameObject.SetActive(false);
            this.createAgainstItem(this.sixteenAgainstTrans);
        }
        else
        {
            this.kingdomSeasonResult.gameObject.SetActive(true);
            this.sixteenAgainstTrans.gameObject.SetActive(false);
            sixteenStartBattleButton.isEnabled = false;
            if (season.ApplyPlayerIdList.Contains(HomeController.getPlayerProfile(false).Id_I))
            {
                this.kingdomSeasonResult.text = JsonUtil.getString("ui.kingseason.state2");
            }
            else
            {
                this.kingdomSeasonResult.text = JsonUtil.getString("ui.kingseason.state1");
            }
        }

        if(season.State == 3)
        {
            sixteenStartBattleButton.isEnabled = false;
        }
        // The bracket names are redrawn on every pass through this view.
        this.sixteenDetailInfo();
    }

    public void sixteenDetailInfo()
    {
        // Without a stored sixteen list, the bracket is drawn as 15 empty matches.
        if (FennoDexApplication.Instance.Variables.ContainsKey("KingdomSeasonMatchingSixteenList"))
        {
            List<DKingdomSeasonMatching> kingMaList = FennoDexApplication.Instance.Variables["KingdomSeasonMatchingSixteenList"] as List<DKingdomSeasonMatching>;
            this.createNameItem(kingMaList, this.sixteenTrans);
        }
        else
        {
            this.createNameItem(15, this.sixteenTrans);
        }
    }

    /// <summary>
    /// Fills the 15 bracket matches from the list, two slots each; matches past the list's end stay
    /// null. Match 14 is the final and also sets the champion slot "31". When a third-place stage
    /// is stored, the method then fills the third-place pair and its winner slot.
    /// </summary>
    private void createNameItem(List<DKingdomSeasonMatching> kingMaList, Transform stage)
    {
        int midChilren = Mathf.FloorToInt(stage.childCount / 2);

        DKingdomSeasonStage CurKingdomSeasonStage = FennoDexApplication.Instance.Variables["CurKingdomSeasonStage"] as DKingdomSeasonStage;
        DKingdomSeason kingdomSeason = FennoDexApplication.Instance.Variables["DKingdomSeason"] as DKingdomSeason;

        // The bet string for the current stage goes to every slot controller.
        string beton = judgeBeton(kingdomSeason.CurKingdomSeasonStage);

        for (int i = 0; i <15; i++)
        {
            DKingdomSeasonMatching matching = null;
            if(i < kingMaList.Count)
            {
                matching = kingMaList[i];
            }
            for (int j = 0; j < 2; j++)
            {
                GameObject goo;
                // Slot children are named i*2+j+1, so match 0 uses "1" and "2" and the final,
                // match 14, uses "29" and "30". An existing child is reused, so repeated calls
                // don't stack copies.
                if (stage.FindChild((i * 2 + j + 1).ToString()).childCount != 0)
                {
                    goo = stage.FindChild((i * 2 + j + 1).ToString()).GetChild(0).gameObject;
                }
                else {
                    goo = UnityEngine.Object.Instantiate(this.nameI) as GameObject;
                    LuaUtil.initGameObject(goo, stage.FindChild((i * 2 + j + 1).ToString()), (i * 2 + j + 1).ToString());
                }

                UIRankingNameController ctrl = goo.GetComponent<UIRankingNameController>();
                
                if( i != 14)
                {
                    // The position string gives the side. Matches 0–3, 8–9 and 12 take side 0, and
                    // matches 4–7, 10–11 and 13 take side 1. This splits rounds of 8, 4 and 2
                    // matches into halves, and the final uses "2-j".
                    if( i < 4 || (i >=8 && i < 10) || (i>=12 && i < 13))
                    {
                        ctrl.setDate(this, matching,
                            CurKingdomSeasonStage, j, j + "-" + 0, beton);
                    }
                    else
                    {
                        ctrl.setDate(this, matching,
                            CurKingdomSeasonStage, j, j + "-" + 1, beton);
                    }
                }
                else
                {
                    ctrl.setDate(this, matching,
                        CurKingdomSeasonStage, j, 2 + "-" + j, beton);
                    
                    GameObject fifGoo;
                    if(stage.FindChild("31").childCount != 0)
                    {
                        fifGoo = stage.FindChild("31").GetChild(0).gameObject;
                    }
                    else
                    {
                        fifGoo = UnityEngine.Object.Instantiate(nameI) as GameObject;
                        LuaUtil.initGameObject(fifGoo, stage.FindChild("31"), "31");
                    }
                    
                    UIRankingNameController finalCtrl = fifGoo.GetComponent<UIRankingNameController>();
                    // A missing final match or an unfinished season leaves the champion slot
                    // empty.
                    if(matching == null)
                    {
                        finalCtrl.setDate("null", String.Empty);
                    }
                    else if(kingdomSeason.State == 3)
                    {
                        if(matching.WinnerId == String.Empty)
                        {
                            finalCtrl.setDate("null", "guowangpaiming1");
                        }
                        else
                        {
                            // WinnerId is expected to be one of PlayeridList, and k is its slot.
                            // The other finalist's slot is relabeled with the "guowangpaiming2"
                            // marker.
                            int k = matching.PlayeridList.IndexOf(matching.WinnerId);
                            finalCtrl.setDate(matching.PlayerNameList[k], "guowangpaiming1");
                            if(k != j)
                            {
                                ctrl.setDate(matching.PlayerNameList[j], "guowangpaiming2");
                            }
                        }
                    }
                    else
                    {
                        finalCtrl.setDate("null", String.Empty);
                    }
                }
            }
        }

        //判断第三排是否需要显示信息
        if (FennoDexApplication.Instance.Variables.ContainsKey("ThirdKingdomSeasonStage"))
        {
            // The third-place match uses bets for stage "3" and the stage and match stored under
            // the Third keys.
            string beton1 = this.judgeBeton("3");

            DKingdomSeasonStage kingdomSeasonStage = FennoDexApplication.Instance.Variables["ThirdKingdomSeasonStage"] as DKingdomSeasonStage;

            for (int i = 0; i < 1; i++)
            {
               
                    DKingdomSeasonMatching matching1 = FennoDexApplication.Instance.Variables["ThirdKingdomSeasonMatching"] as DKingdomSeasonMatching;
                    for (int j = 0; j < 2; j++)
                    {
                        GameObject goo1;
                        if (thirdTrans.FindChild((i * 2 + j + 1).ToString()).childCount != 0)
                        {
                            goo1 = thirdTrans.FindChild((i * 2 + j + 1).ToString()).GetChild(0).gameObject;
                        }
                        else
                        {
                            goo1 = UnityEngine.Object.Instantiate(this.nameI) as GameObject;
                            // New third-place slots are named 32 and 33, while their parents under
                            // thirdTrans are "1" and "2".
                            LuaUtil.initGameObject(goo1, thirdTrans.FindChild((i * 2 + j + 1).ToString()), (31 + i * 2 + j + 1).ToString());
                        }

                        UIRankingNameController ctrl1 = goo1.GetComponent<UIRankingNameController>();
                        ctrl1.setDate(this, matching1,
                            kingdomSeasonStage, j, 2 + "-" + j, beton1);

                        GameObject fifGoo1;
                        if (thirdTrans.FindChild("3").childCount != 0)
                        {
                            fifGoo1 = thirdTrans.FindChild("3").GetChild(0).gameObject;
                        }
                        else
                        {
                            fifGoo1 = UnityEngine.Object.Instantiate(this.nameI) as GameObject;
                            LuaUtil.initGameObject(fifGoo1, thirdTrans.FindChild("3"), "3");
                        }

                        UIRankingNameController finalCtrl = fifGoo1.GetComponent<UIRankingNameController>();
                        // The winner slot "3" follows the champion slot's rules, using the
                        // "guowangpaiming3" marker and with no loser relabel.
                        if (matching1 == null)
                        {
                            finalCtrl.setDate("null", String.Empty);
                        }
                        else if (kingdomSeason.State == 3)
                        {
                            if (matching1.WinnerId == String.Empty)
                            {
                                finalCtrl.setDate("null", "guowangpaiming3");
                            }
                            else
                            {
                                int k = matching1.PlayeridList.IndexOf(matching1.WinnerId);
                                finalCtrl.setDate(matching1.PlayerNameList[k], "guowangpaiming3");
                            }
                        }
                        else
                        {
                            finalCtrl.setDate("null", String.Empty);
                        }
                    }
               
            }
        }
    }

    /// <summary>
    /// Draws emptyNum placeholder matches with no data, no stage and no bet, using the same slot
    /// naming as the filled bracket.
    /// </summary>
    private void createNameItem(int emptyNum, Transform stage)
    {
        // Integer division already floors, e.g. 31 children give 15. Match i is compared with this
        // half of the child count, not with half of emptyNum.
        int midChilren = Mathf.FloorToInt(stage.childCount / 2);

        for (int i = 0; i < emptyNum; i++)
        {
            for (int j = 0; j < 2; j++)
            {
                GameObject goo;
                if (stage.FindChild((i * 2 + j + 1).ToString()).childCount != 0)
                {
                    goo = stage.FindChild((i * 2 + j + 1).ToString()).GetChild(0).gameObject;
                }
                else
                {
                    goo = UnityEngine.Object.Instantiate(this.nameI) as GameObject;
                    LuaUtil.initGameObject(goo, stage.FindChild((i * 2 + j + 1).ToString()), (i * 2 + j + 1).ToString());
                }

                UIRankingNameController ctrl = goo.GetComponent<UIRankingNameController>();

                // A single placeholder match is drawn as the final, with "2-j".
                if (emptyNum == 1)
                {
                    ctrl.setDate(this, null,
                        null, j, 2 + "-" + j, String.Empty);
                }
                else
                {
                    if (i < midChilren)
                    {
                        ctrl.setDate(this, null,
                            null, j, j + "-" + 0, String.Empty);
                    }
                    else
                    {
                        ctrl.setDate(this, null,
                            null, j, j + "-" + 1, String.Empty);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Shows the local player's own match in one pairing item under the given parent, reusing the
    /// parent's first child when one exists.
    /// </summary>
    private void createAgainstItem(Transform againstTrans)
    {
        GameObject goo;
        if (againstTrans.childCount != 0)
        {
            goo = againstTrans.GetChild(0).gameObject;
        }
        else
        {
            goo = UnityEngine.Object.Instantiate(this.againstObj) as GameObject;
            LuaUtil.initGameObject(goo, againstTrans);
        }

        UIKingdomSeasonAgainstItemController ctrl = goo.GetComponent<UIKingdomSeasonAgainstItemController>();
        DKingdomSeasonMatching matching = FennoDexApplication.Instance.Variables["SelfKingdomSeasonMatching"] as DKingdomSeasonMatching;
        ctrl.setDate(matching);
    }

    public void topThreeLineColor()
    {
        // Without a stored ranking, nothing is highlighted.
        if (FennoDexApplication.Instance.Variables.ContainsKey("KingSeasonRanking"))
        {
            DKingSeasonRanking dKingSeasonRanking = FennoDexApplication.Instance.Variables["KingSeasonRanking"] as DKingSeasonRanking;
            List<string> ranking = dKingSeasonRanking.Ranking;
            // Only the first three ids at most are ranked, as 1, 2 and 3. Ids with no registered
            // controller are skipped.
            int count = ranking.Count >3 ? 3 : ranking.Count;

            for (int i = 0; i < count; i++)
            {
                string id = ranking[i];
                if(itemCtrl.ContainsKey(id))
                {
                    for(int j=0; j < itemCtrl[id].Count; j++)
                    {
                        itemCtrl[id][j].lineCtrl.judgeColor(i + 1);
                        itemCtrl[id][j].setNameLight();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Null or empty ids are ignored, and the same controller is added only once per id.
    /// </summary>
    public void addRankingNameCtrl(string playerId, UIRankingNameController ctrl)
    {
        if(string.IsNullOrEmpty(playerId))
        {
            return;
        }

        if(!this.itemCtrl.ContainsKey(playerId))
        {
            this.itemCtrl.Add(playerId, new List<UIRankingNameController>(){ctrl});
        }
		else
		{
			List<UIRankingNameController> arr = this.itemCtrl[playerId];

			if(!arr.Contains (ctrl))
			{
				this.itemCtrl[playerId].Add(ctrl);

			}
		}
    }    

    /// <summary>
    /// Lights every slot registered for the id. An unknown id does nothing.
    /// </summary>
    public void nameLightColor(string id)
    {
        if(!this.itemCtrl.ContainsKey(id))
        {
            return;
        }

        for (int i = 0; i < this.itemCtrl[id].Count;i++ )
        {
            this.itemCtrl[id][i].setNameLight();
        }
    }

    /// <summary>
    /// Finds the player's bet entry for this season and stage. It returns empty when the profile
    /// has no bet list, the stage is empty, or the stage is above 8.
    /// </summary>
    private string judgeBeton(string seasonStage)
    {
        string beton = string.Empty;
        DPlayerProfile playerProfile = HomeController.getPlayerProfile(false);
        if (playerProfile.BetOnList!= null && seasonStage != string.Empty)
        {
            if (int.Parse(seasonStage) <= 8)
            {
                // Entries have the form "season-stage-rest", and the key joins season and stage
                // without the dash. For example, season 5 with stage "4" gives "54", so "5-4-abc"
                // yields "abc" after skipping the key length plus two dashes. When several entries
                // match, the last one wins.
                string result = season.Season + string.Empty + seasonStage;
                foreach (string playerBeton in playerProfile.BetOnList)
                {
                    string[] array = playerBeton.Split(new char[] { '-' });
                    if (array.Length > 2 && (result == array[0] + array[1]))
                    {
                        beton = playerBeton.Substring(result.Length + 2);
                    }
                }
            }
        }
        return beton;
    }
}
