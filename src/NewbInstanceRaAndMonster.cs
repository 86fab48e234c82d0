/*
 * Spawns one hero or monster model into the scene as a Newb step, then advances the state machine
 * once the model exists. The constructor reads the kind, a parent path and a prefab id from the
 * step's Param list. processImpl builds the model either on the first run (trigger type 0) or when
 * a matching event arrives. The next run that sees prefabObj set calls executeNextStep. The
 * interaction mask stays up from onEnter to onExit, and both branches need the Home root
 * registered as HomeRoot, since that is where the camera comes from.
 */
using UnityEngine;
using System.Collections.Generic;
using FennoDex.UI;
using FennoDex.StateMachine;
using FennoDex.Application;
using com.model.bean.game.spec;
using FennoDex.Util;
using FennoDex.Resource;

public class NewbInstanceRaAndMonster : NewbStep
{
    public NewbInstanceRaAndMonster(INewb s, NewbFSM fsm)
        : base(s, fsm)
    {
        instanceType     = s.Param[0];
        instancePath     = s.Param[1];
        instancePrefab   = s.Param[2];
    }

    override public void onEnter()
    {
        base.onEnter();
        UIManager.interactionMask.show();
    }

    public override void onExit()
    {
        base.onExit();
        UIManager.interactionMask.hide();
    }

    override public void run()
    {
        base.run();

        // Nothing is built while the step's scene is not loaded or while the base camera glide is
        // still pending.
        if (!canBeRun)
            return;

        if (triggerType == 0)
            processImpl();

        // For an event trigger, processImpl runs inside processEvent, so this check moves the step
        // on at the following run.
        if (prefabObj != null)
        {
            fsm.executeNextStep(true);
        }
    }

    override public void processEvent(NewbFSM.NewbEvent eve)
    {
        base.processEvent(eve);
        if (triggerType != 0 && triggerType == (int)eve.type)
        {
            processImpl();
        }
        else if (eve.type == NewbFSM.NewbEventType.NET_CLICK_UI)
        {
            // A UI click moves on even if no model was built, for example when the type is neither
            // "hero" nor "Monster".
            fsm.executeNextStep(true);
        }
    }

    private void processImpl()
    {
        // prefabObj also serves as the run-once flag. The type compare is case-sensitive, and any
        // other type leaves prefabObj null, so run never advances on its own.
        if (prefabObj == null)
        {
            if (instanceType.Equals("hero"))
            {
                GameObject RoleRoot = FennoDexApplication.Instance.Variables["HomeRoot"] as GameObject;
                HomeController homeConttoller = RoleRoot.GetComponent<HomeController>();
                Object roleAbj = ResourceManager.Instance.loadFromBundle("Global", "RoleRoot.prefab");
                prefabObj = Object.Instantiate(roleAbj) as GameObject;
                GameObject hero = GameObject.Find(instancePath);
                // The shared root prefab is placed under the object found at instancePath,
                // together with the prefab id.
                LuaUtil.initGameObject(prefabObj, hero.transform, instancePrefab);
           
                HeroController controller = prefabObj.GetComponent<HeroController>();

                // The hero controller gets a DHero that carries only the prefab id as its RefId.
                com.model.thrift.game.DHero dHero = new com.model.thrift.game.DHero();
                dHero.RefId = instancePrefab;
                controller.refCameraTrans = homeConttoller.cameraTrans;
                controller.setData(dHero);
 
                Dictionary<string, object> normalAtkParam = State.createParam();
                

                controller.pushState("NORMAL", normalAtkParam, true);
            }
            else if (instanceType.Equals("Monster"))
            {
                GameObject RoleRoot = FennoDexApplication.Instance.Variables["HomeRoot"] as GameObject;
                HomeController homeConttoller = RoleRoot.GetComponent<HomeController>();
                Object roleAbj = ResourceManager.Instance.loadFromBundle("Global", "MonsterRoot.prefab");
                prefabObj = Object.Instantiate(roleAbj) as GameObject;
                GameObject monster = GameObject.Find(instancePath);
                LuaUtil.initGameObject(prefabObj, monster.transform, instancePrefab);

                MonsterController controller = prefabObj.GetComponent<MonsterController>();
          
                // Unlike the hero branch, the monster's data comes from the spec table, keyed by
                // the prefab id.
                IMonster imonster = FennoDexApplication.getSpecItem<IMonster>(instancePrefab);
                controller.refCameraTrans = homeConttoller.cameraTrans;
                controller.setData(imonster);
                controller.turnRight();

                Dictionary<string, object> normalAtkParam = State.createParam();
                controller.pushState("NORMAL", normalAtkParam, true);
            }
        }
    }
    private string instancePath;
    private string instancePrefab;
    private string instanceType;
    private GameObject prefabObj = null;
 
}
