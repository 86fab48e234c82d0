/*
 * Dispatches incoming events to the actions in actionList whose fireKey equals the event name. It
 * relays their completion to an ActionListener on the same GameObject. Each matching action that
 * has not fired yet gets this processor as its owner before execute runs, so its later finish call
 * reaches onActionFinished. reset, pause and resume forward to every action in the list.
 */
using System;
using UnityEngine;
using FennoDex.Event;
using FennoDex.Util;
using FennoDex.Lua;

namespace FennoDex.Action {
    public class ActionProcessor : LuaWrapper {
        // 解析Lua数据
        public ActionCollection actionList;

        public ActionCollection ActionList {
            get {
                return actionList;
            }
        }
        /// <summary>
        /// 被服务器调用来通知发生Event
        /// </summary>
        /// <param name="e"></param>
        public void executeEvent(IEvent e) {
            string eventName = e.Name;
            if (actionList != null) {
                foreach (ActionCollectionItem item in actionList.Param) {
                    if (item.Action != null) {
                        // The match is exact and case-sensitive, and an action that has already
                        // fired is skipped.
                        if (item.Action.fireKey.Equals(eventName)  && item.Action.beforeExecute()) {
                            item.Action.processor = this;
                            item.Action.execute(e);
                        }
                    } else {
                        Debug.LogWarning("there is a null action, the action's fireKey is " + eventName);
                    }
                }
            }
        }

        public void onActionFinished(string eventName) {
            // The listener is looked up on each call rather than cached, so one added later is
            // still found.
            ActionListener lis = gameObject.GetComponent<ActionListener>();
            if (lis != null) {
                lis.onActionFinished(eventName);
            }
        }

        public void reset() {
            // Unlike executeEvent, these loops need actionList and every item's Action to be
            // non-null.
            foreach (ActionCollectionItem temp in actionList.Param) {
                temp.Action.reset();
            }    
        }

        public void pause() {
            foreach (ActionCollectionItem temp in actionList.Param) {
                temp.Action.pause();
            }
        }

        public void resume() {
            foreach (ActionCollectionItem temp in actionList.Param) {
                temp.Action.resume();
            }
        }
    }
}
