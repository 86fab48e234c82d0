/*
 * Moves the home camera into its bottom state. onClick finds the HomeController, clears any
 * current camera state, pushes a new CameraBottomState and sets hScroll. From then on, Unity's
 * per-frame Update runs that state for as long as it is the current one. Before the first click
 * hScroll is false, which keeps Update from touching ctrl while it is still unassigned.
 */
using UnityEngine;
using FennoDex.Application;
using FennoDex.Delegate;
using FennoDex.Network.Http.Request;
using FennoDex.Network.Http;
using com.message.thrift.city;
using com.model.thrift.game;
using FennoDex.UI;
using FennoDex.StateMachine;

public class BottomDungeonDelegate : UIDelegate
{
    bool hScroll = false;
    float bottomAnchor;
    float zongY;
    Vector3 newpos = new Vector3();
    float moveY;
    float cameraX;
    HomeController ctrl;
    public void onClick(GameObject obj)
    {
        GameObject homeRoot = FennoDexApplication.Instance.Variables["HomeRoot"] as GameObject;
        ctrl = homeRoot.GetComponent<HomeController>();
        if (ctrl.cameraInst.fsm.getCurState() != null)
        {
            ctrl.cameraInst.fsm.clearState();
        }

        CameraBottomState state = new CameraBottomState();
        ctrl.cameraInst.fsm.pushState(state, true);
        hScroll = true;
    }

    void Update()
    {
        if (hScroll)
        {
            CameraBottomState state = ctrl.cameraInst.fsm.getCurState() as CameraBottomState;
            if (state != null)
            {
                state.run();
            }
        }
    }
}
