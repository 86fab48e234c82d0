/*
 * Moves the home camera into its shop state when clicked and keeps that state running. The click
 * clears whatever state the HomeController camera's state machine holds and pushes a new
 * CameraShopState. From then on, Update calls run on the current state each frame, but only while
 * it is a CameraShopState.
 */
using FennoDex.Application;
using FennoDex.Delegate;
using FennoDex.StateMachine;
using FennoDex.Util;
using UnityEngine;
public class HomeDelegate : UIDelegate
{
    private bool hScroll;
    private float bottomAnchor = -414f;
    private float zongY;
    private float zongX;
    private float moveX;
    private float moveY;
    private float cameraY;
    private HomeController ctrl;
    private Vector3 newpos = new Vector3();
    public void onClick(GameObject obj)
    {
        GameObject variable = FennoDexApplication.Instance.Variables["HomeRoot"] as GameObject;
        this.ctrl = variable.GetComponent<HomeController>();
        if (this.ctrl.cameraInst.fsm.getCurState() != null)
        {
            // Clearing first leaves the shop state as the only state, so getCurState in Update
            // returns it until something else changes the machine.
            this.ctrl.cameraInst.fsm.clearState();
        }
        CameraShopState s_camerashop = new CameraShopState();
        this.ctrl.cameraInst.fsm.pushState(s_camerashop, true);
        // Stays true after the first click, so Update keeps checking every frame from then on.
        this.hScroll = true;
    }
    private void Update()
    {
        if (this.hScroll)
        {
            CameraShopState cameraShopState = this.ctrl.cameraInst.fsm.getCurState() as CameraShopState;
            // Does nothing once another state has replaced the shop state.
            if (cameraShopState != null)
            {
                cameraShopState.run();
            }
        }
    }
}
