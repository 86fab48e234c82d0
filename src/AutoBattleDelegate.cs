/*
 * Toggles auto battle for the BattleController found on the BattleRoot variable. It flips the open
 * and closed labels and the icon, and stores "yes" or "no" under IsAutoBattle.
 */
using FennoDex.Delegate;
using FennoDex.Event;
using FennoDex.Application;
using FennoDex.Util;
using UnityEngine;



public class AutoBattleDelegate : UIDelegate
{

    public GameObject labelClose;
    public GameObject labelOpen;
    public GameObject spriteIcon;



    private BattleController battleCtrl;

    public void onClick(GameObject obj)
    {
        
        GameObject back = FennoDexApplication.Instance.Variables["BattleRoot"] as GameObject;
        battleCtrl = back.GetComponent<BattleController>();

        // Arena battles ignore the button, and while the newbie flow runs an error shows instead;
        // in both cases isAuto stays unchanged.
        if(battleCtrl.battleType == BattleType.BT_PVP_ARENA)
        {
            return;
        }

        com.model.thrift.game.DPlayerProfile player = FennoDexApplication.Instance.Variables["DPlayerProfile"] as com.model.thrift.game.DPlayerProfile;

        if (NewbFSM.instance.isRunning)
        {
            FennoDex.UI.UIManager.Instance.popErrorDlg("ui.confirm.error.you are in newb");
            return;
        }

        // isAuto, the shown objects and the stored flag change together.
        battleCtrl.isAuto = !battleCtrl.isAuto;

		if(battleCtrl.isAuto) 
		{
            labelOpen.SetActive(true);
            labelClose.SetActive(false);
			spriteIcon.SetActive(true);
			LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "IsAutoBattle", "yes");
		}
		else
		{
            labelClose.SetActive(true);
            labelOpen.SetActive(false);
			spriteIcon.SetActive(false);
			LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "IsAutoBattle", "no");
		}
    }



}
