/*
 * Sends the player to the screen or action that a task-guide spec entry names, first moving them
 * to the Home scene when they are elsewhere. execute takes the function name from the event, asks
 * for a switch to Home unless already there, and sets isEnter. Update then waits for the switch to
 * end before it reads the HomeRoot object and calls implementFunction once. implementFunction
 * looks up the IState spec by that name, branches on its Type string, and ends the action with
 * finish.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using com.model.thrift.game;
using com.model.bean.game.spec;

using TELROLIX.Native;

using FennoDex.Action;
using FennoDex.Application;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.Event;
using FennoDex.UI;
using FennoDex.Util;

public class TaskGuideAction : NormalAction {
    /// <summary>
    /// Home scene root object, fetched in Update once the scene is ready; most branches of
    /// implementFunction send their events to it.
    /// </summary>
    private GameObject root;

    private string stateName;

    private string currentScene;

    private bool isEnter;

    /// <summary>
    /// Despite its name, false means the Home scene is ready and the function may run; it starts
    /// true so Update waits until switchScene or ReplaceSceneAction.isSwitching sets it false.
    /// </summary>
    private bool isLoaded = true;

    public override void execute(IEvent e) {
        base.execute(e);

        // Cleared first so no name survives from an earlier run; an event without functionName
        // switches nothing and leaves isEnter as it was.
        stateName = null;
        if (e.Param.ContainsKey("functionName")) {
            stateName = (string)e.Param["functionName"];
            switchScene();
            isEnter = true;
        }
    }

    void Update() {
        if (isEnter) {
            // Only a switch started away from Home is tracked: each frame the flag copies
            // ReplaceSceneAction.isSwitching, so the function runs on the first frame the switch
            // reports it is done.
            if (currentScene != null && !currentScene.Equals("Home")) {
                isLoaded = ReplaceSceneAction.isSwitching;
            }
            
            if (!isLoaded) {
                // Read here rather than in execute because after a scene switch the Home root is
                // only available once loading has ended.
                root = FennoDexApplication.Instance.Variables["HomeRoot"] as GameObject;
                implementFunction(stateName);
                isLoaded = false;
                // Clearing isEnter makes the function run once per execute call.
                isEnter = false;
            }
        }
    }

    private void onEnterImpl() {
    }

    private void switchScene() {
        currentScene = FennoDexApplication.Instance.Variables["current_scene"] as string;
        // Outside Home a SwitchScene event to Home is run at once and isLoaded is left for Update
        // to overwrite; already in Home, isLoaded is cleared so the next Update runs the function
        // directly.
        if (!currentScene.Equals("Home")) {
            GameEvent event1 = LuaUtil.createGameEvent("Game.SwitchScene");
            event1.Param.Add("sceneName", "Home");
            EventManager.Instance.pushEventAndExcute(event1, FennoDexApplication.Instance.gameObject);
        } else {
            isLoaded = false;
        }
    }

    private void implementFunction(string functionName) {
        com.model.bean.game.spec.IState state = FennoDexApplication.getSpecItem<com.model.bean.game.spec.IState>(functionName);
        string type = state.Type;

        // Type is compared as a string; a value matching no branch, such as "7", opens nothing and
        // the action just finishes.
        if (type.Equals("1")) {
            LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "isTime", false);

            GameEvent event1 = LuaUtil.createGameEvent("Game.PopUI");
            event1.Param.Add("uiName", "UIPubHeroExtraction");
            event1.Param.Add("bundleName", "Home");
            EventManager.Instance.pushEvent(event1, root);
        } else if (type.Equals("2")) {
            GameEvent event2 = LuaUtil.createGameEvent("Game.PopUI");
            event2.Param.Add("uiName", "UICreateBuilding");
            event2.Param.Add("bundleName", "Home");
            EventManager.Instance.pushEvent(event2, root);
        } else if (type.Equals("3")) {
            GameEvent event3 = LuaUtil.createGameEvent("Game.PopUI");
            event3.Param.Add("uiName", "UIShop-2");
            event3.Param.Add("bundleName", "Global");
            event3.Param.Add("param", "Home");
            EventManager.Instance.pushEvent(event3, root);
        } else if (type.Equals("4")) {
            GameEvent event4 = LuaUtil.createGameEvent("Game.Pvp");
            EventManager.Instance.pushEvent(event4, root);
        } else if (type.Equals("5")) {
            GameEvent event5 = LuaUtil.createGameEvent("Game.PopUI");
            event5.Param.Add("uiName", "UIVipLevel-1");
            event5.Param.Add("bundleName", "Global");
            event5.Param.Add("param", UIVipShowType.VST_SHOP);
            EventManager.Instance.pushEvent(event5, FennoDexApplication.Instance.gameObject);
        } else if (type.Equals("6")) {
            // This local hides the root field and reads the same HomeRoot variable again.
            GameObject root = FennoDexApplication.Instance.Variables["HomeRoot"] as GameObject;

            GameEvent event6 = LuaUtil.createGameEvent("Game.PopUI");
            event6.Param.Add("uiName", "UIBagHeroList");
            event6.Param.Add("bundleName", "Global");
            LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "heroList_click_type", "MainBagHero");

            EventManager.Instance.pushEvent(event6, root);

            DBag bag = FennoDexApplication.Instance.Variables["DBag"] as DBag;

            PlayerPrefs.SetInt("ui-hero-mark", (int)bag.NewHero);

            UIMainController.Instance.updateHeroIcon();
        } else if (type.Equals("8")) {            
            UIManager.pushUI("Home", "UIyewaitanxian-xuanze", null, null);
        } else if (type.Equals("9")) {
            UIManager.pushUI("Home", "UIFood-1", FoodButtonType.BT_ENTER_KITCHEN, null);
        } else if (type.Equals("100")) {
            List<DDungeon> dungeonList = FennoDexApplication.Instance.Variables["DungeonList"] as List<DDungeon>;
            DCity city = FennoDexApplication.Instance.Variables["DCity"] as DCity;
            // ConditionParam holds the dungeon's RefId at index 0 and the required layer at index
            // 1; int.Parse throws if the layer is not an integer.
            string id = state.ConditionParam[0];
            int layer = int.Parse(state.ConditionParam[1]);

            DDungeon dungeon = LuaUtil.getValueWithIdFromList(dungeonList, "RefId", id) as DDungeon;
            if (dungeon != null) {
                // The dungeon must be in state 3 and the city's ChallenageState must be one below
                // the layer: for a layer of 4 it must equal 3. Only then is CurDungeonId set and
                // the World scene requested.
                if (dungeon.State == 3 && city.ChallenageState == layer - 1) {
                    LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "CurDungeonId", dungeon.Id_I);

                    GameEvent event1 = LuaUtil.createGameEvent("Game.SwitchScene");
                    event1.Param.Add("sceneName", "World");
                    EventManager.Instance.pushEvent(event1, FennoDexApplication.Instance.gameObject);
                } else {
                    UIManager.Instance.popErrorDlg("task.error.condition");
                }
            } else {
                UIManager.Instance.popErrorDlg("task.error.condition");
            }
        }
        // Reached after every branch, the error dialogs included, so the action ends whether or
        // not anything opened.
        finish();
    }
}
