/*
 * Shows a popup prefab with a line of text looked up by key, freezes time while in Battle, and
 * moves on when the player clicks. Param[0] names the prefab in the Global bundle, and Param[1] is
 * the string key for its text. processImpl runs once: on the first run, on a matching event, or
 * when the waiting panel closes for trigger 3. onExit destroys the popup, hides the mask and
 * restores the battle time scale.
 */
using UnityEngine;
using FennoDex.Application;
using FennoDex.UI;
using com.model.bean.game.spec;
using FennoDex.Resource;
using FennoDex.Util;
using LitJson;

public class NewbStepIkon : NewbStep
{
    public NewbStepIkon(INewb s, NewbFSM fsm)
        : base(s, fsm)
    {
        ikonName = s.Param[0];
    }

    /// <summary>
    /// Declared virtual rather than override, so it hides NewbStep.onEnter; since it only calls the
    /// base, the same code runs either way.
    /// </summary>
    public virtual void onEnter()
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
    }

    public override void onExit()
    {
        base.onExit();

        if (dlg != null)
            GameObject.Destroy(dlg);

        UIManager.interactionMask.hide();
        string currentScene = FennoDexApplication.Instance.Variables["current_scene"] as string;

        if (currentScene.Equals("Battle"))
        {
            Time.timeScale = BattleController.battleTimeScale;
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
            // A click that arrives before the popup is shown does not advance the step.
            fsm.executeNextStep(true);
        }
    }

    private void processImpl()
    {
        if (isShow == false)
        {
            UIManager.interactionMask.show();
            isShow = true;
            string currentScene = FennoDexApplication.Instance.Variables["current_scene"] as string;

            if (currentScene.Equals("Battle"))
            {
                // The pause lasts until onExit; the base camera glide still runs, because it uses
                // unscaled time.
                Time.timeScale = 0.0f;
            }
             
            Object prefabObj = ResourceManager.Instance.loadFromBundle("Global", ikonName);
            dlg = Object.Instantiate(prefabObj) as GameObject;
            // The popup is set up with no parent and no name.
            LuaUtil.initGameObject(dlg, null,null);

            object v = null;
            JsonData stringConfig = null;
            if (FennoDexApplication.Instance.Config.TryGetValue("string", out v))
            {
                stringConfig = (JsonData)v;
            }

            dlg.GetComponent<IkonController>().tm.text = JsonUtil.getString(spec.Param[1]);
        }
    }

    private string ikonName;
    private bool isShow = false;
    private GameObject dlg;
}
