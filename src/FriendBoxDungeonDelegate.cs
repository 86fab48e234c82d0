/*
 * Switches the home camera into the friend box view and drives it every frame. The click clears
 * any current camera state and pushes a new CameraFriendBoxState. It also sets hScroll, after
 * which Update calls that state's run each frame.
 */
using UnityEngine;
using FennoDex.UI;
using com.message.thrift.city;
using com.model.thrift.game;
using com.model.bean.game.spec;
using FennoDex.Delegate;
using FennoDex.Application;
using fastJSON;

public class FriendBoxDungeonDelegate : UIDelegate
{
    private bool hScroll;

    private float bottomAnchor;

    private float zongY;

    private float moveY;

    private float cameraX;

    private Vector3 newpos = new Vector3();

    private HomeController ctrl;
    public void onClick(GameObject obj)
    {
        GameObject home_root = FennoDexApplication.Instance.Variables["HomeRoot"] as GameObject;
        ctrl = home_root.GetComponent<HomeController>();
        // Existing camera state is cleared first so the friend box state is the only one on the
        // camera's state machine.
        if (ctrl.cameraInst.fsm.getCurState() != null)
        {
            ctrl.cameraInst.fsm.clearState();
        }
        CameraFriendBoxState state = new CameraFriendBoxState();
        ctrl.cameraInst.fsm.pushState(state, true);
        hScroll = true;
    }
    /// <summary>
    /// run is only called while the camera's current state is a CameraFriendBoxState; once another
    /// state replaces it, the cast yields null and nothing runs.
    /// </summary>
    void Update()
    {
        if (hScroll)
        {
            CameraFriendBoxState state = ctrl.cameraInst.fsm.getCurState() as CameraFriendBoxState;
            if (state != null)
            {
                state.run();
            }
        }
    }
}
