/*
 * Resumes a paused boss battle. When the controller reached through UIBattleBossController is not
 * running, onClick restores the battle time scale, marks the battle as running, closes the top UI
 * and resumes the sprite animator of each present avatar in teamTable entries 2 and 3.
 */
using FennoDex.Application;
using FennoDex.Delegate;
using FennoDex.UI;
using UnityEngine;

public class ContinueBattleDelegate : UIDelegate
{
    public GameObject uiRoot;

    public void onClick(GameObject obj)
    {
        GameObject btlRootObj = FennoDexApplication.Instance.Variables["BattleRoot"] as GameObject;
        BattleController ctrl = btlRootObj.GetComponent<BattleController>();
        UIBattleBossController uiCtrl = uiRoot.GetComponent<UIBattleBossController>();
        bool running = uiCtrl.bcCtrl.running;
        // Only a battle that is not running is resumed; it then runs again.
        if (!running)
        {
            // Time.timeScale is global in Unity, so this also restores the speed of everything
            // else that is scaled by time.
            Time.timeScale = BattleController.battleTimeScale;
            uiCtrl.bcCtrl.running = true;
            UIManager.Instance.popUI(1, false);
            // Avatars in entry 2 also resume their skill ball, the child named ball- plus their
            // giftType, when that child exists. Entry 3 avatars resume only the animator, and null
            // avatars are skipped.
            for (int i = 0; i < ctrl.teamTable[2].Count; i++)
            {
                if (ctrl.teamTable[2][i].avatorCtrl != null)
                {
                    ctrl.teamTable[2][i].avatorCtrl.getComponent("A-MO-1").GetComponent<tk2dSpriteAnimator>().Resume();
                    Transform ball3 = ctrl.teamTable[2][i].avatorCtrl.getComponent("ae-4").transform.FindChild("ball-" + ctrl.teamTable[2][i].giftType);

                    if (ball3 != null)
                    {
                        ball3.GetComponent<SkillBallController>().resume();
                    }
                }
            }
            for (int i = 0; i < ctrl.teamTable[3].Count; i++)
            {
                if (ctrl.teamTable[3][i].avatorCtrl != null)
                {
                    ctrl.teamTable[3][i].avatorCtrl.getComponent("A-MO-1").GetComponent<tk2dSpriteAnimator>().Resume();
                }

            }
        }
    }
}
