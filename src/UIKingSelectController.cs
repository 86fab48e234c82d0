/*
 * Shows two king avatars, one for each kingdom spec, and lets the player pick one; the confirm
 * button stays disabled until boySelect or girlSelect has run. OnEnable builds both avatars each
 * time the panel is enabled and OnDisable destroys them, so each showing gets a fresh pair.
 */
using System;

using FennoDex.Cache;
using FennoDex.Resource;
using FennoDex.Util;
using FennoDex.UI;
using FennoDex.Application;

using com.model.thrift.game;
using com.model.bean.game.spec;

using LitJson;
public class UIKingSelectController : UIController
{
    /// <summary>
    /// Set to 1 by boySelect and to 2 by girlSelect.
    /// </summary>
    public int chooseNum {
        get;
        set;
    }

    public UnityEngine.Transform light1;
    public UnityEngine.Transform light2;
    public UnityEngine.Transform avatorTrans1;
    public UnityEngine.Transform avatorTrans2;
    public UIButton contentButton;
    public UnityEngine.GameObject avator1;
    public UnityEngine.GameObject viewCamera;

    private UnityEngine.GameObject role;
    private UnityEngine.GameObject role1;

    private IKingdom kingSpec1;
    private IKingdom kingSpec2;

    void OnEnable()
    {
        initBackground();

        contentButton.isEnabled = false;

        kingSpec1 = FennoDexApplication.getSpecItem<IKingdom>("kingdom-1");


        role = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(avator1);
        // role is reused for the second avatar below, so role1 keeps the first one for OnDisable.
        role1 = role;
        role.initGameObject(avatorTrans1, null);
        UIKingdomController kingController = role.GetComponent<UIKingdomController>();
        // Each avatar gets the preview camera, its spec, the idle animation at rate 1 and a
        // right-facing pose, in that order.
        kingController.refCameraTrans = viewCamera.transform;
        kingController.setSpec(kingSpec1);
        kingController.setBaseAnimation("idle", 1f);
        kingController.turnRight();

        kingSpec2 = FennoDexApplication.getSpecItem<IKingdom>("kingdom-2");
        role = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(avator1);
        role.initGameObject(avatorTrans2, null);
        UIKingdomController kingController2 = role.GetComponent<UIKingdomController>();
        kingController2.refCameraTrans = viewCamera.transform;
        kingController2.setSpec(kingSpec2);
        kingController2.setBaseAnimation("idle", 1f);
        kingController2.turnRight();
    }

    void Update()
    {

    }

    public void boySelect()
    {
        // Lights the chosen avatar and hides the other light, so only one choice shows at a time.
        light1.gameObject.SetActive(true);
        light2.gameObject.SetActive(false);
        chooseNum = 1;
        contentButton.isEnabled=true;
    }
    public void girlSelect()
    { 
        light1.gameObject.SetActive(false);
        light2.gameObject.SetActive(true);
        chooseNum = 2;
        contentButton.isEnabled=true;
    }


    void OnDisable()
    {
        // Both avatar previews are destroyed here; role1 holds the first one.
        UnityEngine.Object.DestroyImmediate(role1);
        UnityEngine.Object.DestroyImmediate(role);
    }
}
