using com.model.thrift.@global;
using FennoDex.Application;
using FennoDex.Util;
using UnityEngine;

/// <summary>
/// One world (server) in the login screen's server list: shows the world's name and keeps the world
/// and the login screen for the item's handlers. LoginController turns the toggle on for the world
/// currently chosen and off for the others; a click on the item chooses its world.
/// </summary>
public class UISeverItemController : UIController
{
    public LoginController loginCtrl {get; set;}
    public DWorld world {get; set;}
    public UILabel lab;
    public UnityEngine.GameObject toggle;

    public void initItem(DWorld world, LoginController ctrl) {
        this.world = world;
        loginCtrl = ctrl;
        lab.text = world.Name;
    }

    /// <summary>
    /// Makes this item's world the chosen one, under the names LoginController.init reads it from,
    /// and moves the toggle to this item.
    /// </summary>
    void OnClick() {
        loginCtrl.chooseWorld = world;
        PlayerPrefs.SetString("WorldId", world.Id_I);
        LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "WorldId", world.Id_I);
        foreach (UISeverItemController item in transform.parent.GetComponentsInChildren<UISeverItemController>(true)) {
            item.toggle.SetActive(item == this);
        }
    }
}
