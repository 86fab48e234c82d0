/*
 * Overridable hook that receives each finished action's fireKey; the default does nothing.
 */
using System;
using UnityEngine;
using FennoDex.Event;

namespace FennoDex.Action {
    public class ActionListener : MonoBehaviour {
        public virtual void onActionFinished(string eveName) {

        }
    }
}
