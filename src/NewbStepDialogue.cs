/*
 * Shows one line of guide dialogue in a shared bubble panel under the UI mask root, then waits for
 * a click to move on. processImpl shows it once, on the first run or on a matching event, and
 * reuses a panel a previous dialogue step left in place. In the Battle scene it may also freeze
 * Time.timeScale. For role ids starting with "m-", the freeze is put off to run until the bubble's
 * monster model exists, so its animator can first be set to unscaled time. onExit removes the
 * panel unless the step asks to keep it, hides the mask and restores the battle time scale.
 */
using UnityEngine;
using FennoDex.UI;
using FennoDex.Application;
using com.model.bean.game.spec;
using FennoDex.Resource;
using FennoDex.Util;

public class NewbStepDialogue : NewbStep
{
    public NewbStepDialogue(INewb s, NewbFSM fsm)
        : base(s, fsm)
    {
        roleId      = s.Param[0];
        talkId      = s.Param[1];
        headName    = s.Param[2];
        // isLeft, isDelete and isPause are integer flags; a non-integer value throws here.
        isLeft      = int.Parse(s.Param[3]);
        isDelete    = int.Parse(s.Param[4]);
        isPause     = int.Parse(s.Param[5]);
    }

    override public void onEnter()
    {
        base.onEnter();
    }

    override public void run()
    {
        base.run();

        if (!canBeRun)
            return;

        if (triggerType == 0)
            processImpl();

        if (triggerType == 3 && spec.TriggerParam[0].Equals("Waiting") && FennoDex.UI.UIManager.waiting.isShow == false)
        {
            processImpl();
        }

        // 处理暂停场景局部变化
        if (roleId.StartsWith("m-") && canPause == false && isPause == 1 && dlg != null)
        {
            // canPause stops this block from repeating once the pause is made. Outside Battle, or
            // without isNewB, it stays false and the block runs again each frame.
            UINewbBubbleController controller = dlg.GetComponent<UINewbBubbleController>();

            if (controller.monsterSpec != null && controller.prefabObj != null)
            {
                Transform monsterModel = controller.prefabObj.transform.FindChild(controller.monsterSpec.Type);

                if (monsterModel != null)
                {
                    Animator ani = monsterModel.GetComponent<RoleAvatorController>().getAnimator();
                    // Switched to unscaled time so the monster keeps animating after timeScale
                    // drops to 0 below.
                    ani.updateMode = AnimatorUpdateMode.UnscaledTime;

                    string currentScene = FennoDexApplication.Instance.Variables["current_scene"] as string;

                    if (currentScene.Equals("Battle") && fsm.isNewB && isPause == 1)
                    {
                        Time.timeScale = 0.0f;
                        canPause = true;
                    }
                }

                
            }
        }
    }

    public override void onExit()
    {
        base.onExit();

        // An isDelete other than 0 keeps the panel for the next dialogue step, which finds it by
        // name and passes transDel 1. DestroyImmediate removes it at once, so a step entered in
        // the same frame does not pick up the old panel.
        if (dlg != null && isDelete == 0)
            GameObject.DestroyImmediate(dlg);

        UIManager.interactionMask.hide();

        string currentScene = FennoDexApplication.Instance.Variables["current_scene"] as string;

        if (currentScene.Equals("Battle"))
        {
            // Leaving any dialogue in Battle hands time back to the battle's own scale, whether or
            // not this step paused it.
            Time.timeScale = BattleController.battleTimeScale;
            canPause = false;
        }
    }

    

    override public void processEvent(NewbFSM.NewbEvent eve)
    {
        base.processEvent(eve);
        if (triggerType != 0 && triggerType == (int)eve.type)
        {
            processImpl();
        }
        else if (eve.type == NewbFSM.NewbEventType.NET_CLICK_UI && isShow)
        {
            // A click that arrives before the bubble is shown is ignored.
            fsm.executeNextStep(true);
        }
    }

    private void processImpl()
    {
        if (isShow == false)
        {
            isShow = true;
            UIManager.interactionMask.show();

            // transDel tells the bubble controller whether its panel was just made (0) or reused
            // from an earlier step (1).
            if (UIManager.maskRoot.transform.FindChild("UIxinshouyindao") == null)
            {
                Object prefabObj = ResourceManager.Instance.loadFromBundle("Global", "UIxinshouyindao.prefab");
                dlg = Object.Instantiate(prefabObj) as GameObject;
                LuaUtil.initGameObject(dlg, UIManager.maskRoot.transform, "UIxinshouyindao");
                transDel = 0;
            }
            else
            {
                dlg = UIManager.maskRoot.transform.FindChild("UIxinshouyindao").gameObject;
                transDel = 1;
            }
            UINewbBubbleController controller = dlg.GetComponent<UINewbBubbleController>();
            controller.init(talkId, roleId, headName, isLeft, transDel);

            // For monster roles the pause is left to run, which waits for the model to load first.
            if (!roleId.StartsWith("m-"))
            {
                string currentScene = FennoDexApplication.Instance.Variables["current_scene"] as string;

                // In Battle with isNewB, isPause 1 freezes time and 0 restores the battle scale;
                // without isNewB, the scale is always restored.
                if (currentScene.Equals("Battle") && fsm.isNewB && isPause == 1)
                    Time.timeScale = 0.0f;

                if (currentScene.Equals("Battle") && fsm.isNewB && isPause == 0)
                {
                    Time.timeScale = BattleController.battleTimeScale;
                }
                else if (currentScene.Equals("Battle") && fsm.isNewB == false)
                {
                    Time.timeScale = BattleController.battleTimeScale;
                }
            }
        }
    }

    private string roleId;
    private string talkId;
    private string headName;
    private int isLeft;
    private bool isShow = false;
    private GameObject dlg;
    private int isDelete;
    private int transDel;
    private int isPause;
    private bool canPause = false;
}
