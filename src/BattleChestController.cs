/*
 * A battle chest drop that, when clicked, moves toward the chest counter in the battle UI and
 * plays a collect sound.
 */
using UnityEngine;
using FennoDex.Action;
using FennoDex.Event;
using FennoDex.Util;
using FennoDex.Controller;

public class BattleChestController : DropObjectController 
{
    public int type{
        set;
        get;
    }

    public override void onClick(){
        UIBattleController battleUIController = battleCtrl.battleUIScript;
        bool flag = initLinear(battleUIController.getChestTargetPositionInWorld(battleCtrl.cameraObject.GetComponent<Camera>()));
        // The counter label is parsed as an integer and raised by one, and only when initLinear
        // accepted the move.
        if(flag){
            string num =  battleCtrl.battleUIScript.chestNum.text;
            battleCtrl.battleUIScript.chestNum.text = (int.Parse(num) + 1).ToString();
        }
        AudioManager.instance.playSound("Collect-3", gameObject);
    }
}
