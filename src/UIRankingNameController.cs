/*
 * Draws one player name entry in the kingdom season bracket. The first setDate fills the entry
 * from a matching and the current stage. It colours the name, may show betOnGob or button[1], then
 * creates a line object and registers with the scene controller under the player id. The second
 * setDate shows a winner name with an optional ranking sprite and creates no line. setNameLight
 * re-highlights a stored name, and outlineBorderState switches between the two border objects.
 */
using System;
using FennoDex.Config;
using FennoDex.Util;
using FennoDex.Application;
using FennoDex.UI;
using LitJson;
using UnityEngine;

public class UIRankingNameController : UIController {

    public UISprite rankingS;
	public UILabel rankingL;

	public UILabel rname;			// 1号选手
	public UIButton[] button;		// 0下注按钮 1观战按钮

	public UnityEngine.Object lineItem;

    public GameObject betOnGob;
	public GameObject[] outlineBorder;
	
	public Transform nextTrans;
	public Transform preTrans;
	
	/// <summary>
	/// This stays empty when there is no matching, and createLineItem registers with rootCtrl only
	/// when it is non-empty.
	/// </summary>
	private String playerId = string.Empty;
	
	private int index;
	private String postion;
	private String playerName = string.Empty;
	private JsonData str;			// 文字表
	private String selfPlayerId = string.Empty;
	
    public UIKingdomSeasonSceneController rootCtrl { 
        get; 
        set; 
    }
	
	public com.model.thrift.game.DKingdomSeasonMatching matching {
        get;
        set;
    }
	
	public UIKingdomSeasonLineController lineCtrl {
        get;
        set;
    }
	
	void Start()
    {
	}

	public void setDate(UIKingdomSeasonSceneController rootCtrl, com.model.thrift.game.DKingdomSeasonMatching matching, 
	                    com.model.thrift.game.DKingdomSeasonStage stage, int index, String postion, string beton) 
	{
		this.rootCtrl = rootCtrl;
		this.matching = matching;
		this.index = index;
		this.postion = postion;
		
		// 文字
		str = FennoDex.Application.FennoDexApplication.Instance.Config["string"] as JsonData;
		
		// 按钮是否显示
		button[0].gameObject.SetActive(false);
		button[1].gameObject.SetActive(false);
		betOnGob.SetActive(false);

		// 排名隐藏
		rankingL.gameObject.SetActive(false);
		rankingS.gameObject.SetActive(false);
		
		// 亮框与否
		this.outlineBorderState(0);
	
		com.model.thrift.game.DPlayerProfile selfPlayer = HomeController.getPlayerProfile();
		selfPlayerId = selfPlayer.Id_I;
		
		// 名字颜色
		String nameColor = "[403b3b]";
		
		// 没有选手
		if(matching == null) {
			// With no matching, the entry shows the state3 text and still creates its line. With a
			// matching, index must be 0 or 1, because the opponent is read at 1 - index.
			rname.text = nameColor + JsonUtil.getString("ui.kingseason.state3");
		} else 
		{
			// 1号选手
			playerId = matching.PlayeridList[index];
			
			// 2号选手
			String enemyId = matching.PlayeridList[1 - index];
			
			// 颜色 
			if(stage != null) {
				// The stage id must be "season" followed by a number, and the remainder is
				// compared with Schedule_K: "season4" gives "4". A remainder that is not a number
				// makes int.Parse throw below.
				String curStage = stage.Id_I.Replace("season", string.Empty);

				// The player's own entry gets its colour and lit border even outside the current
				// stage, and the check at 706 stops the current-stage branch from recolouring it.
				if(playerId == selfPlayerId) {
					nameColor = "[4efbc3]";			// 自己1号
					this.outlineBorderState(1);
				}
                if(playerId != string.Empty && int.Parse(matching.Schedule_K) == int.Parse(curStage)) // 选手不为空 && 历史展示当前周期恢复当前
				{
                    if(playerId != selfPlayerId) {		// 1号
						nameColor = "[e3ad87]";
						this.outlineBorderState(1);
					}
					
					// 名字置亮
					rootCtrl.nameLightColor(playerId);

					// 下注、观战判断     
					if(int.Parse(matching.Schedule_K) <= 8 && enemyId != string.Empty && rootCtrl.season.State == 2) 
					{
						// This is reached for a current-stage matching with Schedule_K of 8 or
						// less, an opponent id and season State 2. If a bet exists, only the entry
						// bet on shows betOnGob and no button appears; with no bet, button[1] is
						// shown.
						if(beton != string.Empty) {
							if(beton == playerId) {
								betOnGob.SetActive(true);
							}
							
						} else {
							// 观战
							button[1].gameObject.SetActive(true);
						}		
					}
				} 
			}

			// 名字
			if(matching.PlayerNameList != null && playerId != string.Empty) {
				rname.text = nameColor + matching.PlayerNameList[index];
			    playerName = matching.PlayerNameList[index];
			} else {
				// A null name list or an empty player id both fall back to the state3 text.
				rname.text = nameColor + JsonUtil.getString("ui.kingseason.state3");
			}
		}

		// 生成线
		createItem();
	}
	
	/// <summary>
	/// The ranking, when given, is used directly as the sprite name. A winner of "null" or empty
	/// shows the state3 text with border 0.
	/// </summary>
	public void setDate(String winerName, String ranking = "") {
		// 文字
		str = FennoDex.Application.FennoDexApplication.Instance.Config["string"] as JsonData;
		
		// 按钮隐藏
		button[0].gameObject.SetActive(false);
		button[1].gameObject.SetActive(false);
		
		// 排名隐藏
		rankingL.gameObject.SetActive(false);
		rankingS.gameObject.SetActive(false);
		betOnGob.SetActive(false);
		
		String selfPlayerName = HomeController.getPlayerProfile().NickName_K;
		// 名字颜色
		String nameColor = "[403b3b]";
		
		// 排名
		if(ranking != string.Empty) {
			rankingS.gameObject.SetActive(true);
			rankingS.spriteName = ranking;
		} 
		
		// 胜利者
		if(winerName != "null" && winerName != string.Empty) {
			// Here the player's own entry is found by comparing nicknames rather than ids, and
			// both branches light border 1.
			if(winerName == selfPlayerName) {
				nameColor = "[4efbc3]";		// 括号内自己，亮框
			} else {
				nameColor = "[e3ad87]";		// 不亮框
			}
			this.outlineBorderState(1);

			rname.text = nameColor + winerName;
		} else {
			rname.text = nameColor + JsonUtil.getString("ui.kingseason.state3");
			this.outlineBorderState(0);
		}
	}

	private void createItem() 
	{
		this.createLineItem(transform.parent);
	}
	
	private void createLineItem(Transform trans) 
	{
		GameObject lineObj = Instantiate(lineItem) as GameObject;		// 线
		
		LuaUtil.initGameObject(lineObj, trans, null);
		
		this.lineCtrl = lineObj.GetComponent<UIKingdomSeasonLineController>();		//  线条控制器
		
		// The object's own name must parse as an integer position. Positions up to 16 give state
		// 0, 17 to 24 give 1, 25 to 28 give 2, 29 and 30 give 3, and anything higher gives 4. For
		// example, "22" gives 1.
		int postionInt = int.Parse(transform.name);

		
        int states = 0;
		if(postionInt <= 8) {
			states = 0;
		} else if(postionInt > 8 && postionInt <= 16) {
			states = 0;
		} else if(postionInt > 16 && postionInt <= 20) {
			states = 1;
		} else if(postionInt > 20 && postionInt <= 24) {
			states = 1;
		} else if(postionInt > 24 && postionInt <= 26) {
			states = 2;
		} else if(postionInt > 26 && postionInt <= 28) {
			states = 2;
		} else if(postionInt == 29) {
			states = 3;
		} else if(postionInt == 30) {
			states = 3;
		} else {
			states = 4;
		}
		
		lineCtrl.setDate(states, postion);

		// 添加到视图
		if(playerId != string.Empty) {
			rootCtrl.addRankingNameCtrl(playerId, this);
		}
	}

    
	// 名字置亮
	public void setNameLight() {
		com.model.thrift.game.DPlayerProfile profile = HomeController.getPlayerProfile();
		String selfName = profile.NickName_K;
		
		// Only entries whose name was filled from a matching react; entries showing the state3
		// text stay as they are.
		if(playerName != string.Empty) {
			if(playerName == selfName) {
				rname.text = "[4efbc3]" + playerName;			// 括号内自己
			} else {				
				rname.text = "[e3ad87]" + playerName;			// 不亮框
			}
			
			this.outlineBorderState(1);
		}
	}
	
	public String getPlayerId() {
		return playerId;
	}
	
	// 框的显示
	public void outlineBorderState(int index) {
		// index must be 0 or 1, because it shows outlineBorder[index] and hides the other. Callers
		// pass 1 when highlighting a name and 0 on reset.
		outlineBorder[index].SetActive(true);
		outlineBorder[1 - index].SetActive(false);
	}
}
