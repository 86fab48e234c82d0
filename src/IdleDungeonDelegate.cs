/*
 * Moves the home camera into its idle dungeon state when clicked and keeps that state running
 * every frame. The click pushes a new CameraIdleDungeon onto the HomeController camera's state
 * machine without clearing the current state, unlike the shop delegate. Update then calls run each
 * frame while the current state is a CameraIdleDungeon.
 */
using FennoDex.Application;
using FennoDex.Delegate;
using FennoDex.Event;
using FennoDex.StateMachine;
using FennoDex.Util;
using UnityEngine;
public class IdleDungeonDelegate : UIDelegate
{
    private bool hScroll;
    private float bottomAnchor;
    private float zongY;
    private float moveY;
    private float cameraX;
    private HomeController ctrl;
    private Vector3 newpos = new Vector3();
    public void onClick(GameObject obj)
    {
        GameObject variable = FennoDexApplication.Instance.Variables["HomeRoot"] as GameObject;
        this.ctrl = variable.GetComponent<HomeController>();
        CameraIdleDungeon s_camerashop = new CameraIdleDungeon();
        this.ctrl.cameraInst.fsm.pushState(s_camerashop, true);
        // Once set, it stays true, so Update checks the state machine every frame.
        this.hScroll = true;
    }
    private void Update()
    {
        if (this.hScroll)
        {
            CameraIdleDungeon cameraIdleDungeon = this.ctrl.cameraInst.fsm.getCurState() as CameraIdleDungeon;
            // Skips run whenever another state is on top.
            if (cameraIdleDungeon != null)
            {
                cameraIdleDungeon.run();
            }
        }
    }
}
