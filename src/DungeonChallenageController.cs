/*
 * Shows a dungeon's challenge-difficulty badge and handles clicks on it. init reads
 * dungeonCtrl.data and hides the badge for challenge states 0 and 4. Otherwise it sets the icon
 * and localized label from ChallenageState + 1, and it shows the lock when the dungeon's state
 * exceeds the city's ChallenageState stored under "DCity". onClick repeats that lock check, then
 * stores the dungeon Id_I under "CurDungeonId" and pushes a Game.SwitchScene event to "World".
 */
using FennoDex.Application;
using FennoDex.Controller;
using FennoDex.Event;
using FennoDex.UI;
using FennoDex.Util;

using UnityEngine;
using com.model.thrift.game;

public class DungeonChallenageController : FrameController,IInteractional {

    public DungeonController dungeonCtrl;

    public GameObject lockSprite;
    
    public tk2dSprite difficultyIcon;

    public TextMesh difficultyLabel;

	//------------------------------------------------------------
    // 方法
	//------------------------------------------------------------

	/// <summary>
    /// 初期化
    /// </summary>
    public void init()
    {
        if (dungeonCtrl == null)  return;
        com.model.thrift.game.DDungeon data = dungeonCtrl.data;        
        // The badge is only configured for dungeons whose State is above 3; for other states the
        // object is left untouched.
        if ((data == null) || data.State <= 3)  return;

        if (data.ChallenageState == 4 || data.ChallenageState == 0){
            gameObject.SetActive(false);
            return;        
        }

        gameObject.SetActive(true);

        // Example: challenge state 2 selects sprite "nandu3" and text key "ui.difficulty.3".
        difficultyIcon.SetSprite("nandu" + (data.ChallenageState + 1).ToString());// 设置挑战难度图标

        difficultyLabel.text = JsonUtil.getString("ui.difficulty." + (data.ChallenageState + 1));   // 设置挑战难度名称
        
        // 挑战难度名称颜色
        if (data.ChallenageState == 0)
        {
            difficultyLabel.color = K0Util.HERO_QUALITY_0_COLOR;
        }
        else if (data.ChallenageState == 1)
        {
            // States 1 to 3 take their label colours from the matching K0Util hero quality
            // colours.
            difficultyLabel.color = K0Util.HERO_QUALITY_1_COLOR;
        }
        else if (data.ChallenageState == 2)
        {
            difficultyLabel.color = K0Util.HERO_QUALITY_2_COLOR;
        }
        else if (data.ChallenageState == 3)
        {
            difficultyLabel.color = K0Util.HERO_QUALITY_3_COLOR;
        }

        DCity city = FennoDexApplication.Instance.Variables["DCity"] as DCity;
        // Adding one to both sides leaves this the same as comparing the raw states, e.g. dungeon
        // 3 against city 2 shows the lock.
        if (dungeonCtrl.data.ChallenageState + 1 > city.ChallenageState + 1)
        {
            lockSprite.SetActive(true);
        }
        else
        {
            lockSprite.SetActive(false);
        }
    }
	
    /// <summary>
    /// 点击
    /// </summary>
    public override void onClick()
    {        
        if (dungeonCtrl == null || dungeonCtrl.data == null) return;       
         
        DCity city = FennoDexApplication.Instance.Variables["DCity"] as DCity;

        if (dungeonCtrl.data.ChallenageState+1 > city.ChallenageState+1)
        {
            // A locked dungeon shows an error dialog and stops here, so no scene switch happens.
            UIManager.Instance.popErrorDlg("ui.confirm.text.level is locked");
            return;
        }

        // The chosen dungeon id is written to the shared Variables before the switch event is
        // pushed.
        LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "CurDungeonId", dungeonCtrl.data.Id_I);

        GameEvent ev = LuaUtil.createGameEvent("Game.SwitchScene");
        ev.Param.Add("sceneName", "World");
        EventManager.Instance.pushEvent(ev, FennoDexApplication.Instance.gameObject);
    }
}
