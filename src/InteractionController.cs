/*
 * Turns a UI click into an NET_CLICK_UI event that carries this game object and hands it to
 * NewbFSM, but only while NewbFSM has a current state.
 */
using UnityEngine;

using FennoDex.Controller;

public class InteractionController : NormalController {
    public void OnClick()
    {
        if (NewbFSM.instance.getCurState() != null)
        {
            NewbFSM.NewbEvent eve = new NewbFSM.NewbEvent();

            eve.type = NewbFSM.NewbEventType.NET_CLICK_UI;

            eve.param.Add(gameObject);

            NewbFSM.instance.processEvent(eve);
        }
    }
}
