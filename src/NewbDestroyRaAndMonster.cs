/*
 * A NewbStep that destroys a child object, found by the path and prefab name taken from the step's
 * params (type, path, prefab in that order). The interaction mask is shown while the step is
 * active. With triggerType 0 the destruction happens during run; otherwise it waits for an event
 * of that type, and any other NET_CLICK_UI event advances the FSM.
 */
using UnityEngine;
using com.model.bean.game.spec;

using FennoDex.UI;

public class NewbDestroyRaAndMonster : NewbStep {

    private string instancePath;
    private string instancePrefab;
    private string instanceType;

    private GameObject prefabObj;

    public NewbDestroyRaAndMonster(INewb s, NewbFSM fsm) : base(s, fsm) {
        instanceType = s.Param[0];
        instancePath = s.Param[1];
        instancePrefab = s.Param[2];
    }

    public override void onEnter() {
        base.onEnter();
        UIManager.interactionMask.show();
    }

    public override void onExit() {
        base.onExit();
        UIManager.interactionMask.hide();
    }

    public override void run() {
        base.run();

        if(!canBeRun) {
            return;
        }

        if(triggerType == 0) {
            processImpl();
        }

        // run advances to the next step whenever prefabObj holds no object.
        if (prefabObj == null)
            fsm.executeNextStep(true);
    }

    public override void processEvent(NewbFSM.NewbEvent eve) {
        base.processEvent(eve);

        if (triggerType != 0 && triggerType == (int)eve.type)
        {
            processImpl();
        }
        else if(eve.type == NewbFSM.NewbEventType.NET_CLICK_UI) {
            fsm.executeNextStep(true);
        }
    }

    private void processImpl()
    {
        // The object is looked up and destroyed only once; later calls do nothing while prefabObj
        // still holds it.
        if (prefabObj == null)
        {
            Transform prefabTf = GameObject.Find(instancePath).transform.FindChild(instancePrefab);

            if (prefabTf != null)
            {
                prefabObj = prefabTf.gameObject;

                GameObject.Destroy(prefabObj);
            }
        }
    }
}
