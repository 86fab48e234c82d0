/*
 * Base state for Newb steps; each step is driven by one INewb spec entry and run by a NewbFSM. If
 * the game is not yet in the step's scene, onEnter moves it there, building a fixed battle for
 * "Battle-Newb". If it already is, onEnter starts an optional camera glide to the spec's anchor.
 * run keeps the glide going, retries the enter work once the scene has loaded, and asks the FSM
 * for the next step when the spec's completion condition holds. Subclasses call base.run and then
 * check canBeRun, so their own work waits until the scene matches and the glide has ended. The
 * condition checks read shared game state from FennoDexApplication.Instance.Variables.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using FennoDex.StateMachine;
using UnityEngine;
using FennoDex.Application;
using com.model.bean.game.spec;
using FennoDex.Resource;
using FennoDex.Util;
using com.model.thrift.game;

public class NewbStep : State
{
    /// <summary>
    /// Duration in seconds of every anchor glide; speed is derived from it, so any distance takes
    /// this long.
    /// </summary>
    static float movingTime = 1.0f;

    public NewbStep(INewb s, NewbFSM fsm)
    {
        spec         = s;
        this.fsm     = fsm;
        name         = s.Idx.ToString();
        // Zero means a subclass acts on its first run; any other value is matched against the
        // integer of an incoming event's type.
        triggerType  = s.TriggerType;
    }

    public INewb NewbSpec
    {
        get
        {
            return spec;
        }
    }

    public bool canBeRun
    {
        get
        {
            string currentScene = FennoDexApplication.Instance.Variables["current_scene"] as string;
            // This is a prefix test, so with current scene "Battle" a spec scene of "Battle-Newb"
            // counts as loaded. needMoveCamera keeps this false from the moment an anchor is set
            // until the glide ends.
            return spec.Scene.StartsWith(currentScene) && needMoveCamera==false;
        }
    }

    virtual public void processEvent(NewbFSM.NewbEvent eve)
    {

    }

    override public void onEnter()
    {
        string currentScene = FennoDexApplication.Instance.Variables["current_scene"] as string;
        // Here only the scene load starts; the enter work is done later by run, once the scene
        // name matches.
        if (!spec.Scene.StartsWith(currentScene))
        {
            if (spec.Scene.Equals("Battle-Newb"))
            {
                // "Battle-Newb" is reached through a battle built from five fixed hero ids and
                // level "lv-1000", not through switchScene.
                List<DHero> heros = new List<DHero>();

                DHero dhero = new DHero();
                dhero.RefId = "hero-199";
                heros.Add(dhero);

                dhero = new DHero();
                dhero.RefId = "hero-200";
                heros.Add(dhero);

                dhero = new DHero();
                dhero.RefId = "hero-205";
                heros.Add(dhero);

                dhero = new DHero();
                dhero.RefId = "hero-18";
                heros.Add(dhero);

                dhero = new DHero();
                dhero.RefId = "hero-37";
                heros.Add(dhero);
                

                ILevel level = FennoDexApplication.getSpecItem<ILevel>("lv-1000");
                Dictionary<string, object> param = new Dictionary<string, object>();
                param.Add("BattleElementType", level.Elemnent);
                // The level's element supplies both the BattleElementType parameter and the
                // background name, which is "b-" followed by the element.
                string bg = "b-" + level.Elemnent;

                BattleController.EnterBattle(BattleEnemyType.BET_NEWBIE, BattleType.BT_PVE_NEWB, heros, level.BossList, bg,
                    level.BubbleProbability, true, 0, param);
            }
            else
            {
                FennoDexApplication.switchScene(spec.Scene, null);
            }
            
        }
        else
        {
            onEnterImpl();
        }
    }

    private void onEnterImpl()
    {
        // hasEnter is set only once an anchor is found, so a step with no anchor repeats the
        // string check below on every run.
        if (hasEnter)
            return;

        string currentScene = FennoDexApplication.Instance.Variables["current_scene"] as string;
        // The spec uses the literal text "null" to mean no anchor; such a step never moves the
        // camera, and needMoveCamera stays false.
        if (!spec.CameraAnchor.Equals("null"))
        {
            // This is raised before the anchor lookup. If the anchor is not found yet, canBeRun
            // stays false and each run retries this method until the anchor appears.
            needMoveCamera = true;
            GameObject root = FennoDexApplication.Instance.Variables[currentScene + "Root"] as GameObject;
            GameObject go = GameObject.Find(spec.CameraAnchor);
            if (go != null)
            {
                hasEnter = true;

                movingCamera = true;

                Vector3 pos = go.transform.position;

                SceneController SceneController = root.GetComponent<SceneController>();
                cameraTrans = SceneController.cameraTrans;

                // The target is put in the camera parent's space so it can be compared with, and
                // written to, localPosition.
                cameraTargetPos = cameraTrans.parent.InverseTransformPoint(pos);

                // The speed covers the whole distance in movingTime seconds: a camera at x 2, a
                // target at x 7 and a movingTime of 1 give speed.x 5 per second.
                speed = new Vector2((cameraTargetPos.x - cameraTrans.localPosition.x) / movingTime, (cameraTargetPos.y - cameraTrans.localPosition.y) / movingTime);

                // An anchor ref of "x" keeps the camera's height, and "y" keeps its horizontal
                // place; any other value moves on both axes.
                if (spec.CameraAnchorRef.Equals("x"))
                {
                    speed.y = 0;
                    cameraTargetPos.y = cameraTrans.localPosition.y;
                }
                else if (spec.CameraAnchorRef.Equals("y"))
                {
                    speed.x = 0;
                    cameraTargetPos.x = cameraTrans.localPosition.x;
                }
            }
        }
    }

    override public void run()
    {
        if (needMoveCamera && movingCamera)
        {
            // Unscaled time keeps the glide going while a dialogue or icon step holds
            // Time.timeScale at 0.
            cameraTrans.Translate(speed.x * Time.unscaledDeltaTime, speed.y * Time.unscaledDeltaTime, 0);
            timer += Time.unscaledDeltaTime;

            if (timer >= movingTime)
            {
                // The last frame snaps to the exact target, so rounding in the per-frame steps
                // never leaves the camera off its mark. Clearing needMoveCamera lets canBeRun turn
                // true.
                cameraTrans.localPosition = new Vector3(cameraTargetPos.x, cameraTargetPos.y, cameraTrans.localPosition.z);
                movingCamera = false;
                needMoveCamera = false;
            }
        }

        //在等待运行过程中，场景加载的问题
        string currentScene = FennoDexApplication.Instance.Variables["current_scene"] as string;
        // This prefix check, matching canBeRun, picks up a scene that finished loading after onEnter ran.
        if (spec.Scene.StartsWith(currentScene))
        {
            onEnterImpl();
        }

        // Completion goes through the static NewbFSM.instance rather than the fsm passed to the
        // constructor.
        if (isNewbStepFinished())
            NewbFSM.instance.executeNextStep(true);
    }

    public override void onExit()
    {
        
    }

    // 是否运行下一个新手步骤
    public bool isNewbStepFinished()
    {
        INewb newbInfo = spec;
        // Condition picks the check: 0 never finishes here, so the step ends only through its
        // subclass or an event; 1 is team size, 2 buildings, 3 heroes, 4 dungeon and 5 kingdom;
        // any other value also returns false.
        switch (newbInfo.Condition)
        {
            case 0:
                {
                    return false;
                }
            case 1:
                {
                    return conditionForPVE(newbInfo);
                }
            case 2:
                {
                    return conditionForBuilding(newbInfo);
                }
            case 3:
                {
                    return conditionForHero(newbInfo);
                }
            case 4:
                {
                    return conditionForDungeon(newbInfo);
                }
            case 5:
                {
                    return conditionForKing(newbInfo);
                }
            default:
                {
                    break;
                }
        }

        return false;
    }

    private bool conditionForPVE(INewb newbInfo)
    {
        // Both parameters are parsed before the switch, so each must be an integer even for value
        // types that have no case.
        int valueType = int.Parse(newbInfo.ConditionParam[0]);
        int value = int.Parse(newbInfo.ConditionParam[1]);
        switch (valueType)
        {
            case 2:
                {
                    // 上阵英雄数量
                    com.model.thrift.game.DPlayerProfile profile = FennoDexApplication.Instance.Variables["DPlayerProfile"] as com.model.thrift.game.DPlayerProfile;
                    // A null team counts as not done.
                    if (profile.BattleTeam != null)
                    {
                        int count = profile.BattleTeam.Count;
                        if (count >= value)
                        {
                            return true;
                        }
                    }
                    break;
                }
            default:
                {
                    break;
                }
        }
        return false;
    }

    private bool conditionForBuilding(INewb newbInfo)
    {
        int valueType = int.Parse(newbInfo.ConditionParam[0]);
        com.model.thrift.game.DCity dCity = FennoDexApplication.Instance.Variables["DCity"] as com.model.thrift.game.DCity;
        switch (valueType)
        {
            case 1:
                {
                    int value = int.Parse(newbInfo.ConditionParam[1]);
                    // Type 1: ConditionParam[1] is the least number of buildings the city must
                    // have.
                    if (dCity.BuildingList.Count >= value)
                    {
                        return true;
                    }
                    break;
                }
            case 2:
                {
                    // Type 2: ConditionParam[1] is a building ref id and [2] is the state that
                    // building must be in.
                    string value = newbInfo.ConditionParam[1];
                    int state = int.Parse(newbInfo.ConditionParam[2]);
                    IList buildingList = FennoDexApplication.Instance.Variables["BuildingList"] as IList;
                    foreach (string dbuildingId in dCity.BuildingList)
                    {
                        // Each id in the city's list is looked up in the BuildingList variable by
                        // its Id_I field.
                        com.model.thrift.game.DBuilding dbuilding = LuaUtil.getValueWithIdFromList(buildingList, "Id_I", dbuildingId) as com.model.thrift.game.DBuilding;
                        if (dbuilding.RefId.Equals(value))
                        {
                            if (dbuilding.State == state)
                            {
                                return true;
                            }
                            else
                            {
                                // Only the first building with that ref id is judged. If the city
                                // holds two and the first has another state, the search stops and
                                // the result is false.
                                break;
                            }
                        }
                    }

                    break;
                }
            default:
                {
                    break;
                }
        }
        return false;
    }

    private bool conditionForDungeon(INewb newbInfo)
    {
        string currentScene = (string)FennoDexApplication.Instance.Variables["current_scene"];
        // Outside the Home scene the dungeon check always fails, since underTable comes from the
        // Home root.
        if (currentScene.Equals("Home"))
        {
            GameObject RoleRoot = FennoDexApplication.Instance.Variables["HomeRoot"] as GameObject;
            HomeController homeConttoller = RoleRoot.GetComponent<HomeController>();
            // ConditionParam[1] is the index into the home controller's underTable. [2] is parsed
            // only after the null check, so an empty slot returns false before [2] is read.
            int idx = int.Parse(newbInfo.ConditionParam[1]);
            DDungeon dungeon = homeConttoller.underTable[idx].data;
            int valueType = int.Parse(newbInfo.ConditionParam[0]);
            if (dungeon == null)
            {
                return false;
            }
            int value = int.Parse(newbInfo.ConditionParam[2]);

            switch (valueType)
            {
                case 1:
                    {
                        // Type 1 is met once the dungeon has any fight state, or once its State
                        // reaches the value: FightState 0 and State 3 with value 2 passes.
                        if (dungeon.FightState > 0 || dungeon.State >= value)
                        {
                            return true;
                        }
                        break;
                    }
                case 2:
                    {
                        if (dungeon.Heros.Count >= value)
                        {
                            return true;
                        }
                        break;
                    }
                case 3:
                    {
                        if (dungeon.FightState >= value)
                        {
                            return true;
                        }
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }
        return false;
    }


    private bool conditionForKing(INewb newbInfo)
    {
        int valueType = int.Parse(newbInfo.ConditionParam[0]);
        switch (valueType)
        {
            case 1:
                {
                    // A missing DKingdom entry falls through to false; a present one passes only
                    // if it has a non-empty name.
                    if (FennoDexApplication.Instance.Variables.ContainsKey("DKingdom"))
                    {
                        com.model.thrift.game.DKingdom dKingDom = FennoDexApplication.Instance.Variables["DKingdom"] as com.model.thrift.game.DKingdom;
                        if (dKingDom.Name != null && !dKingDom.Name.Equals(string.Empty))
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }   

                    break;
                }
            default:
                {
                    break;
                }
        }
        return false;
    }

    private bool conditionForHero(INewb newbInfo)
    {
        int valueType = int.Parse(newbInfo.ConditionParam[0]);
        int value = int.Parse(newbInfo.ConditionParam[1]);
        switch (valueType)
        {
            case 3:
                {
                    // Only value type 3 is checked: the bag must hold at least the given number of
                    // heroes.
                    DBag dbag = FennoDexApplication.Instance.Variables["DBag"] as DBag;
                    int count = dbag.HeroList.Count;
                    if (count >= value)
                    {
                        return true;
                    }
                    break;
                }
            default:
                {
                    break;
                }
        }
        return false;
    }
    protected INewb spec;

    protected NewbFSM fsm;
    

    /// <summary>
    /// Set only after the anchor object is found, which limits the glide to at most one start per
    /// step.
    /// </summary>
    private bool hasEnter = false;
    protected int triggerType;
    

    // 移动摄像机相关功能
    private bool movingCamera = false;

    /// <summary>
    /// Seconds of glide so far, counted in unscaled time; never reset, since a step glides at most
    /// once.
    /// </summary>
    private float timer;
    private Vector3 cameraTargetPos;
    private Transform cameraTrans;
    private Vector2 speed;
    /// <summary>
    /// Raised as soon as the spec names an anchor and cleared when the glide ends; unlike
    /// movingCamera, it is also true while the anchor is still being looked for.
    /// </summary>
    private bool needMoveCamera = false;
}
